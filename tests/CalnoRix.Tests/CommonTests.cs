/*
 * Checks three things: the Smart components survive designer-style construction on a shown form, a
 * SmartInnerForm reports itself active only while it is shown, and CIPSetting normalises its DHCP
 * flag. Sample supplies a value for a property type. PlaceOnForm uses it to fill the type's own
 * writable properties, then hosts the item as a control on the form or as a component in the
 * container. The first test relies on SmartButton being placed first so that it is Controls[0].
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using CalnoRix;
using Xunit;

namespace CalnoRix.Tests
{
    /// <summary>The design-time descriptions (parts 001 and 003) and the panel that hosts Smart controls.</summary>
    public class CommonTests
    {
        /// <summary>
        /// Returns a non-default value for the common drawing types, a one-element array of default
        /// elements for arrays, and the default value for other value types. Otherwise it returns a
        /// parameterless-constructed instance where the type has one, and null when it has none, so
        /// some setters receive null.
        /// </summary>
        private static object Sample(Type type)
        {
            if (type == typeof(string)) return "text";
            if (type == typeof(bool)) return true;
            if (type == typeof(Color)) return Color.Red;
            if (type == typeof(Font)) return new Font(FontFamily.GenericSansSerif, 9f);
            if (type == typeof(Image)) return new Bitmap(4, 4);
            if (type == typeof(Point)) return new Point(1, 2);
            if (type == typeof(IntPtr)) return IntPtr.Zero;
            if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 1);
            // Enum properties land here and get their zero value, which need not be a named
            // member.
            if (type.IsPrimitive || type.IsValueType) return Activator.CreateInstance(type);
            if (type.GetConstructor(Type.EmptyTypes) != null) return Activator.CreateInstance(type);
            return null;
        }

        /// <summary>As designer code does: construct, set each property the type declares, add to the form.</summary>
        private static void PlaceOnForm(Form form, IContainer components, Type type)
        {
            object item = Activator.CreateInstance(type);
            // DeclaredOnly limits the loop to properties the Smart type adds itself, leaving
            // inherited Control properties such as Bounds untouched.
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                // Indexers would need index arguments. Control-typed properties are skipped
                // because Sample would build a new, unparented Control for them.
                if (property.CanWrite && property.GetIndexParameters().Length == 0 && property.PropertyType != typeof(Control))
                    property.SetValue(item, Sample(property.PropertyType), null);
            }
            // Components that are not controls go into the container, whose disposal at the end of
            // the test's using block disposes them too.
            if (item is Control) form.Controls.Add((Control)item);
            else components.Add((IComponent)item);
        }

        [Fact]
        public void DesignTimeDescriptionsArePlacedOnAShownForm()
        {
            using (Form form = new Form())
            using (Container components = new Container())
            {
                // SmartButton must stay first in this list because the assertion below reads it
                // back as form.Controls[0].
                foreach (Type type in new[] { typeof(SmartButton), typeof(SmartRadioButton), typeof(SmartComboBox), typeof(SmartMonthCalendar), typeof(SmartPlayer), typeof(SmartPrint), typeof(SmartRemote), typeof(SmartModbus), typeof(SmartBattery), typeof(SmartVideo) })
                    PlaceOnForm(form, components, type);
                // Showing and pumping messages creates the handles and runs the first paint with
                // every sampled property value already set.
                form.Show();
                Application.DoEvents();
                Assert.Equal(ButtonStatusType.BUTTON_UP, ((SmartButton)form.Controls[0]).ButtonStatus);
                form.Close();
            }
        }

        [Fact]
        public void SmartInnerFormIsActiveWhileShown()
        {
            using (Form form = new Form())
            {
                SmartInnerForm panel = new SmartInnerForm { Size = new Size(100, 50), BackImage = new Bitmap(100, 50) };
                // BackPictureBox1 links the button to the panel it draws on, in addition to the
                // Controls parent set on the next line.
                SmartButton button = new SmartButton { BackPictureBox1 = panel };
                panel.Controls.Add(button);
                form.Controls.Add(panel);
                // Already parented but not yet shown, the panel is not active.
                Assert.False(panel.SmartPanelActived);
                form.Show();
                Application.DoEvents();
                // The flag is read through button.Parent cast to IInnerForm, so the button's
                // container must implement that interface.
                Assert.True(((IInnerForm)button.Parent).SmartPanelActived);
                // Hiding the panel alone, with the form still shown, is enough to clear the flag.
                panel.Hide();
                Assert.False(panel.SmartPanelActived);
            }
        }

        [Fact]
        public void CipSettingStoresDhcpAsZeroOrOne()
        {
            // A new setting holds -1 in the private field, read here by name through
            // UiHelper.Field. The test expects 5 to be stored as 1 and -3 as 0.
            CIPSetting setting = new CIPSetting(0);
            Assert.Equal(-1, UiHelper.Field<int>(setting, "_DHCPEnable"));
            setting.DHCPEnable = 5;
            Assert.Equal(1, UiHelper.Field<int>(setting, "_DHCPEnable"));
            setting.DHCPEnable = -3;
            Assert.Equal(0, UiHelper.Field<int>(setting, "_DHCPEnable"));
        }
    }
}
