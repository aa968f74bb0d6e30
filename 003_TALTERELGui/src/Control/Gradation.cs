/*
 * Fills a rectangle with a two-colour linear gradient: plain modes run from start to end, and
 * centre modes mirror it so start sits in the middle and end at both edges. FillGradient builds
 * two sub-rectangles, and createGradientMode picks the brush direction for both of them.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TALTEREL.Gui.Control
{
    internal class Gradation
    {

        public static void FillGradient(GradientMode mode, Graphics g, RectangleF rect, Color start, Color end)
        {

            // A LinearGradientBrush cannot be built on an empty rectangle, so zero width or height
            // returns before any brush is made.
            if (0 == rect.Width || 0 == rect.Height)
            {
                return;
            }

            // Only the centre modes split the rectangle, e.g. width 101 gives halves of 50.5 and
            // 50.5 at X and X+50.5. Other modes leave both parts equal to the full rectangle.
            float firstWidth = GradientMode.CenterHorizontal == mode ? rect.Width / 2 : rect.Width;
            float secondWidth = GradientMode.CenterHorizontal == mode ? rect.Width - firstWidth : rect.Width;

            float firstHeight = GradientMode.CenterVertical == mode ? rect.Height / 2 : rect.Height;
            float secondHeight = GradientMode.CenterVertical == mode ? rect.Height - firstHeight : rect.Height;

            float firstX = rect.X;
            float secondX = GradientMode.CenterHorizontal == mode ? rect.X + firstWidth : rect.X;
            float firstY = rect.Y;
            float secondY = GradientMode.CenterVertical == mode ? rect.Y + firstHeight : rect.Y;

            RectangleF firstRect = new RectangleF(firstX, firstY, firstWidth, firstHeight);
            RectangleF secondRect = new RectangleF(secondX, secondY, secondWidth, secondHeight);

            LinearGradientMode gradientMode = createGradientMode(mode);
            // The first half runs end to start, so the two halves meet at start. In non-centre
            // modes the second fill covers this one entirely.
            using (var firstBrush = new LinearGradientBrush(firstRect, end, start, gradientMode))
            {
                g.FillRectangle(firstBrush, firstRect);
            }
            using (var secondBrush = new LinearGradientBrush(secondRect, start, end, gradientMode))
            {
                g.FillRectangle(secondBrush, secondRect);
            }
        }

        private static LinearGradientMode createGradientMode(GradientMode mode)
        {
            switch(mode)
            {
                case GradientMode.Horizontal:
                case GradientMode.CenterHorizontal:
                    return LinearGradientMode.Horizontal;
                case GradientMode.Vertical:
                case GradientMode.CenterVertical:
                    return LinearGradientMode.Vertical;
            }
            // Any mode value not listed in the switch falls back to a vertical gradient.
            return LinearGradientMode.Vertical;
        }

    }
}
