/*
 * Declares a startup helper whose Initialize method has an empty body, so calling it has no
 * effect.
 */
using System.Runtime.CompilerServices;

namespace RuntimeStartup;

internal class StartupHelper
{
    private static bool initialized;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void Initialize()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public StartupHelper()
    {
    }
}
