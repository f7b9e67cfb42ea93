using System;
using System.Windows.Forms;

namespace CalnoRix
{
    partial class SmartForm
    {
        private Form mainForm;
        private LCDSizeType lCDSizeType;
        private LCDDirectionType lCDDirectionType;
        private TouchMode modeType;
        private MouseCursor mouseCursor;
        private bool centerLocation;
        private int suspendLayoutInterval;
        private int specialFunctionClickPointSize;

        private EventHandler onTouchVerified;
        private EventFormChange onEventFormChanged;
        private EventHandler onSpecialFunctionClick;
    }
}
