/*
 * Paints a string over a filled background, picking the text color from an enabled flag. It turns
 * a ContentAlignment into separate horizontal and vertical StringAlignment values, swapping left
 * and right for right-to-left text. The two alignment helpers map the nine ContentAlignment values
 * and throw ArgumentException for anything else.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TALTEREL.Gui.Control {
    internal class DisableCustomizer{
        public static void DrawString(string text, bool enabled, RightToLeft rl, Graphics g, Rectangle rect, ContentAlignment align, Font font, Color enableColor, Color disableColor, Color backColor) 
		{
			// Initialize string-drawing helper objects:
            StringFormat format = StringFormat.GenericDefault;
			// Horizontal and vertical alignment come separately from the one ContentAlignment
			// value; for example, MiddleRight gives Far and Center in left-to-right text.
			format.Alignment = getHorizontalAlign(align, rl);
			format.LineAlignment = getVerticalAlign(align);
			format.FormatFlags = StringFormatFlags.NoClip;
			format.Trimming = StringTrimming.None;
			// rect is a copy, so widening it affects only this drawing: both the background fill
			// and the text layout area extend 100 pixels to the right of the given bounds.
			rect.Width += 100;
			
            // Both brushes are disposed at the end of the using blocks.
            using(Brush textBrush = createBrush(enabled,enableColor,disableColor))
            using(Brush backBrush = new SolidBrush(backColor)){
                g.FillRectangle(backBrush,rect);
                g.DrawString(text, 
			        font,
			        textBrush, rect, format);
            }
        }
        private static Brush createBrush(bool enabled,Color enableColor,Color disableColor){
            if(!enabled){
                return new SolidBrush(disableColor);
            }else{
                return new SolidBrush(enableColor);
            }
        }

        private static StringAlignment getHorizontalAlign(ContentAlignment align, RightToLeft rl) {
            switch(align) {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    // Left alignment is Near normally but Far when RightToLeft is Yes; Inherit and
                    // No count as left-to-right.
                    return rl != RightToLeft.Yes ? StringAlignment.Near : StringAlignment.Far;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    return rl != RightToLeft.Yes ? StringAlignment.Far : StringAlignment.Near;
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    return StringAlignment.Center;
            }    
            // Reached only for a value outside the nine named alignments.
            throw new ArgumentException();
        }

        private static StringAlignment getVerticalAlign(ContentAlignment align) {
            switch(align) {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    return StringAlignment.Near;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    return StringAlignment.Far;
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    return StringAlignment.Center;
            }
            throw new ArgumentException();
        }
    }
}
