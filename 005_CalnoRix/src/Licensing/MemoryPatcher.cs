namespace Licensing
{
	/// <summary>
	/// Accessor of the library's hidden strings. They are not in the source, so no key has a text here.
	/// </summary>
	internal static class MemoryPatcher
	{
		internal static string ReadEncryptedString(int key)
		{
			return string.Empty;
		}
	}
}
