namespace MultiTouch.Packets
{
    /// <summary>
    /// The touch panel client the Smart controls share. A SmartInnerForm creates it when it is shown;
    /// until then the controls do not draw.
    /// </summary>
    public static class commonIN
    {
        public static TouchPanelClient TouchPanelClient;
    }

    /// <summary>
    /// Client of the device's multi-touch panel. Without a panel (as on a desktop) it is not connected
    /// and draws at 100 % scale with press effects on.
    /// </summary>
    public class TouchPanelClient
    {
        /// <summary>Drawing scale in percent.</summary>
        public int Scale = 100;
        /// <summary>Pressed controls show their press effect.</summary>
        public bool Effect = true;
        public bool Connected;
        /// <summary>The connection was lost after it was made.</summary>
        public bool IsLosted;
        public readonly TouchPanelProxy Proxy = new TouchPanelProxy();
    }

    /// <summary>
    /// Commands sent to the touch panel.
    /// </summary>
    public class TouchPanelProxy
    {
        /// <summary>The cursor the panel shows.</summary>
        public CalnoRix.MouseCursor MouseCursorAppearance { get; private set; }

        public void SetMouseCursorAppearance(CalnoRix.MouseCursor cursor)
        {
            MouseCursorAppearance = cursor;
        }
    }
}
