namespace CalnoRix
{
    // Types of the design-time properties. Members are those the library itself refers to; a
    // designer may still set any value of the type.

    /// <summary>SmartButton.TextVAlign</summary>
    public enum TextVAlignType { }
    /// <summary>SmartButton.TextHAlign</summary>
    public enum TextHAlignType { }
    /// <summary>SmartButton.Mode</summary>
    public enum ButtonMode { }
    /// <summary>SmartButton.ButtonStatus</summary>
    public enum ButtonStatusType
    {
        BUTTON_UP
    }
    /// <summary>SmartButton.SpecialFunction</summary>
    public enum SpecialFunctionType { }
    /// <summary>SmartRadioButton text alignment</summary>
    public enum TextVAlignment { }

    /// <summary>SmartPrint settings</summary>
    public enum PrintQualityType { }
    public enum PrintColorType { }
    public enum PaperSizeType { }
    public enum PaperDirectionType { }
    /// <summary>Direction of a gradient fill (SmartPrint.GradientFill, SmartMessageBoxForm)</summary>
    public enum GradientFillMode
    {
        aHorizontal,
        Vertical,
        cHorizontal,
        eVertical
    }

    /// <summary>Button pressed in a SmartMessageBox dialog.</summary>
    public enum CDialogResult
    {
        BUT1,
        BUT2,
        BUT3
    }
    /// <summary>SmartMessageBox.ThemeColor</summary>
    public enum THEMECOLOR { }
    /// <summary>SmartMessageBox icon</summary>
    public enum CMsgBoxIcon { }

    /// <summary>SmartMonthCalendar settings</summary>
    public enum DayOfWeekLanguage { }
    public enum MarkerPositionType { }
    public enum SelectionShape { }
    /// <summary>SmartMonthCalendar.NowYearMonth</summary>
    public struct MONTHYEAR { }
    /// <summary>SmartMonthCalendar marker entry</summary>
    public struct MARKERDAYINFOS { }

    /// <summary>USB wireless LAN adapter (CWUSBIPSetting)</summary>
    public enum USBWirelessAdapterType
    {
        ADAPTER1
    }

    /// <summary>SmartForm settings</summary>
    public enum LCDSizeType { }
    public enum LCDDirectionType { }
    public enum TouchMode { }
    /// <summary>Cursor shown by the touch panel (SmartForm.MouseCursor)</summary>
    public enum MouseCursor { }

    /// <summary>Vertical text position in SmartLabel</summary>
    public enum TextAlignVertical
    {
        Top,
        Middle,
        Bottom
    }
    /// <summary>Horizontal text position in SmartLabel</summary>
    public enum TextAlignHorizontal
    {
        Left,
        Center,
        Right
    }
    /// <summary>Vertical text position beside SmartCheckBox's check</summary>
    public enum TextAlignBaseLine
    {
        Top,
        Middle,
        Bottom
    }

    /// <summary>SmartComboBox.BorderStyle</summary>
    public enum BorderStyleType { }

    /// <summary>Input panel keyboard layout (InputPanelCon.Current_KeyBoard)</summary>
    public enum KeyBoardType
    {
        Normal_KeayBoard,
        NumPad_KeyBoard,
        Handwriting_KeyBoard
    }
}
