namespace CalnoRix
{
    /// <summary>Backlight states and cursor shapes of CDisplay.</summary>
    public enum DisplayStatusType
    {
        ON,
        OFF,
        System,
        Arrow,
        Hide,
        MarkerCustom
    }

    /// <summary>LCD orientation; the value is the rotation code in the information port's low three bits.</summary>
    public enum LCDRotationType
    {
        Normal_X0 = 0,
        Normal_X180 = 1,
        Normal_FLIP = 2,
        Normal_MIRROR = 3
    }

    partial class CDisplay
    {
        // 32 x 32 cursor planes, a bit per pixel (4 bytes a row). A cursor pixel shows the AND plane bit
        // combined with the XOR plane bit: AND 0 / XOR 0 is black, AND 1 / XOR 0 leaves the screen.

        /// <summary>XOR plane with no bit set.</summary>
        private static readonly byte[] cursorWhite = new byte[128];
        /// <summary>AND plane keeping the whole screen: an invisible cursor.</summary>
        private static readonly byte[] cursurBlack = Plane(0);
        /// <summary>AND plane of a black 8 x 8 square at the hot spot.</summary>
        private static readonly byte[] cursorRect = Plane(8);

        private static byte[] Plane(int square)
        {
            byte[] plane = new byte[128];
            for (int row = 0; row < 32; row++)
                for (int col = 0; col < 4; col++)
                    plane[row * 4 + col] = (byte)((row < square && col == 0) ? 0x00 : 0xFF);
            return plane;
        }
    }
}
