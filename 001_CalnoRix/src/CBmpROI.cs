using System.Drawing;
using System.Windows.Forms;

namespace CalnoRix
{
    /// <summary>
    /// Cuts a region of interest out of a background image, so a control can show the part of its
    /// parent's background that lies under it.
    /// </summary>
    public static class CBmpROI
    {
        /// <summary>The part of the image inside rect, or null when there is no image.</summary>
        public static Image GetROI(Image image, Rectangle rect)
        {
            if (image == null || rect.Width <= 0 || rect.Height <= 0) return null;
            Bitmap roi = new Bitmap(rect.Width, rect.Height);
            using (Graphics g = Graphics.FromImage(roi))
            {
                g.DrawImage(image, new Rectangle(0, 0, rect.Width, rect.Height), rect, GraphicsUnit.Pixel);
            }
            return roi;
        }

        /// <summary>The part of the picture box's image inside rect.</summary>
        public static Image GetROI(PictureBox pictureBox, Rectangle rect)
        {
            return GetROI(pictureBox == null ? null : pictureBox.Image, rect);
        }
    }
}
