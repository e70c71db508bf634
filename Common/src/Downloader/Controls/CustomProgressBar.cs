/*
 * A WinForms progress bar that draws itself: it clears the background, outlines a rounded frame,
 * and fills the left part of an inset rounded rectangle in proportion to Value over Maximum. It
 * can also draw bold text with a black outline, rendered on an offscreen bitmap and copied over
 * the bar. Each property setter stores its value and calls Invalidate, so the next paint uses the
 * new look. When visual styles are unsupported, or any drawing step throws, painting falls back to
 * the stock ProgressBar drawing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Common.Extensions;
using log4net;

namespace Downloader.Controls
{
    /// <summary>
    /// The Custom progress bar class.
    /// </summary>
    public class CustomProgressBar : ProgressBar
    {
        #region Private

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        #region Variables

        /// <summary>
        /// The text glow matrix value.
        /// </summary>
        private readonly Matrix textGlowMatrix = new Matrix(1, 0, 0, 1, -1, -1);

        /// <summary>
        /// The bar border color value.
        /// </summary>
        private Color barBorderColor = Color.Black;

        /// <summary>
        /// The bar color value.
        /// </summary>
        private Color barColor = Color.FromArgb(244, 123, 34);

        /// <summary>
        /// The custom text value.
        /// </summary>
        private string customText = string.Empty;

        /// <summary>
        /// The text color value.
        /// </summary>
        private Color textColor = Color.White;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomProgressBar"/> class.
        /// </summary>
        public CustomProgressBar()
        {
            // UserPaint makes OnPaint do all the drawing, while AllPaintingInWmPaint and
            // OptimizedDoubleBuffer skip a separate background erase and draw into a buffer. This
            // keeps the repaint that every property setter triggers from flickering.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer, true);
        }

        #region Public properties

        /// <summary>
        /// Gets or sets the color of the bar border.
        /// </summary>
        /// <value>The color of the bar border.</value>
        public Color BarBorderColor
        {
            get => barBorderColor;
            set
            {
                barBorderColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the color of the bar.
        /// </summary>
        /// <value>The color of the bar.</value>
        public Color BarColor
        {
            get => barColor;
            set
            {
                barColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the color of the text.
        /// </summary>
        /// <value>The color of the text.</value>
        public Color TextColor
        {
            get => textColor;
            set
            {
                textColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the custom text.
        /// </summary>
        /// <value>The custom text.</value>
        public string CustomText
        {
            get => customText;
            set
            {
                // Null is stored as empty, so OnPaint's IsNullOrEmpty check simply skips the text
                // step.
                customText = value ?? string.Empty;
                Invalidate();
            }
        }

        #endregion

        #region Protected methods

        /// <inheritdoc />
        protected override CreateParams CreateParams
        {
            get
            {
                var parent = base.CreateParams;
                // WS_EX_COMPOSITED asks Windows to double-buffer the painting of this window and
                // its children as well.
                parent.ExStyle |= 0x02000000; // WS_EX_COMPOSITED
                return parent;
            }
        }

        #endregion

        #region Public methods

        /// <inheritdoc />
        protected override void OnPaint(PaintEventArgs e)
        {
            // Without visual styles, none of the custom colors or text are shown; the base drawing
            // is used instead.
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

                using (var brush = new SolidBrush(BackColor))
                {
                    // Inflating by 2 pixels on each side paints a little past the client edges, so
                    // no earlier pixels survive around the rounded border.
                    gr.FillRectangle(brush, Rectangle.Inflate(ClientRectangle, 2, 2));
                }

                using (var pen = new Pen(barBorderColor))
                {
                    gr.DrawRoundedRectangle(pen, ClientRectangle, 5f, 3f);
                }

                if (Value >= 0)
                {
                    using (var barBrush = new SolidBrush(barColor))
                    {
                        // The fill is inset by 2 pixels so the border stays visible. Value is cast
                        // to float before dividing, so Value 30 with Maximum 100 fills 0.3 of the
                        // width instead of truncating to 0.
                        gr.FillRoundedRectangleLeftPart(barBrush, Rectangle.Inflate(ClientRectangle, -2, -2), 5f, 3f,
                            (float)Value / Maximum);
                    }
                }

                if (!string.IsNullOrEmpty(customText))
                {
                    // The font size follows the control height: a 30-pixel-high bar gives 30 - 10
                    // - 1 = 19.
                    var sz = ClientRectangle.Height - 10f - 1f;

                    var fontFamily = FontFamily.GenericSansSerif;
                    var fontStyle = FontStyle.Bold;

                    SizeF textSize;
                    using (var f = new Font(fontFamily, sz, fontStyle))
                    {
                        textSize = gr.MeasureString(customText, f);
                    }

                    // Adding 15 and 7.5 before halving moves the text 7.5 pixels right and 3.75
                    // down from true centre. For example, width 200 and text width 100 give x =
                    // (200 - 100 + 15) / 2 = 57.5.
                    var pf = new PointF((Width - textSize.Width + 15) / 2,
                        (Height - textSize.Height + 7.5f) / 2);

                    // Text goes onto a bitmap the size of the control, drawn through
                    // textGlowMatrix, which shifts it one pixel up and left. The whole bitmap is
                    // then copied onto the control.
                    using (var textHighLight = new Bitmap(Width, Height))
                    {
                        using (var g = Graphics.FromImage(textHighLight))
                        {
                            g.SmoothingMode = SmoothingMode.AntiAlias;
                            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                            g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                            g.Transform = textGlowMatrix;

                            using (var path = new GraphicsPath())
                            {
                                using (var stringPen = new Pen(Color.Black, 2))
                                {
                                    using (var text = new SolidBrush(textColor))
                                    {
                                        // Turning the text into a path lets it be stroked and then
                                        // filled. Stroking with the 2-pixel black pen first and
                                        // filling with textColor second leaves the fill on top,
                                        // showing only the outer part of the outline.
                                        path.AddString(customText, fontFamily, (int)fontStyle, sz, pf,
                                            StringFormat.GenericTypographic);
                                        g.DrawPath(stringPen, path);
                                        g.FillPath(text, path);
                                    }
                                }
                            }

                            gr.DrawImage(textHighLight, ClientRectangle, 0, 0, textHighLight.Width,
                                textHighLight.Height, GraphicsUnit.Pixel);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // A failure is logged and the base drawing covers only this paint; the next paint
                // tries the custom drawing again.
                log.Debug("CustomProgressBar.OnPaint error", exp);
                base.OnPaint(e);
            }
        }

        #endregion
    }
}
