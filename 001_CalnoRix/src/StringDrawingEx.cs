using System.Drawing;

namespace CalnoRix
{
    /// <summary>
    /// Multi-line text drawing with a line spacing factor (1 = the font's own line height).
    /// </summary>
    public static class StringDrawingEx
    {
        /// <summary>Draws each line of the text (split at line breaks) from (x, y) downward.</summary>
        public static void DrawLinesString(Graphics g, Color color, Font font, string text, int x, int y, float lineSpacing)
        {
            if (text == null) return;
            using (SolidBrush brush = new SolidBrush(color))
            {
                float top = y;
                foreach (string line in text.Replace("\r\n", "\n").Split('\n'))
                {
                    g.DrawString(line, font, brush, x, top);
                    top += font.GetHeight(g) * lineSpacing;
                }
            }
        }

        /// <summary>
        /// Draws the text wrapped at word boundaries to the width w, from (x, y) downward; lines that
        /// would start below y + h are left out.
        /// </summary>
        public static void WordwrapString(Graphics g, Color color, Font font, string text, int x, int y, int w, int h, float lineSpacing)
        {
            if (text == null) return;
            using (SolidBrush brush = new SolidBrush(color))
            {
                float lineHeight = font.GetHeight(g) * lineSpacing;
                float top = y;
                foreach (string paragraph in text.Replace("\r\n", "\n").Split('\n'))
                {
                    string line = "";
                    foreach (string word in paragraph.Split(' '))
                    {
                        string candidate = line.Length == 0 ? word : line + " " + word;
                        if (line.Length > 0 && x + g.MeasureString(candidate, font).Width > w)
                        {
                            if (top > y + h) return;
                            g.DrawString(line, font, brush, x, top);
                            top += lineHeight;
                            line = word;
                        }
                        else
                        {
                            line = candidate;
                        }
                    }
                    if (top > y + h) return;
                    g.DrawString(line, font, brush, x, top);
                    top += lineHeight;
                }
            }
        }
    }
}
