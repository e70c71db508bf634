using System;
using System.Drawing;
using System.Windows.Forms;

namespace Downloader.Helpers
{
    /// <summary>
    ///     Small set of extensions to help with render of various interface elements like progress bar, labels and etc.
    /// </summary>
    internal static class RenderHelpers
    {
        /// <summary>
        ///     Returns specified string in format that will guarantee
        ///     that it will fit to render with specified font.
        ///     Asings ellipse ('...') symbol at the very end.
        /// </summary>
        /// <param name="text">string that we want to adjust so it will fit to width</param>
        /// <param name="font">font that we going to use during render</param>
        /// <param name="width">destination width of string that we going to render</param>
        public static string AdjustToWidth(this string text, Font font, int width, string ending = "...")
        {
            // Null or empty text is returned as is, before the font and width checks run.
            if (string.IsNullOrEmpty(text)) return text;

            if (font == null) throw new ArgumentNullException("font");

            if (width <= 3) throw new ArgumentOutOfRangeException("width");

            // Three pixels are reserved as margin, so a width of 103 is measured against 100.
            width -= 3;

            var resultString = default(string);

            var size = TextRenderer.MeasureText(text, font);

            if (size.Width < width) return text;

            // Characters are removed one at a time from the end until the text plus ending fits.
            var truncated = 1;

            do
            {
                resultString = text.Remove(text.Length - truncated++) + ending;
                size = TextRenderer.MeasureText(resultString, font);
            } while (size.Width >= width && truncated < text.Length);

            return resultString;
        }
    }
}
