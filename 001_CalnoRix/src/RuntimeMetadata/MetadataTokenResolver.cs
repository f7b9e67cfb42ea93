/*
 * Turns integer metadata tokens into runtime type and field handles, resolving each one against
 * the first module of the assembly that declares this class.
 */
using System;
using System.Runtime.CompilerServices;

namespace RuntimeMetadata;

internal class MetadataTokenResolver
{
    /// <summary>
    /// Set once during type initialization, so every token passed to either resolver must come from
    /// this module's metadata.
    /// </summary>
    internal static ModuleHandle moduleHandle = typeof(MetadataTokenResolver).Assembly.GetModules()[0].ModuleHandle;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static RuntimeTypeHandle ResolveTypeHandle(int token)
    {
        return moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static RuntimeFieldHandle ResolveFieldHandle(int token)
    {
        return moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public MetadataTokenResolver()
    {
    }
}
