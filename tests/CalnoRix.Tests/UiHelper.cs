using System;
using System.Reflection;
using System.Windows.Forms;

namespace CalnoRix.Tests
{
    /// <summary>Drives forms as a user would: raises a control's own input events and answers modal dialogs.</summary>
    internal static class UiHelper
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Field<T>(object owner, string name)
        {
            Type type = owner as Type ?? owner.GetType();
            for (; type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, Any);
                if (field != null) return (T)field.GetValue(owner is Type ? null : owner);
            }
            throw new MissingFieldException(name);
        }

        public static void Raise(Control control, string onEvent, EventArgs e)
        {
            typeof(Control).GetMethod(onEvent, Any, null, new[] { e.GetType() == typeof(EventArgs) ? typeof(EventArgs) : e.GetType() }, null).Invoke(control, new object[] { e });
        }

        public static void Click(Control control)
        {
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0);
            Raise(control, "OnMouseDown", e);
            Raise(control, "OnClick", EventArgs.Empty);
            Raise(control, "OnMouseUp", e);
        }

        /// <summary>Runs <paramref name="action"/> while each modal form that opens is handed to <paramref name="onForm"/>.</summary>
        public static void WithModal(Action action, Action<Form> onForm)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Visible && form.Modal && form.Tag == null)
                    {
                        form.Tag = "seen";
                        // Outside the tick, so that a dialog it opens is answered by a later tick.
                        form.BeginInvoke((Action)(() => onForm(form)));
                        break;
                    }
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
        }
    }
}
