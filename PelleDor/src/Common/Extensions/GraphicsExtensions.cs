/*
 * Draws and fills rounded rectangles with GDI+ by building a GraphicsPath out of corner arcs. A
 * radius of zero or less falls back to a plain rectangle. FillRoundedRectangleLeftPart fills only
 * a left fraction of the shape by replacing the two right-hand arcs with a vertical edge.
 * lineWidth offsets the arcs inward from bounds so they account for the pen width.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Common.Extensions
{
    public static class GraphicsExtensions
    {
        public static void DrawRoundedRectangle(this Graphics g, Pen pen, Rectangle bounds, float radius, float lineWidth)
        {
            if (radius <= 0.0F)
            {
                g.DrawRectangle(pen, bounds);
                return;
            }

            using (GraphicsPath path = GetRoundedRectanglePath(bounds, radius, lineWidth))
                g.DrawPath(pen, path);
        }


        public static void FillRoundedRectangle(this Graphics g, Brush brush, Rectangle bounds, float radius, float lineWidth)
        {
            if (radius <= 0.0F)
            {
                g.FillRectangle(brush, bounds);
                return;
            }

            using (GraphicsPath path = GetRoundedRectanglePath(bounds, radius, lineWidth))
                g.FillPath(brush, path);
        }

        public static void FillRoundedRectangleLeftPart(
            this Graphics g, Brush brush, Rectangle bounds, float radius, float lineWidth, float percent)
        {
            // percent is a 0–1 fraction: nothing is drawn at 0 or below, and the full rounded
            // shape is drawn at 1 or above.
            if (percent <= 0.0F)
                return;

            if (percent >= 1.0F)
            {
                FillRoundedRectangle(g, brush, bounds, radius, lineWidth);
                return;
            }

            // With no radius the full bounds are filled, whatever percent is.
            if (radius <= 0.0F)
            {
                g.FillRectangle(brush, bounds);
                return;
            }

            using (GraphicsPath path = GetRoundedRectanglePath(bounds, radius, lineWidth, percent))
                g.FillPath(brush, path);
        }

        /// <summary>
        /// Builds the path clockwise, starting with the top-left arc. One diameter-sized box is
        /// moved by changing its X and Y between AddArc calls, so the order of these assignments
        /// matters. Segments added in sequence to an open figure are joined by straight lines, and
        /// those lines form the straight sides.
        /// </summary>
        private static GraphicsPath GetRoundedRectanglePath(RectangleF bounds, float radius, float lineWidth, float percent = 1f)
        {
            float diameter = 2.0F * radius;
            // Top-left corner box, shifted by half the line width. For example, bounds at (0,0)
            // with radius 5 and lineWidth 2 give a 10×10 box at (1,1).
            var edgeArcRect = new RectangleF(bounds.Location.X + lineWidth / 2f, bounds.Location.Y + lineWidth / 2f, diameter, diameter);

            var path = new GraphicsPath();

            // top left arc  
            path.AddArc(edgeArcRect, 180, 90);

            // percent defaults to 1, so the Draw and full Fill calls always take this branch.
            if (percent == 1)
            {
                // top right arc  
                edgeArcRect.X = bounds.Right - diameter - lineWidth;
                path.AddArc(edgeArcRect, 270, 90);

                // bottom right arc  
                edgeArcRect.Y = bounds.Bottom - diameter - lineWidth;
                path.AddArc(edgeArcRect, 0, 90);
            }
            else
            {
                // Only Y changes here, ready for the bottom-left arc; X is reset below.
                edgeArcRect.Y = bounds.Bottom - diameter - lineWidth;
                // The vertical edge sits percent of the width from the left. For example, Left 0,
                // Width 200, lineWidth 2 and percent 0.25 give x = 1 + 50 = 51.
                var downPoint = new PointF(bounds.Left + lineWidth / 2 + (percent * bounds.Width), bounds.Top + lineWidth / 2);
                var upPoint = new PointF(downPoint.X, bounds.Bottom - lineWidth);
                path.AddLine(downPoint, upPoint);
            }

            // bottom left arc 
            edgeArcRect.X = bounds.Left + lineWidth / 2f;
            path.AddArc(edgeArcRect, 90, 90);

            // Closing adds the left side, from the end of the bottom-left arc back to the start of
            // the top-left arc.
            path.CloseFigure();
            return path;
        }
    }
}
