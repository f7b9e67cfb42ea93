/*
 * Declares a printing component with page settings, pen, brush and font configuration, and methods
 * for drawing shapes, text and images and for page control. Every setter and method body is empty,
 * so no drawing state is kept between calls, nothing is output, and the order of calls has no
 * effect.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Net.Sockets;


namespace CalnoRix
{
    [Microsoft.CompactFramework.Design.DesktopCompatibleAttribute(true)]
    [Microsoft.CompactFramework.Design.ToolboxBitmapAttribute("typeof(SmartPrint)")]
    public class SmartPrint : System.ComponentModel.Component
    {
     public CalnoRix.PrintQualityType PrintQuality   { set { return; } }
        public CalnoRix.PrintColorType COLOR          { set { return; } }
        public CalnoRix.PaperSizeType PaperSize      { set { return; } }
        public CalnoRix.PaperDirectionType PaperDirection { set { return; } }
        public void NewPage()  {}
        public void PrintOut() {}
        /// <summary>
        /// The body never assigns width or height, so callers read back exactly the values they
        /// passed in; if both start at 0, both are still 0 afterward.
        /// </summary>
        public void GetPaperPixel(ref int width, ref int height) {}
        public struct POINT
        {
            /// <summary>
            /// The constructor ignores x and y, and the struct has no fields, so every POINT equals
            /// default(POINT).
            /// </summary>
            public POINT(int x, int y) {}
        };
        public void Erase() {}
        public void SetPixel (int x, int y, Color color) {}
        public void Line     (int x, int y, int lx, int ly) {}
        public void Polyline (POINT[] points) {}
        public void Polygon  (POINT[] points) {}
        public void Rectangle(int x, int y, int lx, int ly) {}
        
        public void RoundRect(int x, int y, int lx, int ly, int rx, int ry) {}
        public void RoundRect(int x, int y, int lx, int ly, int by) {}
        public void Circle(int x, int y, int r) {}
        public void Ellipse(int x, int y, int lx, int ly) {}
        public void GradientFill(int x, int y, int lx, int ly, System.Drawing.Color startColor, System.Drawing.Color endColor, CalnoRix.GradientFillMode mode) {}

        /// <summary>
        /// args is a plain object array, not params, so callers must build the array themselves.
        /// </summary>
        public void TextOut(int x, int y, string str, object[] args) {}

        public void ImageDraw(Image img, int x, int y, int lx, int ly)             {}
        public void ImageDraw(Image img, int x, int y)                            {}
        public void ImageDraw(string filepath, int x, int y, int lx, int ly)       {}
        public void ImageDraw(string filepath, int x, int y)                      {}

        public void SetBrushStyle(Color BrushColor) {}
        public void SetBrushStyle(Color BrushColor, bool nobrush) {}
        public void SetPenStyle(Color PenColor, int PenWeight) {}
        public void SetFontCfg(string fontname, int pointsize, Color c, bool bold, bool italic, bool underline) {}
        public void SetFontCfg(int pointsize, Color c)                                        {}
        public void SetFontCfg(string fontname, int pointsize, Color c)                       {}
        public void DisplayToPrint(int x, int y, int lx, int ly){}
        public void DisplayToPrint(int x, int y) {}

        protected override void Dispose(bool disposing){}
    }
}
