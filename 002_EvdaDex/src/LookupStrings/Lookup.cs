namespace LookupStrings
{
    /// <summary>
    /// Accessor of the installer's hidden strings. They are not in the source, so no key has a text here.
    /// </summary>
    internal static class Lookup
    {
        internal static string GetText(int key)
        {
            return string.Empty;
        }
    }
}
