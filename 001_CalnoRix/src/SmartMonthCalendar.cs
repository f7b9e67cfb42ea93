/*
 * Defines a month-calendar control with two header rows, a grid of day cells, per-day marker
 * images and separate styling for the selected day and for today. Appearance is configured through
 * write-only properties. Marker data goes through MarkerInfos, MarkerInfoAdd, MarkerInfoRemoveAll
 * and MarkerInfosUpdate, and months are stepped with NextMonth and BackMonth. Day selection and
 * month changes are announced through two events. Every accessor and method body here is empty, so
 * no value survives between calls: painting draws nothing, mouse input selects nothing, navigation
 * changes nothing, and neither event reaches a subscriber. Each member is marked NoInlining, which
 * keeps it a separate call in JIT output.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CalnoRix
{
    [Microsoft.CompactFramework.Design.ToolboxBitmap("typeof(SmartMonthCalendar)")]
    [Microsoft.CompactFramework.Design.DesktopCompatible(true)]
    public partial class SmartMonthCalendar : Control
    {
        //delegate for SelectedDayChange event
        public delegate void SelectedDayChangeHandler(int pre_year, int pre_month, int pre_day, int now_day);

        //event for SelectedDayChange event
        public event SelectedDayChangeHandler OnSelectedDayChange
        {
            // The add body is empty and no delegate field backs the event, so a handler attached
            // here is discarded and never called. Adding null or the same handler twice raises no
            // error. The delegate passes the previous selection as year, month and day, but the
            // new selection as a day number alone.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add { }
            // There is nothing to remove, so -= never throws, even for a handler that was never
            // added.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove { }
        }

        //delegate for MonthChange event
        public delegate void MonthChangeHandler(int new_year, int new_month);

        //event for MonthChange
        public event MonthChangeHandler OnMonthChange
        {
            // As with OnSelectedDayChange, the handler is dropped. NextMonth, BackMonth and
            // NowYearMonth therefore deliver no new year and month to it.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add { }
            // A no-op, so -= with an unknown or null handler is accepted.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove { }
        }

        #region property
        /// <summary>
        /// Every property in this region is write-only with an empty setter. The value is neither
        /// stored nor validated and nothing is repainted, so the order in which a designer assigns
        /// these properties does not matter.
        /// </summary>
        public bool Header1Visible
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        /// <summary>
        /// Header1 color setters accept any Color, including Color.Empty and partly transparent
        /// values, without checks.
        /// </summary>
        public Color Header1Color
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        public Color Header1TextColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        /// <summary>
        /// The Font is not retained, so the caller keeps ownership and the control never disposes
        /// it.
        /// </summary>
        public Font Header1Font
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        /// <summary>
        /// The button fill, text, pressed and outline colors are discarded like the other header
        /// colors, so a pressed header button looks no different.
        /// </summary>
        public Color Header1ButtonColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        public Color Header1ButtonTextColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        public Color Header1ButtonDownColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        public Color Header1ButtonOutlineColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        /// <summary>
        /// The four header-button offsets accept any int, including negatives, with no clamping
        /// against the control's size.
        /// </summary>
        public int HeaderButtonLeftOffset
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        public int HeaderButtonTopOffset
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        public int HeaderButtonWidthOffset
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        public int HeaderButtonHeightOffset
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        /// <summary>
        /// Header2Visible, like Header1Visible, is discarded, so neither header row can be hidden
        /// or shown through it.
        /// </summary>
        public bool Header2Visible
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        public Color Header2Color
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        public Color Header2TextColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        /// <summary>
        /// Separate Sunday and Saturday colors are accepted but not kept, so weekend column
        /// headings get no distinct color from them.
        /// </summary>
        public Color Header2SunTextColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        public Color Header2SatTextColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        /// <summary>
        /// As with Header1Font, the Font reference is not held, and disposing it afterwards affects
        /// nothing here.
        /// </summary>
        public Font Header2Font
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        /// <summary>
        /// The member is named HeaderDayOfWeekLanguag exactly as declared, so designer files and
        /// bindings must use that spelling. Any DayOfWeekLanguage value is accepted.
        /// </summary>
        public DayOfWeekLanguage HeaderDayOfWeekLanguag
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        public Color MarkerColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        /// <summary>
        /// MarkerSize is not checked against zero or negative values.
        /// </summary>
        public int MarkerSize
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        /// <summary>
        /// Any MarkerPositionType value is accepted, including values outside the enum's named
        /// members, since nothing is checked.
        /// </summary>
        public MarkerPositionType MarkerPosition 
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        /// <summary>
        /// Text and marker offsets accept any int, positive or negative, and shift nothing.
        /// </summary>
        public int TextOffsetX
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        public int TextOffsetY
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        public int MarkerOffsetX
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        public int MarkerOffsetY
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        /// <summary>
        /// The list reference is neither kept nor copied, so later changes the caller makes to it
        /// have no effect here. A null list is accepted.
        /// </summary>
        public List<Image> MarkerImages
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        /// <summary>
        /// Both separator-line flags and the line color are discarded, so no grid lines are drawn
        /// whatever they are set to.
        /// </summary>
        public bool SeparateHorLineVisible
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        public bool SeparateVerLineVisible
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        public Color SeparateLineColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        /// <summary>
        /// The four day-text colors, including DayTextColor1 and the weekend colors, are discarded
        /// alike.
        /// </summary>
        public Color DayTextColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        public Color DayTextColor1
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        public Color DayTextColorSun
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        public Color DayTextColorSat
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        /// <summary>
        /// Selection text, fill and outline colors are accepted but not stored, so the selected day
        /// is not highlighted.
        /// </summary>
        public Color SelectTextColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        public Color SelectFillColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        public Color SelectOutlineColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        /// <summary>
        /// The outline width accepts zero and negative values, since nothing is stored or drawn.
        /// </summary>
        public int SelectOutLineWidth
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        /// <summary>
        /// Any SelectionShape value is accepted. SelectedTodayShape follows the same pattern for
        /// today's cell.
        /// </summary>
        public SelectionShape SelectedShape
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        /// <summary>
        /// The today colors and outline width are discarded, so today's cell looks like any other
        /// day.
        /// </summary>
        public Color TodayTextColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        public Color TodayFillColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        public Color TodayOutlineColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        public int TodayOutlineWidth
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        public SelectionShape SelectedTodayShape
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        /// <summary>
        /// BackgroundColor is separate from BackColor below. Both setters are empty.
        /// </summary>
        public Color BackgroundColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }        
        /// <summary>
        /// BorderColor and BorderLineWidth accept any value, including a negative width, without
        /// effect.
        /// </summary>
        public Color BorderColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        public int BorderLineWidth
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }        
        /// <summary>
        /// Any DateTime, including DateTime.MinValue, is accepted. Assigning it neither moves the
        /// displayed month nor marks a day as today.
        /// </summary>
        public DateTime Today
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        /// <summary>
        /// The setter neither checks that the month is in range nor raises OnMonthChange.
        /// </summary>
        public MONTHYEAR NowYearMonth
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        /// <summary>
        /// There is no range check, so 0, 32 or a day past the month's end are accepted, and
        /// OnSelectedDayChange is not raised.
        /// </summary>
        public int SelectedDay
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        /// <summary>
        /// Assigning a list, null or empty, stores nothing, so there is no marker list for
        /// MarkerInfosUpdate or MarkerInfoRemoveAll to act on.
        /// </summary>
        public List<MARKERDAYINFOS> MarkerInfos
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        /// <summary>
        /// InitVisible is discarded and does not change Control.Visible.
        /// </summary>
        public bool InitVisible
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// The three BackPictureBox setters take a PictureBox, a SmartInnerForm and a
        /// SmartGroupBox, and keep none of them. No reference to those controls is held here.
        /// </summary>
        public PictureBox BackPictureBox
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        public SmartInnerForm BackPictureBox1
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        public SmartGroupBox BackPictureBox2
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// new hides Control.BackColor instead of overriding it. Assigning through a
        /// SmartMonthCalendar reference reaches this empty setter, while assigning through a
        /// Control reference still sets the base property. With no getter here, reading BackColor
        /// through a SmartMonthCalendar reference does not compile. Browsable(false) keeps the
        /// property out of the property grid, and virtual lets subclasses override this new slot.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public new virtual Color BackColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        #endregion

        #region public
        /// <summary>
        /// Does no work, so calling it after MarkerInfoAdd or MarkerInfoRemoveAll triggers no
        /// repaint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void MarkerInfosUpdate() { }

        /// <summary>
        /// Both overloads ignore their arguments. The int form accepts any year, month, day and
        /// markerIndex, even an index past the end of MarkerImages, without error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void MarkerInfoAdd(MARKERDAYINFOS info) { }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void MarkerInfoAdd(int year, int month, int day, int markerIndex) { }

        /// <summary>
        /// Clearing when nothing was added, or clearing repeatedly, has no effect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void MarkerInfoRemoveAll() { }

        /// <summary>
        /// The image is neither stored nor drawn.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UserNotSupported_SetImage(Image image) { }
        #endregion

        #region protected
        /// <summary>
        /// base.OnPaint is not called, so handlers on the control's Paint event are not raised from
        /// here, and nothing is drawn.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs e) { }

        /// <summary>
        /// The background is neither filled nor passed to the base class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnPaintBackground(PaintEventArgs e) { }

        /// <summary>
        /// Without a call to base.OnResize, the Resize event is not raised from here, and no cell
        /// layout is recomputed for the new size.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnResize(EventArgs e) { }

        /// <summary>
        /// base.OnMouseDown is not called, so MouseDown subscribers are not notified from here, and
        /// a press selects no day and pushes no header button.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnMouseDown(MouseEventArgs e) { }

        /// <summary>
        /// base.OnMouseUp is not called either, so a release raises no MouseUp from here and
        /// completes no selection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnMouseUp(MouseEventArgs e) { }
        #endregion

        #region navigation

        /// <summary>
        /// Leaves the displayed month unchanged, so December does not roll over to January of the
        /// next year, and OnMonthChange is not raised.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void NextMonth() { }

        /// <summary>
        /// Like NextMonth, a step back changes nothing and raises nothing, so January never rolls
        /// back to December.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void BackMonth() { }

        /// <summary>
        /// Does no cleanup for either value of disposing. Fonts, images and lists passed to the
        /// setters were never kept, so they stay with the caller to dispose.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing) { }
        #endregion
    }

}
