// Stand-in for the C runtime and C++/CLI start-up types (stdio.h, ehdata.h, excpt.h, the VC
// runtime's <CrtImplementationDetails>) that GridSettings' Module1 names: opaque structs, and Progress whose
// State enum records how far a start-up step got (declared in the global namespace, it is found
// before the System.Progress<T> that `using System` brings in); the start-up state, exit lists and
// counters the runtime keeps per module; and the runtime functions Module1 calls, as native entry
// points declared only.
// _EXCEPTION_POINTERS is declared here because the framework's type of that name is not visible to
// this assembly.
using System.Runtime.CompilerServices;

internal struct _iobuf { }
internal struct _s__ThrowInfo { }
internal struct _EXCEPTION_POINTERS { }

internal static class Progress
{
    internal enum State
    {
        NotStarted,
        Started,
        Finished
    }
}

internal enum __enative_startup_state
{
    __uninitialized,
    __initializing,
    __initialized
}

// The type whose module is this assembly's module (GetThisModuleHandle).
internal static class ThisModule { }

internal unsafe partial class Module1
{
    internal static uint __native_dllmain_reason = uint.MaxValue;
    internal static uint __native_vcclrit_reason = uint.MaxValue;
    internal static __enative_startup_state __native_startup_state;
    internal static bool InitializedPerProcess;
    internal static bool InitializedNative;
    internal static bool InitializedNativeFromCctor;
    internal static int AllDomainsCount;
    internal static uint __exit_list_size;
    internal static delegate*<void>* __onexitbegin_m;
    internal static delegate*<void>* __onexitend_m;

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void _app_exit_callback();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void _exit_callback();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern bool HasPerProcess();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern bool HasNative();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void InitializeDefaultDomain();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void InitializeNativeModuleCore(LanguageSupport* _this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void UninitializeDefaultDomain();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void SetStoredValue(object value);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern object GetStoredValue();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void DestroyStoredValue();
}
