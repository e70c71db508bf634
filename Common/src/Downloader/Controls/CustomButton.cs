/*
 * Draws a button by hand: a rounded, filled body with a border and aligned text, whose colours
 * follow the enabled, pressed, focused and hovered states. Key and mouse handlers set or clear one
 * pressed flag and invalidate the control. OnPaint reads that flag together with the live cursor
 * position and focus to pick a back and border colour pair. Each appearance property repaints the
 * control when set. When visual styles are unavailable, or painting throws, the standard Button
 * rendering is used instead.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

using Common.Extensions;

using log4net;

namespace Downloader.Controls
{
    /// <summary>
    /// Painting is fully custom once the constructor's styles are set, but the base Button still
    /// supplies Text, Font, TextAlign, ForeColor, BackColor and focus.
    /// </summary>
    public class CustomButton : Button
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Pen width of the border, also passed to both rounded-rectangle helpers.
        /// </summary>
        private float borderWidth = 2f;

        /// <summary>
        /// Corner radius in pixels, used by both the fill and the outline.
        /// </summary>
        private int cornerRadius = 5;

        /// <summary>
        /// Used for both body and border while the button is disabled, overriding every other
        /// state.
        /// </summary>
        private Color disableColor = Color.Gray;

        private Color enableBorderColor = Color.FromArgb(68, 68, 68);
        private Color enableColor = Color.White;
        private Color mouseClickBackColor = Color.FromArgb(192, 41, 213);
        private Color mouseClickBorderColor = Color.White;
        private Color mouseOverBackColor = Color.FromArgb(244, 123, 34);
        private Color mouseOverBorderColor = Color.FromArgb(68, 68, 68);
        /// <summary>
        /// Pressed state, written by the input handlers and read in OnPaint; it outranks focus and
        /// hover but not the disabled state.
        /// </summary>
        private volatile bool isClicked;

        public CustomButton()
        {
            // User painting, all painting in WM_PAINT and optimised double buffering let OnPaint
            // redraw the whole face itself in one buffered pass.
            this.SetStyle(
                ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer,
                true);

            this.KeyDown += (s, e) =>
                {
                    // Only Return or Space marks the button pressed; any other key clears the
                    // flag, so pressing Tab while Space is held drops the pressed look.
                    this.isClicked = e.KeyCode == Keys.Return || e.KeyCode == Keys.Space;
                    this.Invalidate();
                };

            // Any key release clears the pressed look, whichever key was released.
            this.KeyUp += (s, e) =>
                {
                    isClicked = false;
                    this.Invalidate();
                };

            this.MouseDown += (s, e) =>
                {
                    // Only the left button shows the pressed colours; a right or middle press
                    // clears them.
                    isClicked = e.Button == MouseButtons.Left;
                    this.Invalidate();
                };

            this.MouseUp += (s, e) =>
                {
                    isClicked = false;
                    this.Invalidate();
                };

            // Entering or leaving clears the flag, so a press dragged off the control is not left
            // drawn as pressed; hover itself is not stored but read from the cursor in OnPaint.
            this.MouseEnter += (s, e) =>
                {
                    isClicked = false;
                    this.Invalidate();
                };

            this.MouseLeave += (s, e) =>
                {
                    isClicked = false;
                    this.Invalidate();
                };
        }

        public float BorderWidth
        {
            get
            {
                return this.borderWidth;
            }

            set
            {
                // Zero or negative widths are ignored silently, keeping the previous value and
                // skipping the repaint.
                if (value > 0)
                {
                    this.borderWidth = value;
                    this.Invalidate();
                }
            }
        }

        public int CornerRadius
        {
            get
            {
                return this.cornerRadius;
            }

            set
            {
                // Same rule as BorderWidth: a value of zero or below is dropped without a repaint.
                if (value > 0)
                {
                    this.cornerRadius = value;
                    this.Invalidate();
                }
            }
        }

        public Color DisableColor
        {
            get
            {
                return this.disableColor;
            }

            set
            {
                // Every colour setter repaints at once, even when the value is unchanged.
                this.disableColor = value;
                this.Invalidate();
            }
        }

        public Color EnableBorderColor
        {
            get
            {
                return this.enableBorderColor;
            }

            set
            {
                this.enableBorderColor = value;
                this.Invalidate();
            }
        }

        public Color EnableColor
        {
            get
            {
                return this.enableColor;
            }

            set
            {
                this.enableColor = value;
                this.Invalidate();
            }
        }

        public Color MouseClickBackColor
        {
            get
            {
                return this.mouseClickBackColor;
            }

            set
            {
                this.mouseClickBackColor = value;
                this.Invalidate();
            }
        }

        public Color MouseClickBorderColor
        {
            get
            {
                return this.mouseClickBorderColor;
            }

            set
            {
                this.mouseClickBorderColor = value;
                this.Invalidate();
            }
        }

        public Color MouseOverBackColor
        {
            get
            {
                return this.mouseOverBackColor;
            }

            set
            {
                this.mouseOverBackColor = value;
                this.Invalidate();
            }
        }

        public Color MouseOverBorderColor
        {
            get
            {
                return this.mouseOverBorderColor;
            }

            set
            {
                this.mouseOverBorderColor = value;
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Without visual styles the stock Button painting is used, and none of the custom
            // colours apply.
            if (!VisualStyleRenderer.IsSupported)
            {
                base.OnPaint(e);
                return;
            }

            try
            {
                var graphics = e.Graphics;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

                // Measured with the client size as the layout area, so the measurement allows
                // wrapping within the control's bounds.
                var stringSize = graphics.MeasureString(this.Text, this.Font, this.ClientRectangle.Size);

                // The whole free space, used for right or bottom alignment; half of it gives
                // centring.
                var freeWidth = this.ClientRectangle.Width - stringSize.Width - 2;
                var freeHeight = this.ClientRectangle.Height - stringSize.Height;

                // Example: a 100x30 client with text measuring 40x14 gives freeWidth 58 and
                // freeHeight 16, so centred text starts at (29, 8).
                var halfX = freeWidth / 2;
                var halfY = freeHeight / 2;

                // Left-aligned cases use x = 2, the same margin subtracted in freeWidth; an
                // unrecognised alignment falls back to top-left.
                var stringPoint = this.TextAlign switch
                {
                    System.Drawing.ContentAlignment.TopLeft => new PointF(2, 0),
                    System.Drawing.ContentAlignment.MiddleLeft => new PointF(2, halfY),
                    System.Drawing.ContentAlignment.BottomLeft => new PointF(2, freeHeight),
                    System.Drawing.ContentAlignment.TopCenter => new PointF(halfX, 0),
                    System.Drawing.ContentAlignment.MiddleCenter => new PointF(halfX, halfY),
                    System.Drawing.ContentAlignment.BottomCenter => new PointF(halfX, freeHeight),
                    System.Drawing.ContentAlignment.TopRight => new PointF(freeWidth, 0),
                    System.Drawing.ContentAlignment.MiddleRight => new PointF(freeWidth, halfY),
                    System.Drawing.ContentAlignment.BottomRight => new PointF(freeWidth, freeHeight),
                    _ => new PointF(2, 0)
                };

                var textRect = new RectangleF(stringPoint, stringSize);

                // Hover is taken from the cursor position at paint time, so any repaint while the
                // cursor is inside shows the hover colours.
                var isMouseOver = this.ClientRectangle.Contains(this.PointToClient(Cursor.Position));

                // Priority is disabled, then pressed, then focused or hovered, then normal; the
                // border colour below follows the same order.
                var backColor = !Enabled ? disableColor
                                    : isClicked ? mouseClickBackColor
                                        : (Focused | isMouseOver) ? mouseOverBackColor
                                                                      : enableColor;

                var borderColor = !Enabled ? disableColor
                                      : isClicked ? mouseClickBorderColor
                                          : (Focused | isMouseOver) ? mouseOverBorderColor
                                                                        : enableBorderColor;

                // The control's BackColor is filled first over a rectangle grown by 2 pixels on
                // each side, covering the corners that the rounded body leaves unpainted.
                using (var brush = new SolidBrush(this.BackColor))
                {
                    graphics.FillRectangle(brush, Rectangle.Inflate(this.ClientRectangle, 2, 2));
                }

                using (var brush = new SolidBrush(backColor))
                {
                    // Body, border and text are drawn in that order, so the border lies over the
                    // fill and the text over both.
                    graphics.FillRoundedRectangle(brush, this.ClientRectangle, cornerRadius, borderWidth);
                }

                using (var pen = new Pen(borderColor, this.borderWidth))
                {
                    graphics.DrawRoundedRectangle(pen, this.ClientRectangle, cornerRadius, borderWidth);
                }

                using (var brush = new SolidBrush(this.ForeColor))
                {
                    // Text is drawn in ForeColor inside the measured rectangle at the aligned
                    // point, whatever the state.
                    graphics.DrawString(this.Text, this.Font, brush, textRect);
                }
            }
            catch(Exception exc)
            {
                // A drawing error is logged at debug level, and the base painting is then drawn
                // over whatever was already painted.
                log.Debug("CustomButton.OnPaint error", exc);
                base.OnPaint(e);
            }
        }
    }
}
