// Stand-in for the .NET Compact Framework design-time attributes (Microsoft.CompactFramework.Design),
// which ship only with the Visual Studio smart-device tools. Only the two attributes the parts use.
using System;

namespace Microsoft.CompactFramework.Design
{
    /// <summary>Marks a device component as usable on the desktop designer.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class DesktopCompatibleAttribute : Attribute
    {
        public DesktopCompatibleAttribute(bool compatible) { Compatible = compatible; }
        public bool Compatible { get; }
    }

    /// <summary>Names the toolbox bitmap of a device component.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ToolboxBitmapAttribute : Attribute
    {
        public ToolboxBitmapAttribute(string bitmap) { Bitmap = bitmap; }
        public string Bitmap { get; }
    }
}
