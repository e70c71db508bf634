using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Downloader.Controls
{
    /// <summary>
    /// The Show/Hide button class.
    /// </summary>
    public class ShowHideButton : Button
    {
        #region Variables

        /// <summary>
        /// The button hide text.
        /// </summary>
        private string hideText = "Hide";

        /// <summary>
        /// The button show text.
        /// </summary>
        private string showText = "Show";

        /// <summary>
        /// The is show text flag.
        /// </summary>
        private bool isShow = true;

        /// <summary>
        /// The mark line width value.
        /// </summary>
        private float markLineWidth = 2f;

        /// <summary>
        /// The mark text div value.
        /// </summary>
        private int markTextDiv = 2;

        /// <summary>
        /// The mark width value.
        /// </summary>
        private int markWidth = 16;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ShowHideButton"/> class.
        /// </summary>
        public ShowHideButton()
        {
            // The button paints itself in OnPaint; double buffering keeps the full-area repaint
            // from flickering.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer, true);
            // Return or Space flips the state on key press; any other key only repaints.
            KeyDown += (s, e) =>
            {
                ChangeState(e.KeyCode == Keys.Return || e.KeyCode == Keys.Space);
                Invalidate();
            };
            // Only the left button flips the state, and it does so on press rather than release.
            // MouseDown comes before Click, so Click handlers already see the new IsShowText
            // value.
            MouseDown += (s, e) =>
            {
                ChangeState(e.Button == MouseButtons.Left);
                Invalidate();
            };
        }

        #region Public properties

        /// <summary>
        /// Gets or sets the hide text.
        /// </summary>
        /// <value>The hide text.</value>
        public string HideText
        {
            get => hideText;
            set
            {
                hideText = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is show text.
        /// </summary>
        /// <value>A value indicating whether this instance is show text.</value>
        public bool IsShowText
        {
            get => isShow;
            set
            {
                isShow = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the width of the mark line.
        /// </summary>
        /// <value>The width of the mark line.</value>
        public float MarkLineWidth
        {
            get => markLineWidth;
            set
            {
                // Zero or negative widths are ignored, and the previous value is kept.
                if (value > 0f)
                {
                    markLineWidth = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the mark text div.
        /// </summary>
        /// <value>The mark text div.</value>
        public int MarkTextDiv
        {
            get => markTextDiv;
            set
            {
                // Non-positive gaps are ignored, and the previous value is kept.
                if (value > 0)
                {
                    markTextDiv = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the width of the mark.
        /// </summary>
        /// <value>The width of the mark.</value>
        public int MarkWidth
        {
            get => markWidth;
            set
            {
                // Non-positive widths are ignored, and the previous value is kept.
                if (value > 0)
                {
                    markWidth = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the show text.
        /// </summary>
        /// <value>The show text.</value>
        public string ShowText
        {
            get => showText;
            set
            {
                showText = value;
                Invalidate();
            }
        }

        #endregion

        #region Public methods

        /// <inheritdoc />
        protected override void OnPaint(PaintEventArgs e)
        {
            // Without visual styles the stock Button painting is used instead. It shows Text
            // rather than ShowText or HideText and draws no mark.
            if (!VisualStyleRenderer.IsSupported)
            {
                base.OnPaint(e);
                return;
            }

            try
            {
                var gr = e.Graphics;
                gr.SmoothingMode = SmoothingMode.AntiAlias;
                gr.InterpolationMode = InterpolationMode.HighQualityBicubic;
                gr.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

                var str = isShow ? showText : hideText;
                var ft = gr.MeasureString(str, Font, ClientRectangle.Size);
                // mw is the horizontal room kept for the mark plus its gap. Example: a 100x30
                // client, text measured at 40x15, and the defaults 16 and 2 give mw = 18, w = 42,
                // h = 15, wt = 21, ht = 7.5.
                var mw = markWidth + markTextDiv;
                var w = ClientRectangle.Width - ft.Width - mw;
                var h = ClientRectangle.Height - ft.Height;
                var wt = w / 2;
                var ht = h / 2;
                // Left alignments start the text at mw so it clears the mark. Any other value
                // falls back to top-left.
                var pf = TextAlign switch
                {
                    System.Drawing.ContentAlignment.TopLeft => new PointF(mw, 0),
                    System.Drawing.ContentAlignment.MiddleLeft => new PointF(mw, ht),
                    System.Drawing.ContentAlignment.BottomLeft => new PointF(mw, h),
                    System.Drawing.ContentAlignment.TopCenter => new PointF(wt, 0),
                    System.Drawing.ContentAlignment.MiddleCenter => new PointF(wt, ht),
                    System.Drawing.ContentAlignment.BottomCenter => new PointF(wt, h),
                    System.Drawing.ContentAlignment.TopRight => new PointF(w, 0),
                    System.Drawing.ContentAlignment.MiddleRight => new PointF(w, ht),
                    System.Drawing.ContentAlignment.BottomRight => new PointF(w, h),
                    _ => new PointF(mw, 0)
                };
                var f = new RectangleF(pf, ft);

                // The mark is a chevron two pixels shorter than the text, with y measured from the
                // client top. With 15-pixel text, hm = 13, hmd = 6.5 and wm = 8. When showing, it
                // points down from y 6.5 to 13; when hiding, it points up.
                var hm = f.Height - 2f;
                var wm = markWidth / 2f;
                var hmd = hm / 2f;
                var p1 = new PointF(0, isShow ? hmd : hm);
                var p2 = new PointF(markWidth, isShow ? hmd : hm);
                var p3 = new PointF(wm, isShow ? hm : hmd);
                using (var brush = new SolidBrush(BackColor))
                {
                    // Filling two pixels past the client area wipes the whole surface before
                    // drawing.
                    gr.FillRectangle(brush, Rectangle.Inflate(ClientRectangle, 2, 2));
                }

                using (var pen = new Pen(ForeColor, markLineWidth))
                {
                    gr.DrawLine(pen, p1, p3);
                    gr.DrawLine(pen, p2, p3);
                }

                using (var txt = new SolidBrush(ForeColor))
                {
                    gr.DrawString(str, Font, txt, f);
                }
            }
            catch (System.Exception)
            {
                // Any drawing failure falls back to stock Button painting.
                base.OnPaint(e);
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Changes the state.
        /// </summary>
        /// <param name="condition">if set to <c>true</c> [condition].</param>
        private void ChangeState(bool condition)
        {
            if (condition)
            {
                isShow = !isShow;
            }
        }

        #endregion
    }
}
