/*
 * Gathers the native runtime's start-up and shutdown bookkeeping, float routines over a
 * wavelength-by-time grid, checked native vector and iterator helpers, and BSTR, VARIANT and XML
 * settings accessors into one static class. Grids are stored time-major, as timeCount rows of
 * wlCount floats, and the routines chain together. ComputeBackground sums rows and columns into
 * profiles, multiplies them back into a surface and scales it by a least-squares factor;
 * SuppressPeaks then adds clipped signal to that surface; and the petal cutters and
 * CreateRangeForPeak pick index ranges on a single profile. Module start-up raises the shared
 * counter AllDomainsCount inside a constrained region; a failed start-up or the unload handler
 * lowers it again, and the one reaching 0 runs UninitializeDefaultDomain(). The XML getters share a
 * status word at byte 12 that is preset before each lookup and read by the caller afterwards.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal partial class Module1
{
    /// <summary>
    /// Set from 0 to 1 by Interlocked.Exchange in OnAppDomainUnload, so that the unload body runs
    /// at most once; ClearExitGuard sets it back to 0. FixedAddressValueType keeps each of these
    /// statics at one fixed address per application domain, so native code holding a pointer to one
    /// of them always reaches the same storage.
    /// </summary>
    [FixedAddressValueType]
    internal static int ExitGuard;

    /// <summary>
    /// Reset to its default by ResetCrState; the other Progress.State fields below follow the same
    /// pattern, each with its own reset method.
    /// </summary>
    [FixedAddressValueType]
    internal static Progress.State CrState;

    /// <summary>
    /// The only write shown here is ClearIsInitialized setting it to false.
    /// </summary>
    [FixedAddressValueType]
    internal static bool IsInitialized;

    [FixedAddressValueType]
    internal static Progress.State CwState;

    /// <summary>
    /// Must be nonzero for OnAppDomainUnload to do anything; ClearExitHookFlag sets it to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int ExitHookRegistered;

    [FixedAddressValueType]
    internal static Progress.State DbState;

    [FixedAddressValueType]
    internal static Progress.State DeState;

    /// <summary>
    /// Slot count of the list that _initatexit_app_domain allocates: 32 entries in 128 bytes, which
    /// is 4 bytes per entry.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;

    /// <summary>
    /// Start of that list, stored only in the form returned by _encode_pointer. Right after
    /// initialization it equals the end pointer, which means the list holds no entries yet.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// End marker of the same list, initially equal to the start pointer.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Raw form of a GCHandle. GetStoredGCHandle turns it back into a GCHandle, and null means no
    /// handle is stored.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static void* StoredHandle;

    /// <summary>
    /// Nesting count kept by EnsureStoredValue and ReleaseStoredValue; DestroyStoredValue() runs
    /// when a release brings it back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int InitCount;

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern void* _getFiberPtrId();

    [DllImport("", EntryPoint = "", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static void _amsg_exit(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public extern static void __security_init_cookie();

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, PreserveSig = true, SetLastError = true)]
    public extern static void Sleep(uint p0);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public extern static void ThrowModuleLoadException(string errorMessage, Exception innerException);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true)]
    public extern static void ThrowModuleLoadException(string errorMessage);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true)]
    public extern static void un();

    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public extern static void RegisterModuleUninitializer(EventHandler handler);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public extern static void _cexit();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public extern static void terminate();

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, PreserveSig = true, SetLastError = true)]
    public unsafe extern static NativeString* InitNativeString(NativeString* _this, NativeString* _Right);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, PreserveSig = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe extern static void DestroyNativeString(NativeString* _this);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, PreserveSig = true, SetLastError = true)]
    public unsafe extern static sbyte* GetNativeStringChars(NativeString* _this);

    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe extern static void* @new(uint p0);

    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe extern static void delete(void* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true)]
    public unsafe extern static void uu(void* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, PreserveSig = true, SetLastError = true)]
    public unsafe extern static std.exception* InitException(std.exception* _this, std.exception* _That);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe extern static void DestroyException(std.exception* _this);

    /// <summary>
    /// _encode_pointer wraps the exit list pointers before they are stored in the statics;
    /// _decode_pointer reverses that wrapping.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe extern static void* _encode_pointer(void* p0);

    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe extern static void* _decode_pointer(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true)]
    public unsafe extern static void* _encoded_null();

    [SuppressUnmanagedCodeSecurity]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe extern static int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe extern static NativeString* InitNativeString(NativeString* _this, sbyte* _Ptr);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, PreserveSig = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe extern static sbyte* GetExceptionMessage(std.exception* _this);

    /// <summary>
    /// Every container and iterator check below calls this when an index or pointer falls outside
    /// the valid span.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public extern static void _invalid_parameter_noinfo();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true)]
    public unsafe extern static void __CxxUnregisterExceptionObject(void* pStorage, int rethrow);

    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static int __CxxQueryExceptionSize();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe extern static int __CxxDetectRethrow(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe extern static int __CxxRegisterExceptionObject(void* ppExcept, void* pStorage);

    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe extern static int __CxxExceptionFilter(void* ppExcept, void* pType, int adjectives, void* pBuildObj);

    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, PreserveSig = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe extern static void _CxxThrowException(void* pExceptionObject, _s__ThrowInfo* pThrowInfo);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true)]
    public unsafe extern static int fclose(_iobuf* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe extern static int fputs(sbyte* str, _iobuf* stream);

    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe extern static _iobuf* fopen(sbyte* filename, sbyte* mode);

    /// <summary>
    /// sqrt, fabs and exp take and return double; the Float helpers further down cast
    /// single-precision values through them.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public extern static double sqrt(double p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public extern static double fabs(double p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true)]
    public extern static double exp(double p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, PreserveSig = true, SetLastError = true)]
    public unsafe extern static std.exception* InitException(std.exception* _this);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe extern static std.exception* InitException(std.exception* _this, sbyte** _What);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true)]
    public unsafe extern static void* memcpy(void* dest, void* src, uint count);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, PreserveSig = true, SetLastError = true)]
    public unsafe extern static void* LocalFree(void* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public extern static void _com_issue_error(int p0);

    /// <summary>
    /// WlFilteringRect uses this to zero its output before lines are summed into it.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe extern static void* memset(void* dest, int c, uint count);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true)]
    public unsafe extern static uint wcscspn(char* str, char* strCharSet);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe extern static double wcstod(char* strSource, char** endptr);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe extern static long _wcstoi64(char* strSource, char** endptr, int @base);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true)]
    public unsafe extern static uint wcslen(char* p0);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe extern static int* _errno();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe extern static int wcstol(char* strSource, char** endptr, int @base);

    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static int _set_errno(int p0);

    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe extern static int wcscpy_s(char* dest, uint dest_size, char* src);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe extern static int _i64tow_s(long value, char* buffer, uint size, int radix);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true)]
    public unsafe extern static int _itow_s(int value, char* buffer, uint size, int radix);

    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe extern static int CoCreateInstance(_GUID* rclsid, IUnknown* pUnkOuter, uint dwClsContext, _GUID* riid, void** ppv);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe extern static void _com_issue_errorex(int hr, IUnknown* perrinfo, _GUID* riid);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, PreserveSig = true, SetLastError = true)]
    public unsafe extern static int VariantClear(tagVARIANT* p0);

    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, PreserveSig = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe extern static void SysFreeString(char* p0);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe extern static uint SysStringLen(char* p0);

    /// <summary>
    /// Atomically lowers the reference count in a BSTR data block and returns the new value, which
    /// ReleaseBstrData tests for 0.
    /// </summary>
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe extern static int InterlockedDecrement(int* p0);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe extern static uint SysStringByteLen(char* p0);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe extern static char* SysAllocStringByteLen(sbyte* psz, uint len);

    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe extern static char* SysAllocString(char* p0);

    [DllImport("", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe extern static int wcsncpy_s(char* strDest, uint numberOfElements, char* strSource, uint count);

    /// <summary>
    /// Returns true when __native_dllmain_reason still holds uint.MaxValue, when
    /// __native_vcclrit_reason holds anything other than uint.MaxValue, or when the DllMain reason
    /// is neither 0 nor 1. Managed code is therefore unsafe only inside DllMain for reason 0 or 1
    /// (process detach or attach) with no vcclrit reason recorded. Example: a DllMain reason of 1
    /// with a vcclrit reason of uint.MaxValue gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSafeForManagedCode()
    {
        if (__native_dllmain_reason == uint.MaxValue)
        {
            return true;
        }
        if (__native_vcclrit_reason != uint.MaxValue)
        {
            return true;
        }
        return __native_dllmain_reason != 1u && __native_dllmain_reason != 0u;
    }

    /// <summary>
    /// Ignores its cookie and always returns 0; the GC.KeepAlive call on a boxed constant has no
    /// other visible effect.
    /// </summary>
    internal unsafe static int KeepAliveCallback(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    /// <summary>
    /// True in two cases: HasPerProcess() holds while InitializedPerProcess is false, or
    /// HasNative() holds while InitializedNative is false and the native startup state is still
    /// uninitialized. The int-to-byte round trip only turns the condition into a bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool DefaultDomainNeedsInitialization()
    {
        int result = ((HasPerProcess() && !InitializedPerProcess) || (HasNative() && !InitializedNative && __native_startup_state == __enative_startup_state.__uninitialized)) ? 1 : 0;
        return (byte)result != 0;
    }

    /// <summary>
    /// The clear and reset methods below each write one static back to zero or its default, and
    /// touch nothing else.
    /// </summary>
    internal static void ClearExitHookFlag()
    {
        ExitHookRegistered = 0;
    }

    /// <summary>
    /// Clearing the guard re-arms the once-only check in OnAppDomainUnload, so the next unload
    /// event runs its body again.
    /// </summary>
    internal static void ClearExitGuard()
    {
        ExitGuard = 0;
    }

    internal static void ClearIsInitialized()
    {
        IsInitialized = false;
    }

    internal static void ResetDbState()
    {
        DbState = default(Progress.State);
    }

    internal static void ResetCwState()
    {
        CwState = default(Progress.State);
    }

    internal static void ResetDeState()
    {
        DeState = default(Progress.State);
    }

    internal static void ResetCrState()
    {
        CrState = default(Progress.State);
    }

    /// <summary>
    /// Puts the message in the handle slot before InitializeDefaultDomain(), so the slot holds this
    /// text if that call fails. InitializeNativeModule shows how the slot is read back with
    /// GetGCHandleTarget when a failure is reported.
    /// </summary>
    internal unsafe static void InitializeDefaultAppDomain(LanguageSupport* _this)
    {
        SetGCHandleTarget((NativeHandle*)_this, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        InitializeDefaultDomain();
    }

    /// <summary>
    /// Same pattern as above: the message goes into the handle first, then OnAppDomainUnload is
    /// passed to RegisterModuleUninitializer. It must exist through CreateNativeHandle, because
    /// SetGCHandleTarget reads it from the slot's first word.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void InitializeUninitializer(LanguageSupport* _this)
    {
        SetGCHandleTarget((NativeHandle*)_this, "The C++ module failed to load during registration for the unload events.\n");
        RegisterModuleUninitializer(OnAppDomainUnload);
    }

    /// <summary>
    /// Thin wrapper that CleanupOnLoadFailure calls inside its try block, so an exception from the
    /// callback is caught there.
    /// </summary>
    internal static void RunAppExitCallback()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Runs the exit callback, then clears InitializedPerProcess. When InitializedNativeFromCctor
    /// is set, _cexit runs the C runtime's exit processing and the startup state returns to
    /// uninitialized, so a later load runs native start-up again. InitializedNativeFromCctor is
    /// then cleared, so a second call won't repeat _cexit. InitializedNative is cleared in every
    /// case, and the return value is always 0.
    /// </summary>
    internal unsafe static int ExitDomainCallback(void* cookie)
    {
        _exit_callback();
        InitializedPerProcess = false;
        if (InitializedNativeFromCctor)
        {
            _cexit();
            __native_startup_state = __enative_startup_state.__uninitialized;
            InitializedNativeFromCctor = false;
        }
        InitializedNative = false;
        return 0;
    }

    /// <summary>
    /// Does nothing unless ExitHookRegistered is nonzero. Interlocked.Exchange lets only the first
    /// caller see ExitGuard as 0, so a repeated unload event runs the body once. Each run lowers
    /// AllDomainsCount and always calls the app exit callback, but only the caller that brings it
    /// to 0 goes on to UninitializeDefaultDomain(). Example: with the count at 2, the first domain
    /// to unload leaves 1 and skips it; the second reaches 0 and calls it. The reliability
    /// attributes have the method prepared ahead of time for use in constrained regions.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [PrePrepareMethod]
    internal static void OnAppDomainUnload(object source, EventArgs arguments)
    {
        if (ExitHookRegistered != 0 && Interlocked.Exchange(ref ExitGuard, 1) == 0)
        {
            bool lastDomain = Interlocked.Decrement(ref AllDomainsCount) == 0;
            _app_exit_callback();
            if (lastDomain)
            {
                UninitializeDefaultDomain();
            }
        }
    }

    /// <summary>
    /// Undoes the AllDomainsCount increment that InitializeNativeModule made when start-up throws,
    /// with the same rule that only the caller reaching 0 calls UninitializeDefaultDomain(). If the
    /// cleanup itself throws, that exception does not replace the first one: the original failure
    /// and the cleanup failure both go to ThrowNestedModuleLoadException.
    /// </summary>
    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal unsafe static void CleanupOnLoadFailure(LanguageSupport* _this, Exception innerException)
    {
        try
        {
            bool lastDomain = Interlocked.Decrement(ref AllDomainsCount) == 0;
            RunAppExitCallback();
            if (lastDomain)
            {
                UninitializeDefaultDomain();
            }
        }
        catch (Exception ex)
        {
            ThrowNestedModuleLoadException(innerException, ex);
        }
    }

    /// <summary>
    /// Runs native start-up while holding one count in AllDomainsCount. The generic failure text
    /// goes into the handle before anything else, so it is the text reported if a later step throws
    /// without putting its own text there.
    /// </summary>
    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal unsafe static void InitializeNativeModule(LanguageSupport* _this)
    {
        bool countRaised = false;
        // PrepareConstrainedRegions marks the next try as a constrained region, so its finally
        // block can't be cut short by an asynchronous thread abort.
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            SetGCHandleTarget((NativeHandle*)_this, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            // The empty try exists for the finally: raising AllDomainsCount and setting countRaised
            // happen together or not at all, so the catch below never undoes an increment that
            // didn't happen, and never skips undoing one that did.
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref AllDomainsCount);
                countRaised = true;
            }
            // InitializeNativeModuleCore runs with the counter up; if it throws, the catch block
            // lowers the counter again.
            InitializeNativeModuleCore(_this);
        }
        catch (Exception innerException)
        {
            // countRaised is false only when the failure came before the increment; then there
            // is nothing to undo.
            if (countRaised)
            {
                CleanupOnLoadFailure(_this, innerException);
            }
            // Reports the failure with whatever text the handle holds at this point, together with
            // the exception that was caught.
            ThrowModuleLoadException(GetGCHandleTarget((NativeHandle*)_this), innerException);
        }
    }

    /// <summary>
    /// Gives the native object a fresh GCHandle in its first word. FreeNativeHandle must be called
    /// later, because the handle keeps its target reachable until it is freed.
    /// </summary>
    internal unsafe static LanguageSupport* CreateNativeHandle(LanguageSupport* _this)
    {
        AllocGCHandle((NativeHandle*)_this);
        return _this;
    }

    internal unsafe static void FreeNativeHandle(LanguageSupport* _this)
    {
        FreeGCHandle((NativeHandle*)_this);
    }

    /// <summary>
    /// Allocates a normal GCHandle with no target and stores its IntPtr, truncated to int, in the
    /// slot's first 4 bytes. The set, get and free helpers all read the handle back from that word.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static NativeHandle* AllocGCHandle(NativeHandle* __unnamed000)
    {
        GCHandle gCHandle = GCHandle.Alloc(null);
        *(int*)__unnamed000 = (int)((IntPtr)gCHandle).ToPointer();
        return __unnamed000;
    }

    /// <summary>
    /// Frees the handle, then zeroes the slot so that no stale handle value is left behind.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void FreeGCHandle(NativeHandle* __unnamed000)
    {
        IntPtr pointer = new IntPtr(*(int*)__unnamed000);
        GCHandle gCHandle = (GCHandle)pointer;
        gCHandle.Free();
        *(int*)__unnamed000 = 0;
    }

    /// <summary>
    /// Replaces the handle's target with the string. The handle itself stays the same, so later
    /// readers of the same slot see the new text.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static NativeHandle* SetGCHandleTarget(NativeHandle* __unnamed000, string value)
    {
        IntPtr pointer = new IntPtr(*(int*)__unnamed000);
        GCHandle gCHandle = (GCHandle)pointer;
        gCHandle.Target = value;
        return __unnamed000;
    }

    /// <summary>
    /// Because of the cast, the target must be a string or null; any other object throws
    /// InvalidCastException.
    /// </summary>
    internal unsafe static string GetGCHandleTarget(NativeHandle* __unnamed000)
    {
        IntPtr pointer = new IntPtr(*(int*)__unnamed000);
        GCHandle gCHandle = (GCHandle)pointer;
        return (string)gCHandle.Target;
    }

    /// <summary>
    /// Reads the message with GetNativeStringChars from the string 12 bytes into the logic_error.
    /// </summary>
    internal unsafe static sbyte* GetLogicErrorMessage(std.logic_error* _this)
    {
        sbyte* result = GetNativeStringChars((NativeString*)((byte*)_this + 12));
        return result;
    }

    /// <summary>
    /// Rebuilds the GCHandle from StoredHandle and returns it boxed. It returns null when
    /// StoredHandle is null, so callers must check before unboxing.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static ValueType GetStoredGCHandle()
    {
        void* ptr = StoredHandle;
        if (ptr != null)
        {
            IntPtr pointer = new IntPtr(ptr);
            return GCHandle.FromIntPtr(pointer);
        }
        return null;
    }

    /// <summary>
    /// True when GetStoredValue() returns non-null; StoredHandle is not consulted here.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasStoredValue()
    {
        int result = ((GetStoredValue() != null) ? 1 : 0);
        return (byte)result != 0;
    }

    /// <summary>
    /// Without a stored value, StoredHandle is cleared, a new object goes to SetStoredValue and the
    /// count restarts at 0. Every call, including that first one, then raises InitCount, so n calls
    /// with no release leave the count at n.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void EnsureStoredValue()
    {
        if (!HasStoredValue())
        {
            object obj = new object();
            StoredHandle = null;
            SetStoredValue(obj);
            InitCount = 0;
        }
        InitCount++;
    }

    /// <summary>
    /// Succeeds only if the value exists after EnsureStoredValue. The count is raised even when
    /// this returns false.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryInitStoredValue()
    {
        EnsureStoredValue();
        return HasStoredValue();
    }

    /// <summary>
    /// Pairs with EnsureStoredValue: each call lowers InitCount, and the call that reaches 0
    /// invokes DestroyStoredValue(). Example: two ensures followed by two releases call
    /// DestroyStoredValue() once, on the second release.
    /// </summary>
    [DebuggerStepThrough]
    internal static void ReleaseStoredValue()
    {
        InitCount--;
        if (InitCount == 0)
        {
            DestroyStoredValue();
        }
    }

    /// <summary>
    /// When TryInitStoredValue succeeds, this sets up an empty exit list: 128 bytes of unmanaged
    /// memory give 32 four-byte slots, __exit_list_size records 32, and __onexitbegin_m and
    /// __onexitend_m hold the same encoded start pointer, meaning no entries yet. It returns 1 on
    /// success. It returns 0 when the stored value couldn't be set up, in which case nothing is
    /// allocated.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static int _initatexit_m()
    {
        int result = 0;
        if (TryInitStoredValue())
        {
            IntPtr pointer = Marshal.AllocHGlobal(128);
            // The pointer is kept only in encoded form, so any code that reads __onexitbegin_m or
            // __onexitend_m must decode it before use.
            __onexitbegin_m = (delegate*<void>*)_encode_pointer((void*)((IntPtr)pointer).ToPointer());
            __onexitend_m = __onexitbegin_m;
            __exit_list_size = 32u;
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Same set-up for the app-domain list held in __onexitbegin_app_domain, __onexitend_app_domain
    /// and __exit_list_size_app_domain. Unlike the version above, it returns 1 whether or not the
    /// stored value could be set up.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static int _initatexit_app_domain()
    {
        if (TryInitStoredValue())
        {
            IntPtr pointer = Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)_encode_pointer((void*)((IntPtr)pointer).ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }
        return 1;
    }

    /// <summary>
    /// The module of ThisModule is the one whose metadata tokens ResolveMethodPointer resolves.
    /// </summary>
    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        return typeof(ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// Treats the pointer value as a metadata token of this module, resolves it to a method handle
    /// and returns that method's native entry point. Only a valid method token from this module
    /// works; ResolveMethodHandle throws for anything else.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
    {
        ModuleHandle moduleHandle = GetThisModuleHandle();
        RuntimeMethodHandle handle = moduleHandle.ResolveMethodHandle((int)methodToken);
        IntPtr functionPointer = handle.GetFunctionPointer();
        return (delegate*<void*>)((IntPtr)functionPointer).ToPointer();
    }

    /// <summary>
    /// Placement form: it allocates nothing and returns _Where unchanged, so construction happens
    /// in memory the caller already owns.
    /// </summary>
    internal unsafe static void* @new(uint __unnamed000, void* _Where)
    {
        void* result = _Where;
        return result;
    }

    /// <summary>
    /// Matching placement delete; there is nothing to release because nothing was allocated.
    /// </summary>
    internal unsafe static void delete(void* _Ptr, void* _Where)
    {
    }

    /// <summary>
    /// Stores the owning container's address in the first word of the aux object.
    /// </summary>
    internal unsafe static std._Aux_cont* AuxContInit(std._Aux_cont* _this, std._Container_base_aux* _Pcont)
    {
        *(int*)_this = (int)_Pcont;
        return _this;
    }

    /// <summary>
    /// Reads that stored container address back.
    /// </summary>
    internal unsafe static std._Container_base_aux* AuxContGetContainer(std._Aux_cont* _this)
    {
        std._Container_base_aux* result = (std._Container_base_aux*)(*(int*)_this);
        return result;
    }

    /// <summary>
    /// Container bases keep no checked state here: init just returns the pointer and destroy does
    /// nothing.
    /// </summary>
    internal unsafe static std._Container_base_aux* ContainerBaseInit(std._Container_base_aux* _this)
    {
        return _this;
    }

    internal unsafe static void ContainerBaseDestroy(std._Container_base_aux* _this)
    {
    }

    /// <summary>
    /// A zero first word marks an iterator that belongs to no container, which is exactly what
    /// IteratorHasContainer tests.
    /// </summary>
    internal unsafe static std._Iterator_base_aux* IteratorBaseInit(std._Iterator_base_aux* _this)
    {
        *(int*)_this = 0;
        return _this;
    }

    /// <summary>
    /// Copies the container's first word rather than the container's address. Every iterator made
    /// from one container therefore holds the same word, and IteratorSameContainer compares these
    /// words.
    /// </summary>
    internal unsafe static void IteratorBaseAdopt(std._Iterator_base_aux* _this, std._Container_base_aux* _Pcont)
    {
        *(int*)_this = *(int*)_Pcont;
    }

    /// <summary>
    /// Equal first words mean both iterators came from the same container. The comparison and
    /// difference helpers below require this before they do any pointer arithmetic.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IteratorSameContainer(std._Iterator_base_aux* _this, std._Iterator_base_aux* _Other)
    {
        int result;
        if ((uint)(*(int*)_this) != (uint)(*(int*)_Other))
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        bool result2 = (byte)result != 0;
        return result2;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IteratorHasContainer(std._Iterator_base_aux* _this)
    {
        int result;
        if ((uint)(*(int*)_this) != 0u)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        bool result2 = (byte)result != 0;
        return result2;
    }

    /// <summary>
    /// The single-precision helpers route through the double-precision CRT functions and cast the
    /// result back to float.
    /// </summary>
    internal static float fabsf(float _X)
    {
        float result = (float)fabs((double)_X);
        return result;
    }

    /// <summary>
    /// Example: FloatExp(100) is about 2.7e43 in double, which is beyond float range, so the cast
    /// yields positive infinity. CreateWlFilterGauss only passes arguments of 0 or below, which
    /// keeps its results between 0 and 1.
    /// </summary>
    internal static float FloatExp(float _X)
    {
        float result = (float)exp(_X);
        return result;
    }

    internal static float FloatSqrt(float _X)
    {
        float result = (float)sqrt(_X);
        return result;
    }

    internal static float FloatAbsValue(float _X)
    {
        float result = fabsf(_X);
        return result;
    }

    /// <summary>
    /// Fills in the defaults in place, setting byte 0 to 1, the float at byte 4 to 0.1 and the
    /// float at byte 8 to 4. It returns the same pointer so calls can be chained.
    /// </summary>
    internal unsafe static ScintillationSettings* SetDefaultScintillationSettings(ScintillationSettings* _this)
    {
        *(sbyte*)_this = 1;
        (*(float*)((byte*)_this + 4)) = 0.1f;
        (*(float*)((byte*)_this + 8)) = 4f;
        return _this;
    }

    /// <summary>
    /// RangeInt32 holds two ints, from at byte 0 and to at byte 4; this parameterless form sets
    /// both to 0.
    /// </summary>
    internal unsafe static RangeInt32* InitRange(RangeInt32* _this)
    {
        *(int*)_this = 0;
        (*(int*)((byte*)_this + 4)) = 0;
        return _this;
    }

    internal unsafe static RangeInt32* InitRange(RangeInt32* _this, int from, int to)
    {
        *(int*)_this = from;
        (*(int*)((byte*)_this + 4)) = to;
        return _this;
    }

    /// <summary>
    /// Point is 8 bytes, an int index at byte 0 and a float value at byte 4, which matches the
    /// 8-byte stride used by the point vector helpers.
    /// </summary>
    internal unsafe static Point* InitPoint(Point* _this, int index, float value)
    {
        *(int*)_this = index;
        (*(float*)((byte*)_this + 4)) = value;
        return _this;
    }

    /// <summary>
    /// One pass over length floats keeps a running minimum and maximum. The starting values are
    /// float.MaxValue and its negation, so with length 0 those two values are written out
    /// unchanged. Example: {3, -1, 7} gives a minimum of -1 and a maximum of 7.
    /// </summary>
    internal unsafe static void ComputeMinMax(float* pArray, int length, float* minValue, float* maxValue)
    {
        float* val = pArray;
        float* ptr = (float*)((byte*)pArray + length * 4);
        float min = float.MaxValue;
        float max = -float.MaxValue;
        for (; val < ptr; val = (float*)((byte*)val + 4))
        {
            if (min > *val)
            {
                min = *val;
            }
            if (max < *val)
            {
                max = *val;
            }
        }
        (*(float*)minValue) = min;
        (*(float*)maxValue) = max;
    }

    /// <summary>
    /// Same scan for the minimum only; empty input returns float.MaxValue. A NaN element never wins
    /// the comparison, so it is passed over.
    /// </summary>
    internal unsafe static float ComputeMin(float* pArray, int length)
    {
        float* val = pArray;
        float* ptr = (float*)((byte*)pArray + length * 4);
        float min = float.MaxValue;
        for (; val < ptr; val = (float*)((byte*)val + 4))
        {
            if (min > *val)
            {
                min = *val;
            }
        }
        float result = min;
        return result;
    }

    /// <summary>
    /// Same scan for the maximum only; empty input returns -float.MaxValue.
    /// </summary>
    internal unsafe static float ComputeMax(float* pArray, int length)
    {
        float* val = pArray;
        float* ptr = (float*)((byte*)pArray + length * 4);
        float max = -float.MaxValue;
        for (; val < ptr; val = (float*)((byte*)val + 4))
        {
            if (max < *val)
            {
                max = *val;
            }
        }
        float result = max;
        return result;
    }

    /// <summary>
    /// Moves a peak's left edge inward, to the first point that reaches a given percentage of the
    /// rise from edge to center. A threshold of 0 or below keeps leftIndex, and 100 or above jumps
    /// to centerIndex. Otherwise the level is left + t * (center - left) / 100, and points from
    /// leftIndex up to, but not including, centerIndex are scanned. Example: a left value of 2, a
    /// center value of 10 and t of 50 give a level of 6, so the values {2, 4, 7, ...} return the
    /// index of the 7. If no point reaches the level, centerIndex is returned.
    /// </summary>
    internal unsafe static int CutLeftPeakPetal(float* pWlArray1d, int wlCount, int centerIndex, int leftIndex, float thresholdPercentage)
    {
        int result;
        if (thresholdPercentage <= 0.0)
        {
            result = leftIndex;
        }
        else if (thresholdPercentage >= 100.0)
        {
            result = centerIndex;
        }
        else
        {
            // The indices are not checked, so both must lie inside the array. If leftIndex is at
            // or past centerIndex, the loop never runs and centerIndex is returned.
            float centerValue = *(float*)((byte*)pWlArray1d + centerIndex * 4);
            float leftValue = *(float*)((byte*)pWlArray1d + leftIndex * 4);
            float level = (float)((double)leftValue + thresholdPercentage * ((double)centerValue - (double)leftValue) / 100.0);
            float* ptr = (float*)((byte*)pWlArray1d + centerIndex * 4);
            int index = leftIndex;
            float* ptr2 = (float*)((byte*)pWlArray1d + index * 4);
            while (ptr2 < ptr)
            {
                if ((double)(*ptr2) >= (double)level)
                {
                    return index;
                }
                ptr2 = (float*)((byte*)ptr2 + 4);
                index++;
            }
            result = centerIndex;
        }
        return result;
    }

    /// <summary>
    /// Mirror image of CutLeftPeakPetal: the scan starts at rightIndex and walks down toward
    /// centerIndex, returning the first index whose value reaches the level. Example: a center
    /// value of 10 at index 5, a right value of 2 at index 9 and t of 25 give a level of 4. Indices
    /// 9, 8, 7 and 6 are tested in turn, and 5 is returned if none of them reaches 4.
    /// </summary>
    internal unsafe static int CutRightPeakPetal(float* pWlArray1d, int wlCount, int centerIndex, int rightIndex, float thresholdPercentage)
    {
        int result;
        if (thresholdPercentage <= 0.0)
        {
            result = rightIndex;
        }
        else if (thresholdPercentage >= 100.0)
        {
            result = centerIndex;
        }
        else
        {
            float centerValue = *(float*)((byte*)pWlArray1d + centerIndex * 4);
            float rightValue = *(float*)((byte*)pWlArray1d + rightIndex * 4);
            float level = (float)((double)rightValue + thresholdPercentage * ((double)centerValue - (double)rightValue) / 100.0);
            float* ptr = (float*)((byte*)pWlArray1d + centerIndex * 4);
            int index = rightIndex;
            float* ptr2 = (float*)((byte*)pWlArray1d + index * 4);
            while (ptr2 > ptr)
            {
                if ((double)(*ptr2) >= (double)level)
                {
                    return index;
                }
                ptr2 = (float*)((byte*)ptr2 - 4);
                index--;
            }
            result = centerIndex;
        }
        return result;
    }

    /// <summary>
    /// Builds the range from the left peak's left edge to the right peak's right edge and writes it
    /// into the caller's RangeInt32. Edges already at the array bounds, index 0 or wlCount - 1, are
    /// kept as they are. The others go through the petal cutters with a threshold of 0, which
    /// return their edge index at the first test. So the range comes out as [leftPeakLeftIndex,
    /// rightPeakRightIndex] in every branch.
    /// </summary>
    internal unsafe static RangeInt32* CreateRangeForPeak(
        RangeInt32* __unnamed000,
        ScintillationSettings* pSettings,
        float* pWlVector,
        int wlCount,
        int leftPeakLeftIndex,
        int leftPeakCenterIndex,
        int rightPeakRightIndex,
        int rightPeakCenterIndex)
    {
        int rightPeakRightIndex2;
        if (rightPeakRightIndex == wlCount - 1)
        {
            rightPeakRightIndex2 = rightPeakRightIndex;
        }
        else
        {
            rightPeakRightIndex2 = CutRightPeakPetal(pWlVector, wlCount, rightPeakCenterIndex, rightPeakRightIndex, 0f);
        }
        int leftPeakLeftIndex2;
        if (leftPeakLeftIndex == 0)
        {
            leftPeakLeftIndex2 = leftPeakLeftIndex;
        }
        else
        {
            leftPeakLeftIndex2 = CutLeftPeakPetal(pWlVector, wlCount, leftPeakCenterIndex, leftPeakLeftIndex, 0f);
        }
        InitRange(__unnamed000, leftPeakLeftIndex2, rightPeakRightIndex2);
        RangeInt32* result = __unnamed000;
        return result;
    }

    /// <summary>
    /// The 2-D input is stored time-major, as timeCount rows of wlCount consecutive floats. Each
    /// output element is the sum of one row, which is the total over all wavelengths at one time.
    /// Example with wlCount 2 and rows {1, 2} and {3, 4}: the output is {3, 7}. The input must hold
    /// at least wlCount * timeCount floats.
    /// </summary>
    internal unsafe static void ComputeTimeVector(float* pOutTimeVector, float* pInput2d, int wlCount, int timeCount)
    {
        float* ptr = pOutTimeVector;
        float* ptr2 = pInput2d;
        int num = timeCount;
        while (true)
        {
            // Pre-decrement counting: the body runs exactly timeCount times, and not at all for a
            // count of 0 or less. The loops below use the same idiom.
            int num2 = (--num);
            if (num2 < 0)
            {
                break;
            }
            (*ptr) = 0f;
            int num3 = wlCount;
            while (true)
            {
                int num4 = (--num3);
                if (num4 < 0)
                {
                    break;
                }
                (*ptr) += (*ptr2);
                ptr2 = (float*)((byte*)ptr2 + 4);
            }
            ptr = (float*)((byte*)ptr + 4);
        }
    }

    /// <summary>
    /// Column sums: for each wavelength index the pointer starts at that column and steps wlCount
    /// floats per time row. With the same rows {1, 2} and {3, 4}, the output is {4, 6}.
    /// </summary>
    internal unsafe static void ComputeWlVector(float* pOutWlVector, float* pInput2d, int wlCount, int timeCount)
    {
        int num = 0;
        float* ptr = pOutWlVector;
        while (num < wlCount)
        {
            (*ptr) = 0f;
            float* ptr2 = (float*)((byte*)pInput2d + num * 4);
            int num2 = timeCount;
            while (true)
            {
                int num3 = (--num2);
                if (num3 < 0)
                {
                    break;
                }
                (*ptr) += (*ptr2);
                ptr2 = (float*)((byte*)ptr2 + wlCount * 4);
            }
            ptr = (float*)((byte*)ptr + 4);
            num++;
        }
    }

    /// <summary>
    /// Scales each integer linearly by 300 / 1073741823, computing in double and storing as float.
    /// Example: 1073741823 becomes 300, and 536870912 becomes about 150; negative inputs give
    /// negative outputs.
    /// </summary>
    internal unsafe static void IntToFloatArray(float* pOutArray, int* pInArray, int length)
    {
        float* ptr = pOutArray;
        int* ptr2 = pInArray;
        int num = length;
        while (true)
        {
            int num2 = (--num);
            if (num2 < 0)
            {
                break;
            }
            (*ptr) = (float)(300.0 * (float)(*ptr2) / 1.073741823E+09);
            ptr = (float*)((byte*)ptr + 4);
            ptr2 = (int*)((byte*)ptr2 + 4);
        }
    }

    /// <summary>
    /// Writes the outer product of the two profiles in the same time-major layout, so that result[t
    /// * wlCount + w] = wl[w] * time[t]. Example: wl {4, 6} and time {3, 7} give {12, 18, 28, 42}.
    /// The result must not overlap either vector, because it is written while they are still being
    /// read.
    /// </summary>
    internal unsafe static void VectorMul(float* pResult2d, float* pWlVector, float* pTimeVector, int wlCount, int timeCount)
    {
        float* ptr = pResult2d;
        float* ptr2 = pTimeVector;
        int num = timeCount;
        while (true)
        {
            int num2 = (--num);
            if (num2 < 0)
            {
                break;
            }
            // The wavelength pointer restarts at the first element for each time row.
            float* ptr3 = pWlVector;
            int num3 = wlCount;
            while (true)
            {
                int num4 = (--num3);
                if (num4 < 0)
                {
                    break;
                }
                (*ptr) = (float)((double)(*ptr3) * (double)(*ptr2));
                ptr = (float*)((byte*)ptr + 4);
                ptr3 = (float*)((byte*)ptr3 + 4);
            }
            ptr2 = (float*)((byte*)ptr2 + 4);
        }
    }

    /// <summary>
    /// Computes the least-squares scale k that best fits k * sample to standard, as sum(sample *
    /// standard) / sum(sample * sample). If the sum of squares is within single-precision epsilon
    /// of 0, as with an all-zero sample, it returns 0 instead of dividing. Example: sample {1, 2}
    /// and standard {2, 4} give 10 / 5 = 2.
    /// </summary>
    internal unsafe static float EstimateAmplitudeFactor(float* pSampleArray, float* pStandardArray, int length)
    {
        float* ptr = pSampleArray;
        float* ptr2 = pStandardArray;
        float sumProducts = 0f;
        float sumSquares = 0f;
        int num3 = length;
        while (true)
        {
            int num4 = (--num3);
            if (num4 < 0)
            {
                break;
            }
            sumProducts += (float)((double)(*ptr) * (double)(*ptr2));
            sumSquares += (float)((double)(*ptr) * (double)(*ptr));
            ptr = (float*)((byte*)ptr + 4);
            ptr2 = (float*)((byte*)ptr2 + 4);
        }
        float result = (!(fabsf(sumSquares) < 1.1920929E-07f)) ? (1f * sumProducts / sumSquares) : 0f;
        return result;
    }

    /// <summary>
    /// Computes out[i] = in1[i] - in2[i]. out may be the same buffer as either input, because each
    /// element is read before it is written.
    /// </summary>
    internal unsafe static void SubArrays(float* pOutArray, float* pInArray1, float* pInArray2, int length)
    {
        float* ptr = pOutArray;
        float* ptr2 = pInArray1;
        float* ptr3 = pInArray2;
        int num = length;
        while (true)
        {
            int num2 = (--num);
            if (num2 < 0)
            {
                break;
            }
            (*ptr) = (float)((double)(*ptr2) - (double)(*ptr3));
            ptr = (float*)((byte*)ptr + 4);
            ptr2 = (float*)((byte*)ptr2 + 4);
            ptr3 = (float*)((byte*)ptr3 + 4);
        }
    }

    /// <summary>
    /// Scales the array in place by the factor, element by element.
    /// </summary>
    internal unsafe static void MulToFactor(float* pInOutArray, int length, float factor)
    {
        float* ptr = pInOutArray;
        int num = length;
        while (true)
        {
            int num2 = (--num);
            if (num2 < 0)
            {
                break;
            }
            (*ptr) = (float)((double)(*ptr) * (double)factor);
            ptr = (float*)((byte*)ptr + 4);
        }
    }

    /// <summary>
    /// Root-mean-square deviation from the given center, dividing by length rather than length - 1.
    /// Example: {1, 3} around 2 gives sqrt((1 + 1) / 2) = 1. A length of 0 gives the square root of
    /// 0/0, which is NaN.
    /// </summary>
    internal unsafe static float ComputeStandardDeviation(float* pInArray, int length, float median)
    {
        float* ptr = pInArray;
        float sum = 0f;
        int num2 = length;
        while (true)
        {
            int num3 = (--num2);
            if (num3 < 0)
            {
                break;
            }
            float deviation = ((((*ptr)) - median));
            deviation = ((deviation) * (deviation));
            sum += deviation;
            ptr = (float*)((byte*)ptr + 4);
        }
        float result = FloatSqrt((float)((double)sum / (double)(float)length));
        return result;
    }

    /// <summary>
    /// Returns the arithmetic mean, sum divided by length, rather than the middle value: {1, 2, 9}
    /// gives 4. A length of 0 divides 0 by 0 and returns NaN.
    /// </summary>
    internal unsafe static float ComputeMedian(float* pInArray, int length)
    {
        float* ptr = pInArray;
        float sum = 0f;
        int num2 = length;
        while (true)
        {
            int num3 = (--num2);
            if (num3 < 0)
            {
                break;
            }
            sum += (*ptr);
            ptr = (float*)((byte*)ptr + 4);
        }
        float result = (float)((double)sum / (double)(float)length);
        return result;
    }

    /// <summary>
    /// Fills a Gaussian weight profile centered on linePos with width ro, each weight being exp(-(i
    /// - linePos)^2 / (2 * ro^2)), then divides by the total so the weights sum to 1. Example:
    /// wlCount 3, linePos 1 and ro 1 give raw weights {0.607, 1, 0.607} with a total of 2.213,
    /// normalized to {0.274, 0.452, 0.274}. linePos may lie outside 0..wlCount-1, and the tails are
    /// still filled.
    /// </summary>
    internal unsafe static void CreateWlFilterGauss(float* pResult1d, int wlCount, int linePos, float ro)
    {
        float* ptr = pResult1d;
        float total = 0f;
        for (int i = 0; i < wlCount; i++)
        {
            int offset = i - linePos;
            float weight = FloatExp((float)(-1.0 * (float)offset * (float)offset / (2.0 * ro * ro)));
            total += weight;
            (*ptr) = weight;
            ptr = (float*)((byte*)ptr + 4);
        }
        // Normalization is skipped when the total is within float epsilon of 0, for example when
        // linePos is far outside the array. The raw, near-zero weights are then left as they are.
        if (!(FloatAbsValue(total) <= 1.1920929E-07f))
        {
            ptr = pResult1d;
            int num4 = 0;
            while (num4 < wlCount)
            {
                (*ptr) = (float)((double)(*ptr) / (double)total);
                ptr = (float*)((byte*)ptr + 4);
                num4++;
            }
        }
    }

    /// <summary>
    /// Models the background as a separable surface: the input's time and wavelength profiles are
    /// multiplied as an outer product, and the product is scaled by its least-squares factor
    /// against the input. Example: input rows {1, 2} and {3, 4} give time {3, 7} and wl {4, 6}, a
    /// product of {12, 18, 28, 42}, and a factor of 300 / 3016, about 0.0995. The background is
    /// then about {1.19, 1.79, 2.79, 4.18}. length2d should equal wlCount * timeCount.
    /// </summary>
    internal unsafe static void ComputeBackground(
        float* pOutArray2d,
        float* pOutWlArray1d,
        float* pOutTimeArray1d,
        float* pInArray2d,
        int wlCount,
        int timeCount,
        int length2d)
    {
        // Both profiles must exist before VectorMul reads them. The factor is estimated from the
        // finished product, which is why MulToFactor comes last.
        ComputeTimeVector(pOutTimeArray1d, pInArray2d, wlCount, timeCount);
        ComputeWlVector(pOutWlArray1d, pInArray2d, wlCount, timeCount);
        VectorMul(pOutArray2d, pOutWlArray1d, pOutTimeArray1d, wlCount, timeCount);
        MulToFactor(pOutArray2d, length2d, EstimateAmplitudeFactor(pOutArray2d, pInArray2d, length2d));
    }

    /// <summary>
    /// Recombines a useful-signal grid with a background grid while clipping outliers. The cut-off
    /// is mean + 3 * standard deviation of the useful grid, with ComputeMedian's mean as the
    /// center. Useful values below the cut-off are added to the background unchanged, and values at
    /// or above it are replaced by the mean. Example: a mean of 1 and a deviation of 0.5 give a
    /// cut-off of 2.5, so a useful value of 4 contributes 1 and a value of 2 contributes 2.
    /// </summary>
    internal unsafe static void SuppressPeaks(float* pOutArray2d, float* pUsefulArray2d, float* pBgArray2d, int length2d)
    {
        float* ptr = pOutArray2d;
        float* ptr2 = pUsefulArray2d;
        float* ptr3 = pBgArray2d;
        float mean = ComputeMedian(pUsefulArray2d, length2d);
        float deviation = ComputeStandardDeviation(pUsefulArray2d, length2d, mean);
        float cutoff = (float)((double)mean + 3.0 * (double)deviation);
        int num4 = length2d;
        while (true)
        {
            int num5 = (--num4);
            if (num5 < 0)
            {
                break;
            }
            // The output may be the background buffer itself, because both inputs at an index are
            // read before that index is written.
            float value = (((*ptr2) < (double)cutoff) ? ((float)((double)(*ptr3) + (double)(*ptr2))) : ((float)((double)(*ptr3) + (double)mean)));
            (*ptr) = value;
            ptr = (float*)((byte*)ptr + 4);
            ptr2 = (float*)((byte*)ptr2 + 4);
            ptr3 = (float*)((byte*)ptr3 + 4);
        }
    }

    /// <summary>
    /// Adds one wavelength column, linePos, across all time rows into an accumulator of timeCount
    /// floats. linePos must be within 0..wlCount-1, because it is not checked.
    /// </summary>
    internal unsafe static void AddLine(float* pInputOutput1d, float* pInput2d, int wlCount, int timeCount, int linePos)
    {
        float* ptr = pInputOutput1d;
        float* ptr2 = (float*)((byte*)pInput2d + linePos * 4);
        int num = timeCount;
        while (true)
        {
            int num2 = (--num);
            if (num2 < 0)
            {
                break;
            }
            (*ptr) += (*ptr2);
            ptr = (float*)((byte*)ptr + 4);
            ptr2 = (float*)((byte*)ptr2 + wlCount * 4);
        }
    }

    /// <summary>
    /// Three-line box average around linePos: the output is zeroed, the line itself and each
    /// neighbour that exists are added, and every element is divided by 3. At linePos 0 or wlCount
    /// - 1 only two lines are added but the divisor stays 3. Example: at linePos 0, with columns
    /// holding 3 and 6 at some time, the output is (3 + 6) / 3 = 3.
    /// </summary>
    internal unsafe static void WlFilteringRect(float* pOutput1d, float* pInput2d, int wlCount, int timeCount, int linePos)
    {
        // The byte count is timeCount * 4, one float per time row. Zeroing is required because
        // AddLine accumulates with +=.
        memset(pOutput1d, 0, (uint)(timeCount * 4));
        AddLine(pOutput1d, pInput2d, wlCount, timeCount, linePos);
        if (linePos > 0)
        {
            AddLine(pOutput1d, pInput2d, wlCount, timeCount, linePos - 1);
        }
        if (linePos < wlCount - 1)
        {
            AddLine(pOutput1d, pInput2d, wlCount, timeCount, linePos + 1);
        }
        float* ptr = pOutput1d;
        int num = timeCount;
        while (true)
        {
            int num2 = (--num);
            if (num2 < 0)
            {
                break;
            }
            (*ptr) = (float)((double)(*ptr) / 3.0);
            ptr = (float*)((byte*)ptr + 4);
        }
    }

    /// <summary>
    /// Marks points that rise above the floor. The level is the minimum of pIn plus the threshold,
    /// and wherever pIn exceeds it the matching pInOut element is overwritten with -1; all other
    /// elements of pInOut are left untouched. Example: pIn {1, 2, 5} with a threshold of 2 gives a
    /// level of 3, so only the third element of pInOut becomes -1.
    /// </summary>
    internal unsafe static void FilterBackgroundPoints(float* pInOut, float* pIn, int length, float thresold)
    {
        float min = ComputeMin(pIn, length);
        float level = (float)((double)min + (double)thresold);
        float* ptr = pInOut;
        float* val = pIn;
        float* ptr2 = (float*)((byte*)pIn + length * 4);
        while (val < ptr2)
        {
            if ((*val) > (double)level)
            {
                (*ptr) = -1f;
            }
            ptr = (float*)((byte*)ptr + 4);
            val = (float*)((byte*)val + 4);
        }
    }

    /// <summary>
    /// For each time row, finds the smallest value over all wavelengths and subtracts it from that
    /// row, so every row's minimum becomes 0. Example: the row {5, 3, 7} becomes {2, 0, 4}.
    /// </summary>
    internal unsafe static void RemoveBackgroundViaMinimum(float* pOutArray2d, float* pInArray2d, int wlCount, int timeCount)
    {
        float* val = pInArray2d;
        float* ptr = pOutArray2d;
        int num = timeCount;
        while (true)
        {
            int num2 = (--num);
            if (num2 < 0)
            {
                break;
            }
            float rowMin = float.MaxValue;
            int num4 = wlCount;
            while (true)
            {
                int num5 = (--num4);
                if (num5 < 0)
                {
                    break;
                }
                rowMin = (rowMin < *val) ? rowMin : (*val);
                val = (float*)((byte*)val + 4);
            }
            // Rewinds the input pointer to the start of the row for the second pass; after that
            // pass it ends on the next row.
            val = (float*)((byte*)val - wlCount * 4);
            num4 = wlCount;
            while (true)
            {
                int num5 = (--num4);
                if (num5 < 0)
                {
                    break;
                }
                (*ptr) = (float)((double)(*val) - (double)rowMin);
                val = (float*)((byte*)val + 4);
                ptr = (float*)((byte*)ptr + 4);
            }
        }
    }

    /// <summary>
    /// Begin iterators wrap the first element pointer at byte 12, and end iterators wrap the
    /// pointer at byte 16, one past the last constructed element.
    /// </summary>
    internal unsafe static std.bb* GetPointBegin(std.ba* _this, std.bb* __unnamed000)
    {
        ConstructPointIterator(__unnamed000, (Point*)(*(int*)((byte*)_this + 12)), (std._Container_base_aux*)_this);
        std.bb* result = __unnamed000;
        return result;
    }

    internal unsafe static std.bb* GetPointEnd(std.ba* _this, std.bb* __unnamed000)
    {
        ConstructPointIterator(__unnamed000, (Point*)(*(int*)((byte*)_this + 16)), (std._Container_base_aux*)_this);
        std.bb* result = __unnamed000;
        return result;
    }

    /// <summary>
    /// The bounds check uses GetVectorCapacity, which counts the constructed elements between bytes
    /// 12 and 16. An index at or past that count calls _invalid_parameter_noinfo before the address
    /// is computed, and the element address is first + 8 * index.
    /// </summary>
    internal unsafe static Point* GetVectorItemPointer(std.ba* _this, uint _Pos)
    {
        if (_Pos >= GetVectorCapacity(_this))
        {
            _invalid_parameter_noinfo();
        }
        Point* result = (Point*)((*(int*)((byte*)_this + 12)) + (int)(_Pos * 8u));
        return result;
    }

    internal unsafe static std.aw* GetPeakBegin(std.ay* _this, std.aw* pDest)
    {
        InitPeakIterator(pDest, (PeakCandidate*)(*(int*)((byte*)_this + 12)), (std._Container_base_aux*)_this);
        std.aw* result = pDest;
        return result;
    }

    internal unsafe static std.aw* GetPeakEnd(std.ay* _this, std.aw* pDest)
    {
        InitPeakIterator(pDest, (PeakCandidate*)(*(int*)((byte*)_this + 16)), (std._Container_base_aux*)_this);
        std.aw* result = pDest;
        return result;
    }

    /// <summary>
    /// PeakCandidate elements are 24 bytes, so the count is the byte span between offsets 12 and 16
    /// divided by 24. Example: a 72-byte span holds 3.
    /// </summary>
    internal unsafe static uint GetPeakCandidateSize(std.ay* _this)
    {
        uint result = (uint)(((*(int*)((byte*)_this + 16)) - (*(int*)((byte*)_this + 12))) / 24);
        return result;
    }

    /// <summary>
    /// The two overloads return the two iterator types over the same starting pointer.
    /// </summary>
    internal unsafe static std.bc* GetRangeBegin(std.az* _this, std.bc* pDest)
    {
        ConstructRangeIterator(pDest, (RangeInt32*)(*(int*)((byte*)_this + 12)), (std._Container_base_aux*)_this);
        std.bc* result = pDest;
        return result;
    }

    internal unsafe static std.ax* GetRangeBegin(std.az* _this, std.ax* pDest)
    {
        InitRangeIterator(pDest, (RangeInt32*)(*(int*)((byte*)_this + 12)), (std._Container_base_aux*)_this);
        std.ax* result = pDest;
        return result;
    }

    internal unsafe static std.bc* GetRangeEnd(std.az* _this, std.bc* pDest)
    {
        ConstructRangeIterator(pDest, (RangeInt32*)(*(int*)((byte*)_this + 16)), (std._Container_base_aux*)_this);
        std.bc* result = pDest;
        return result;
    }

    internal unsafe static std.ax* GetRangeEnd(std.az* _this, std.ax* pDest)
    {
        InitRangeIterator(pDest, (RangeInt32*)(*(int*)((byte*)_this + 16)), (std._Container_base_aux*)_this);
        std.ax* result = pDest;
        return result;
    }

    internal unsafe static std.be* GetFloatBegin(std.bd* _this, std.be* pDest)
    {
        ConstructFloatIterator(pDest, (float*)(*(int*)((byte*)_this + 12)), (std._Container_base_aux*)_this);
        std.be* result = pDest;
        return result;
    }

    /// <summary>
    /// Takes the float span between offsets 12 and 16 and shifts it right by 2 to count 4-byte
    /// elements.
    /// </summary>
    internal unsafe static uint GetFloatSize(std.bd* _this)
    {
        uint result = (uint)((*(int*)((byte*)_this + 16)) - (*(int*)((byte*)_this + 12)) >> 2);
        return result;
    }

    /// <summary>
    /// Checked like the point version: a position at or past GetFloatSize calls
    /// _invalid_parameter_noinfo.
    /// </summary>
    internal unsafe static float* GetFloatItemPointer(std.bd* _this, uint _Pos)
    {
        if (_Pos >= GetFloatSize(_this))
        {
            _invalid_parameter_noinfo();
        }
        float* result = (float*)((*(int*)((byte*)_this + 12)) + (int)(_Pos * 4u));
        return result;
    }

    internal unsafe static void DestroyBlockG(std.bg* _this)
    {
        lf((std.bn*)_this);
    }

    internal unsafe static void DestroyBlockI(std.bi* _this)
    {
        lo((std.bp*)_this);
    }

    internal unsafe static void DestroyBlockK(std.bk* _this)
    {
        lz((std.bq*)_this);
    }

    internal unsafe static void DestroyBlockM(std.bm* _this)
    {
        mf((std.br*)_this);
    }

    /// <summary>
    /// Counts 8-byte slots up to the reserved end at byte 20 rather than the constructed end at 16,
    /// and reports 0 when no buffer exists. Example: 5 points reserved with 2 constructed give 5
    /// here and 2 from GetVectorCapacity.
    /// </summary>
    internal unsafe static uint GetVectorSize(std.ba* _this)
    {
        int num;
        if ((*(int*)((byte*)_this + 12)) == 0)
        {
            num = 0;
        }
        else
        {
            num = (*(int*)((byte*)_this + 20)) - (*(int*)((byte*)_this + 12)) >> 3;
        }
        uint result = (uint)num;
        return result;
    }

    internal unsafe static uint GetVectorCapacity(std.ba* _this)
    {
        uint result = (uint)((*(int*)((byte*)_this + 16)) - (*(int*)((byte*)_this + 12)) >> 3);
        return result;
    }

    /// <summary>
    /// Resets all three pointers, then reserves room for _Capacity points with none constructed:
    /// first and last both point at the new buffer, and the storage end is first + 8 * _Capacity. A
    /// capacity of zero returns false and leaves an empty vector. A capacity above GetPointMaxSize
    /// goes to ReportPointVectorTooLong() instead of allocating; the method still returns true in
    /// that branch if that call returns.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ReserveVector(std.ba* _this, uint _Capacity)
    {
        (*(int*)((byte*)_this + 12)) = 0;
        (*(int*)((byte*)_this + 16)) = 0;
        (*(int*)((byte*)_this + 20)) = 0;
        bool result;
        if (_Capacity == 0)
        {
            result = false;
        }
        else
        {
            if (GetPointMaxSize(_this) < _Capacity)
            {
                ReportPointVectorTooLong();
            }
            else
            {
                (*(int*)((byte*)_this + 12)) = (int)AllocatePointBuffer((NativeBlockF*)((byte*)_this + 8), _Capacity);
                (*(int*)((byte*)_this + 16)) = (*(int*)((byte*)_this + 12));
                (*(int*)((byte*)_this + 20)) = (*(int*)((byte*)_this + 12)) + (int)_Capacity * 8;
            }
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Destroys the constructed points, frees the buffer and zeroes all three pointers. A second
    /// call finds byte 12 already zero and only rewrites the zeros.
    /// </summary>
    internal unsafe static void ReleaseVectorBuffer(std.ba* _this)
    {
        if ((*(int*)((byte*)_this + 12)) != 0)
        {
            DestroyPointRange(_this, (Point*)(*(int*)((byte*)_this + 12)), (Point*)(*(int*)((byte*)_this + 16)));
            FreePointBuffer((NativeBlockF*)((byte*)_this + 8), (Point*)(*(int*)((byte*)_this + 12)), (uint)((*(int*)((byte*)_this + 20)) - (*(int*)((byte*)_this + 12)) >> 3));
        }
        (*(int*)((byte*)_this + 12)) = 0;
        (*(int*)((byte*)_this + 16)) = 0;
        (*(int*)((byte*)_this + 20)) = 0;
    }

    /// <summary>
    /// Fills _Count points from _Ptr with copies of *_Val through UninitializedFillPoints, and
    /// returns the address just past the last one.
    /// </summary>
    internal unsafe static Point* FillVectorRange(std.ba* _this, Point* _Ptr, uint _Count, Point* _Val)
    {
        UninitializedFillPoints(_Ptr, _Count, _Val, (NativeBlockF*)((byte*)_this + 8));
        Point* result = (Point*)((byte*)_Ptr + (int)(_Count * 8u));
        return result;
    }

    /// <summary>
    /// Allocator objects hold no state, so the address and copy helpers only hand back their own
    /// pointer.
    /// </summary>
    internal unsafe static NativeBlockF* GetAllocatorAddress(NativeBlockF* _this)
    {
        return _this;
    }

    [SpecialName]
    internal unsafe static NativeBlockF* CopyNativeBlockF(NativeBlockF* _this, NativeBlockF* __unnamed000)
    {
        return _this;
    }

    /// <summary>
    /// Counts the reserved slots up to byte 20, in 24-byte elements, and returns 0 when no buffer
    /// exists.
    /// </summary>
    internal unsafe static uint GetPeakCandidateCount(std.ay* _this)
    {
        int num;
        if ((*(int*)((byte*)_this + 12)) == 0)
        {
            num = 0;
        }
        else
        {
            num = ((*(int*)((byte*)_this + 20)) - (*(int*)((byte*)_this + 12))) / 24;
        }
        uint result = (uint)num;
        return result;
    }

    internal unsafe static std.bo* GetPeakBegin(std.ay* _this, std.bo* pDest)
    {
        ConstructPeakIterator(pDest, (PeakCandidate*)(*(int*)((byte*)_this + 12)), (std._Container_base_aux*)_this);
        std.bo* result = pDest;
        return result;
    }

    internal unsafe static std.bo* GetPeakEnd(std.ay* _this, std.bo* pDest)
    {
        ConstructPeakIterator(pDest, (PeakCandidate*)(*(int*)((byte*)_this + 16)), (std._Container_base_aux*)_this);
        std.bo* result = pDest;
        return result;
    }

    /// <summary>
    /// Same reservation rules as ReserveVector, but with 24-byte elements and
    /// ReportPeakCandidateVectorTooLong() for an oversize request.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ReservePeakCandidates(std.ay* _this, uint _Capacity)
    {
        (*(int*)((byte*)_this + 12)) = 0;
        (*(int*)((byte*)_this + 16)) = 0;
        (*(int*)((byte*)_this + 20)) = 0;
        bool result;
        if (_Capacity == 0)
        {
            result = false;
        }
        else
        {
            if (GetPeakCandidateMaxSize(_this) < _Capacity)
            {
                ReportPeakCandidateVectorTooLong();
            }
            else
            {
                (*(int*)((byte*)_this + 12)) = (int)AllocatePeakCandidateBuffer((NativeBlockH*)((byte*)_this + 8), _Capacity);
                (*(int*)((byte*)_this + 16)) = (*(int*)((byte*)_this + 12));
                (*(int*)((byte*)_this + 20)) = (*(int*)((byte*)_this + 12)) + (int)_Capacity * 24;
            }
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Same release sequence as ReleaseVectorBuffer, applied to the peak candidate vector.
    /// </summary>
    internal unsafe static void ReleasePeakCandidates(std.ay* _this)
    {
        if ((*(int*)((byte*)_this + 12)) != 0)
        {
            DestroyPeakCandidateRange(_this, (PeakCandidate*)(*(int*)((byte*)_this + 12)), (PeakCandidate*)(*(int*)((byte*)_this + 16)));
            FreePeakCandidateBuffer((NativeBlockH*)((byte*)_this + 8), (PeakCandidate*)(*(int*)((byte*)_this + 12)), (uint)(((*(int*)((byte*)_this + 20)) - (*(int*)((byte*)_this + 12))) / 24));
        }
        (*(int*)((byte*)_this + 12)) = 0;
        (*(int*)((byte*)_this + 16)) = 0;
        (*(int*)((byte*)_this + 20)) = 0;
    }

    /// <summary>
    /// Returns _Ptr advanced by _Count elements of 24 bytes each.
    /// </summary>
    internal unsafe static PeakCandidate* FillPeakCandidateRange(std.ay* _this, PeakCandidate* _Ptr, uint _Count, PeakCandidate* _Val)
    {
        UninitializedFillPeakCandidates(_Ptr, _Count, _Val, (NativeBlockH*)((byte*)_this + 8));
        PeakCandidate* result = (PeakCandidate*)((byte*)_Ptr + (int)(_Count * 24u));
        return result;
    }

    internal unsafe static NativeBlockH* GetNativeBlockH(NativeBlockH* _this)
    {
        return _this;
    }

    [SpecialName]
    internal unsafe static NativeBlockH* CopyNativeBlockH(NativeBlockH* _this, NativeBlockH* __unnamed000)
    {
        return _this;
    }

    internal unsafe static std.bb* ConstructPointIterator(std.bb* _this, Point* _Ptr, std._Container_base_aux* _Pvector)
    {
        InitPointIterator((std.av*)_this, _Ptr, _Pvector);
        return _this;
    }

    /// <summary>
    /// Counts the reserved range slots up to byte 20; GetRangeSize below counts only the
    /// constructed ones, up to byte 16.
    /// </summary>
    internal unsafe static uint GetRangeCount(std.az* _this)
    {
        int num;
        if ((*(int*)((byte*)_this + 12)) == 0)
        {
            num = 0;
        }
        else
        {
            num = (*(int*)((byte*)_this + 20)) - (*(int*)((byte*)_this + 12)) >> 3;
        }
        uint result = (uint)num;
        return result;
    }

    internal unsafe static uint GetRangeSize(std.az* _this)
    {
        uint result = (uint)((*(int*)((byte*)_this + 16)) - (*(int*)((byte*)_this + 12)) >> 3);
        return result;
    }

    /// <summary>
    /// Same rules as ReserveVector for 8-byte ranges; ReportRangeVectorTooLong() handles requests
    /// above GetRangeMaxSize.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ReserveRanges(std.az* _this, uint _Capacity)
    {
        (*(int*)((byte*)_this + 12)) = 0;
        (*(int*)((byte*)_this + 16)) = 0;
        (*(int*)((byte*)_this + 20)) = 0;
        bool result;
        if (_Capacity == 0)
        {
            result = false;
        }
        else
        {
            if (GetRangeMaxSize(_this) < _Capacity)
            {
                ReportRangeVectorTooLong();
            }
            else
            {
                (*(int*)((byte*)_this + 12)) = (int)AllocateRangeBuffer((NativeBlockJ*)((byte*)_this + 8), _Capacity);
                (*(int*)((byte*)_this + 16)) = (*(int*)((byte*)_this + 12));
                (*(int*)((byte*)_this + 20)) = (*(int*)((byte*)_this + 12)) + (int)_Capacity * 8;
            }
            result = true;
        }
        return result;
    }

    internal unsafe static void ReleaseRanges(std.az* _this)
    {
        if ((*(int*)((byte*)_this + 12)) != 0)
        {
            DestroyRangeItems(_this, (RangeInt32*)(*(int*)((byte*)_this + 12)), (RangeInt32*)(*(int*)((byte*)_this + 16)));
            FreeRangeBuffer((NativeBlockJ*)((byte*)_this + 8), (RangeInt32*)(*(int*)((byte*)_this + 12)), (uint)((*(int*)((byte*)_this + 20)) - (*(int*)((byte*)_this + 12)) >> 3));
        }
        (*(int*)((byte*)_this + 12)) = 0;
        (*(int*)((byte*)_this + 16)) = 0;
        (*(int*)((byte*)_this + 20)) = 0;
    }

    internal unsafe static RangeInt32* FillRangeVector(std.az* _this, RangeInt32* _Ptr, uint _Count, RangeInt32* _Val)
    {
        UninitializedFillRanges(_Ptr, _Count, _Val, (NativeBlockJ*)((byte*)_this + 8));
        RangeInt32* result = (RangeInt32*)((byte*)_Ptr + (int)(_Count * 8u));
        return result;
    }

    internal unsafe static NativeBlockJ* GetNativeBlockJ(NativeBlockJ* _this)
    {
        return _this;
    }

    [SpecialName]
    internal unsafe static NativeBlockJ* CopyNativeBlockJ(NativeBlockJ* _this, NativeBlockJ* __unnamed000)
    {
        return _this;
    }

    /// <summary>
    /// Builds a checked iterator. The base word is cleared first, and the pointer must lie within
    /// the container's span from first (byte 12) to last (byte 16), with last itself allowed. Then
    /// the container word is adopted and the element pointer is stored at byte 4. A null container
    /// or a pointer outside the span calls _invalid_parameter_noinfo.
    /// </summary>
    internal unsafe static std.aw* InitPeakIterator(std.aw* _this, PeakCandidate* _Ptr, std._Container_base_aux* _Pvector)
    {
        InitPeakIteratorBase((std.bs*)_this);
        if (_Pvector == null || (uint)(*(int*)((byte*)_Pvector + 12)) > (uint)_Ptr || (uint)_Ptr > (uint)(*(int*)((byte*)_Pvector + 16)))
        {
            _invalid_parameter_noinfo();
        }
        IteratorBaseAdopt((std._Iterator_base_aux*)_this, _Pvector);
        (*(int*)((byte*)_this + 4)) = (int)_Ptr;
        return _this;
    }

    /// <summary>
    /// Same release sequence as the other vectors, with the reserved count measured in 4-byte
    /// elements.
    /// </summary>
    internal unsafe static void ReleaseFloats(std.bd* _this)
    {
        if ((*(int*)((byte*)_this + 12)) != 0)
        {
            DestroyFloatRange(_this, (float*)(*(int*)((byte*)_this + 12)), (float*)(*(int*)((byte*)_this + 16)));
            FreeFloatBuffer((NativeBlockL*)((byte*)_this + 8), (float*)(*(int*)((byte*)_this + 12)), (uint)((*(int*)((byte*)_this + 20)) - (*(int*)((byte*)_this + 12)) >> 2));
        }
        (*(int*)((byte*)_this + 12)) = 0;
        (*(int*)((byte*)_this + 16)) = 0;
        (*(int*)((byte*)_this + 20)) = 0;
    }

    internal unsafe static NativeBlockL* GetNativeBlockL(NativeBlockL* _this)
    {
        return _this;
    }

    [SpecialName]
    internal unsafe static NativeBlockL* CopyNativeBlockL(NativeBlockL* _this, NativeBlockL* __unnamed000)
    {
        return _this;
    }

    internal unsafe static std.be* ConstructFloatIterator(std.be* _this, float* _Ptr, std._Container_base_aux* _Pvector)
    {
        InitFloatIterator((std.bx*)_this, _Ptr, _Pvector);
        return _this;
    }

    /// <summary>
    /// Same checks as InitPeakIterator, applied to range iterators.
    /// </summary>
    internal unsafe static std.ax* InitRangeIterator(std.ax* _this, RangeInt32* _Ptr, std._Container_base_aux* _Pvector)
    {
        InitRangeIteratorBase((std.bt*)_this);
        if (_Pvector == null || (uint)(*(int*)((byte*)_Pvector + 12)) > (uint)_Ptr || (uint)_Ptr > (uint)(*(int*)((byte*)_Pvector + 16)))
        {
            _invalid_parameter_noinfo();
        }
        IteratorBaseAdopt((std._Iterator_base_aux*)_this, _Pvector);
        (*(int*)((byte*)_this + 4)) = (int)_Ptr;
        return _this;
    }

    internal unsafe static std.bc* ConstructRangeIterator(std.bc* _this, RangeInt32* _Ptr, std._Container_base_aux* _Pvector)
    {
        InitRangeIterator((std.ax*)_this, _Ptr, _Pvector);
        return _this;
    }

    /// <summary>
    /// Each of the Base and Core layers only clears the iterator's container word through
    /// IteratorBaseInit.
    /// </summary>
    internal unsafe static std.bs* InitPeakIteratorBase(std.bs* _this)
    {
        InitPeakIteratorCore((std.bu*)_this);
        return _this;
    }

    internal unsafe static std.bt* InitRangeIteratorBase(std.bt* _this)
    {
        InitRangeIteratorCore((std.bv*)_this);
        return _this;
    }

    internal unsafe static std.bu* InitPeakIteratorCore(std.bu* _this)
    {
        IteratorBaseInit((std._Iterator_base_aux*)_this);
        return _this;
    }

    internal unsafe static std.bv* InitRangeIteratorCore(std.bv* _this)
    {
        IteratorBaseInit((std._Iterator_base_aux*)_this);
        return _this;
    }

    internal unsafe static uint GetPointMaxSize(std.ba* _this)
    {
        uint result = GetPointAllocMaxSize((NativeBlockF*)((byte*)_this + 8));
        return result;
    }

    internal unsafe static void DestroyPointRange(std.ba* _this, Point* _First, Point* _Last)
    {
        DestroyPoints(_First, _Last, (NativeBlockF*)((byte*)_this + 8));
    }

    /// <summary>
    /// The element count is ignored; delete releases the whole block the allocator returned.
    /// </summary>
    internal unsafe static void FreePointBuffer(NativeBlockF* _this, Point* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Forwards the element count to AllocatePoints with a null hint.
    /// </summary>
    internal unsafe static Point* AllocatePointBuffer(NativeBlockF* _this, uint _Count)
    {
        Point* result = AllocatePoints(_Count, null);
        return result;
    }

    internal unsafe static void FreeAuxContBuffer(std.bw* _this, std._Aux_cont* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    internal unsafe static uint GetPeakCandidateMaxSize(std.ay* _this)
    {
        uint result = GetPeakCandidateAllocMaxSize((NativeBlockH*)((byte*)_this + 8));
        return result;
    }

    internal unsafe static void DestroyPeakCandidateRange(std.ay* _this, PeakCandidate* _First, PeakCandidate* _Last)
    {
        DestroyPeakCandidates(_First, _Last, (NativeBlockH*)((byte*)_this + 8));
    }

    internal unsafe static void FreePeakCandidateBuffer(NativeBlockH* _this, PeakCandidate* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    internal unsafe static PeakCandidate* AllocatePeakCandidateBuffer(NativeBlockH* _this, uint _Count)
    {
        PeakCandidate* result = AllocatePeakCandidates(_Count, null);
        return result;
    }

    internal unsafe static std.av* InitPointIterator(std.av* _this, Point* _Ptr, std._Container_base_aux* _Pvector)
    {
        InitPointIteratorBase((std.bz*)_this);
        if (_Pvector == null || (uint)(*(int*)((byte*)_Pvector + 12)) > (uint)_Ptr || (uint)_Ptr > (uint)(*(int*)((byte*)_Pvector + 16)))
        {
            _invalid_parameter_noinfo();
        }
        IteratorBaseAdopt((std._Iterator_base_aux*)_this, _Pvector);
        (*(int*)((byte*)_this + 4)) = (int)_Ptr;
        return _this;
    }

    /// <summary>
    /// Distance in elements between two point iterators: the byte difference of their pointers
    /// shifted right by 3. The left iterator must have a container and both must share it, or
    /// _invalid_parameter_noinfo is called. Example: pointers 24 bytes apart give 3.
    /// </summary>
    internal unsafe static int ComparePointIterators(std.av* _this, std.av* _Right)
    {
        if (!IteratorHasContainer((std._Iterator_base_aux*)_this) || !IteratorSameContainer((std._Iterator_base_aux*)_this, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        int result = (*(int*)((byte*)_this + 4)) - (*(int*)((byte*)_Right + 4)) >> 3;
        return result;
    }

    internal unsafe static uint GetRangeMaxSize(std.az* _this)
    {
        uint result = GetRangeAllocMaxSize((NativeBlockJ*)((byte*)_this + 8));
        return result;
    }

    internal unsafe static void DestroyRangeItems(std.az* _this, RangeInt32* _First, RangeInt32* _Last)
    {
        DestroyRanges(_First, _Last, (NativeBlockJ*)((byte*)_this + 8));
    }

    internal unsafe static void FreeRangeBuffer(NativeBlockJ* _this, RangeInt32* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    internal unsafe static RangeInt32* AllocateRangeBuffer(NativeBlockJ* _this, uint _Count)
    {
        RangeInt32* result = AllocateRanges(_Count, null);
        return result;
    }

    /// <summary>
    /// Divides by 24 instead of shifting, so pointers 48 bytes apart give 2.
    /// </summary>
    internal unsafe static int ComparePeakIterators(std.aw* _this, std.aw* _Right)
    {
        if (!IteratorHasContainer((std._Iterator_base_aux*)_this) || !IteratorSameContainer((std._Iterator_base_aux*)_this, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        int result = ((*(int*)((byte*)_this + 4)) - (*(int*)((byte*)_Right + 4))) / 24;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ArePeakIteratorsDifferent(std.aw* _this, std.aw* _Right)
    {
        int result;
        if (!ArePeakIteratorsEqual(_this, _Right))
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        bool result2 = (byte)result != 0;
        return result2;
    }

    /// <summary>
    /// Float reservation: the storage end is first + 4 * _Capacity, and ReportFloatVectorTooLong()
    /// handles oversize requests.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ReserveFloats(std.bd* _this, uint _Capacity)
    {
        (*(int*)((byte*)_this + 12)) = 0;
        (*(int*)((byte*)_this + 16)) = 0;
        (*(int*)((byte*)_this + 20)) = 0;
        bool result;
        if (_Capacity == 0)
        {
            result = false;
        }
        else
        {
            if (GetFloatVectorMaxSize(_this) < _Capacity)
            {
                ReportFloatVectorTooLong();
            }
            else
            {
                (*(int*)((byte*)_this + 12)) = (int)AllocateFloatBuffer((NativeBlockL*)((byte*)_this + 8), _Capacity);
                (*(int*)((byte*)_this + 16)) = (*(int*)((byte*)_this + 12));
                (*(int*)((byte*)_this + 20)) = (*(int*)((byte*)_this + 12)) + (int)_Capacity * 4;
            }
            result = true;
        }
        return result;
    }

    internal unsafe static void DestroyFloatRange(std.bd* _this, float* _First, float* _Last)
    {
        DestroyFloats(_First, _Last, (NativeBlockL*)((byte*)_this + 8));
    }

    /// <summary>
    /// Fills _Count floats through UninitializedFillFloats and returns the address just past them.
    /// </summary>
    internal unsafe static float* FillFloatRange(std.bd* _this, float* _Ptr, uint _Count, float* _Val)
    {
        UninitializedFillFloats(_Ptr, _Count, _Val, (NativeBlockL*)((byte*)_this + 8));
        float* result = (float*)((byte*)_Ptr + (int)(_Count * 4u));
        return result;
    }

    internal unsafe static void FreeFloatBuffer(NativeBlockL* _this, float* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    internal unsafe static std.bx* InitFloatIterator(std.bx* _this, float* _Ptr, std._Container_base_aux* _Pvector)
    {
        InitFloatIteratorBase((std.ca*)_this);
        if (_Pvector == null || (uint)(*(int*)((byte*)_Pvector + 12)) > (uint)_Ptr || (uint)_Ptr > (uint)(*(int*)((byte*)_Pvector + 16)))
        {
            _invalid_parameter_noinfo();
        }
        IteratorBaseAdopt((std._Iterator_base_aux*)_this, _Pvector);
        (*(int*)((byte*)_this + 4)) = (int)_Ptr;
        return _this;
    }

    internal unsafe static int CompareRangeIterators(std.ax* _this, std.ax* _Right)
    {
        if (!IteratorHasContainer((std._Iterator_base_aux*)_this) || !IteratorSameContainer((std._Iterator_base_aux*)_this, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        int result = (*(int*)((byte*)_this + 4)) - (*(int*)((byte*)_Right + 4)) >> 3;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool AreRangeIteratorsDifferent(std.ax* _this, std.ax* _Right)
    {
        int result;
        if (!AreRangeIteratorsEqual(_this, _Right))
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        bool result2 = (byte)result != 0;
        return result2;
    }

    internal unsafe static std.bo* ConstructPeakIterator(std.bo* _this, PeakCandidate* _Ptr, std._Container_base_aux* _Pvector)
    {
        InitPeakIterator((std.aw*)_this, _Ptr, _Pvector);
        return _this;
    }

    internal unsafe static std.bz* InitPointIteratorBase(std.bz* _this)
    {
        InitPointIteratorCore((std.cb*)_this);
        return _this;
    }

    internal unsafe static std.ca* InitFloatIteratorBase(std.ca* _this)
    {
        InitFloatIteratorCore((std.cc*)_this);
        return _this;
    }

    internal unsafe static std.cb* InitPointIteratorCore(std.cb* _this)
    {
        IteratorBaseInit((std._Iterator_base_aux*)_this);
        return _this;
    }

    internal unsafe static std.cc* InitFloatIteratorCore(std.cc* _this)
    {
        IteratorBaseInit((std._Iterator_base_aux*)_this);
        return _this;
    }

    /// <summary>
    /// Returns the constant limit, forced to at least 1 by the comparison; ReserveVector checks
    /// requests against it.
    /// </summary>
    internal unsafe static uint GetPointAllocMaxSize(NativeBlockF* _this)
    {
        ulong num = 536870911uL;
        uint result = (uint)((((uint)num > 1u) ? ((uint)num) : 1u));
        return result;
    }

    internal unsafe static std._Aux_cont* AllocateAuxContBuffer(std.bw* _this, uint _Count)
    {
        std._Aux_cont* result = AllocateAuxConts(_Count, null);
        return result;
    }

    internal unsafe static uint GetPeakCandidateAllocMaxSize(NativeBlockH* _this)
    {
        ulong num = 178956970uL;
        uint result = (uint)((((uint)num > 1u) ? ((uint)num) : 1u));
        return result;
    }

    internal unsafe static std.bb* AdvancePointIterator(std.bb* _this, int _Off)
    {
        OffsetPointIterator((std.av*)_this, _Off);
        std.bb* result = _this;
        return result;
    }

    internal unsafe static uint GetRangeAllocMaxSize(NativeBlockJ* _this)
    {
        ulong num = 536870911uL;
        uint result = (uint)((((uint)num > 1u) ? ((uint)num) : 1u));
        return result;
    }

    /// <summary>
    /// Two iterators are equal when their element pointers match; container-less or mismatched
    /// iterators are rejected first.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ArePeakIteratorsEqual(std.aw* _this, std.aw* _Right)
    {
        if (!IteratorHasContainer((std._Iterator_base_aux*)_this) || !IteratorSameContainer((std._Iterator_base_aux*)_this, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        int result;
        if ((uint)(*(int*)((byte*)_this + 4)) != (uint)(*(int*)((byte*)_Right + 4)))
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        bool result2 = (byte)result != 0;
        return result2;
    }

    internal unsafe static uint GetFloatVectorMaxSize(std.bd* _this)
    {
        uint result = GetFloatMaxSize((NativeBlockL*)((byte*)_this + 8));
        return result;
    }

    internal unsafe static float* AllocateFloatBuffer(NativeBlockL* _this, uint _Count)
    {
        float* result = AllocateFloats(_Count, null);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool AreRangeIteratorsEqual(std.ax* _this, std.ax* _Right)
    {
        if (!IteratorHasContainer((std._Iterator_base_aux*)_this) || !IteratorSameContainer((std._Iterator_base_aux*)_this, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        int result;
        if ((uint)(*(int*)((byte*)_this + 4)) != (uint)(*(int*)((byte*)_Right + 4)))
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        bool result2 = (byte)result != 0;
        return result2;
    }

    internal unsafe static std.bc* AdvanceRangeIterator(std.bc* _this, int _Off)
    {
        OffsetRangeIterator((std.ax*)_this, _Off);
        std.bc* result = _this;
        return result;
    }

    internal unsafe static std.bo* AdvancePeakIterator(std.bo* _this, int _Off)
    {
        OffsetPeakIterator((std.aw*)_this, _Off);
        std.bo* result = _this;
        return result;
    }

    /// <summary>
    /// Moves the iterator by _Off points of 8 bytes each. Before moving it checks that the iterator
    /// has a container and that the new pointer stays within the [first, last] span read through
    /// GetIteratorContainer. Example: starting at first with 3 constructed points, _Off 3 lands on
    /// last and is allowed, while _Off 4 is rejected.
    /// </summary>
    internal unsafe static std.av* OffsetPointIterator(std.av* _this, int _Off)
    {
        if (!IteratorHasContainer((std._Iterator_base_aux*)_this))
        {
            _invalid_parameter_noinfo();
        }
        if ((uint)((*(int*)((byte*)_this + 4)) + _Off * 8) > (uint)(*(int*)((byte*)GetIteratorContainer((std._Iterator_base_aux*)_this) + 16)) || (uint)((*(int*)((byte*)_this + 4)) + _Off * 8) < (uint)(*(int*)((byte*)GetIteratorContainer((std._Iterator_base_aux*)_this) + 12)))
        {
            _invalid_parameter_noinfo();
        }
        (*(int*)((byte*)_this + 4)) += _Off * 8;
        std.av* result = _this;
        return result;
    }

    /// <summary>
    /// Same as OffsetPointIterator, but with a 24-byte stride.
    /// </summary>
    internal unsafe static std.aw* OffsetPeakIterator(std.aw* _this, int _Off)
    {
        if (!IteratorHasContainer((std._Iterator_base_aux*)_this))
        {
            _invalid_parameter_noinfo();
        }
        if ((uint)((*(int*)((byte*)_this + 4)) + _Off * 24) > (uint)(*(int*)((byte*)GetIteratorContainer((std._Iterator_base_aux*)_this) + 16)) || (uint)((*(int*)((byte*)_this + 4)) + _Off * 24) < (uint)(*(int*)((byte*)GetIteratorContainer((std._Iterator_base_aux*)_this) + 12)))
        {
            _invalid_parameter_noinfo();
        }
        (*(int*)((byte*)_this + 4)) += _Off * 24;
        std.aw* result = _this;
        return result;
    }

    internal unsafe static uint GetFloatMaxSize(NativeBlockL* _this)
    {
        ulong num = 1073741823uL;
        uint result = (uint)((((uint)num > 1u) ? ((uint)num) : 1u));
        return result;
    }

    /// <summary>
    /// Same as OffsetPointIterator, applied to the range vector with its 8-byte stride.
    /// </summary>
    internal unsafe static std.ax* OffsetRangeIterator(std.ax* _this, int _Off)
    {
        if (!IteratorHasContainer((std._Iterator_base_aux*)_this))
        {
            _invalid_parameter_noinfo();
        }
        if ((uint)((*(int*)((byte*)_this + 4)) + _Off * 8) > (uint)(*(int*)((byte*)GetIteratorContainer((std._Iterator_base_aux*)_this) + 16)) || (uint)((*(int*)((byte*)_this + 4)) + _Off * 8) < (uint)(*(int*)((byte*)GetIteratorContainer((std._Iterator_base_aux*)_this) + 12)))
        {
            _invalid_parameter_noinfo();
        }
        (*(int*)((byte*)_this + 4)) += _Off * 8;
        std.ax* result = _this;
        return result;
    }

    internal unsafe static Point* CopyPointRange(std.ba* _this, Point* _First, Point* _Last, Point* _Ptr)
    {
        Point* result = UninitializedCopyPoints(_First, _Last, _Ptr, (NativeBlockF*)((byte*)_this + 8));
        return result;
    }

    /// <summary>
    /// Converting between allocator types keeps no state, so the target is returned as it is.
    /// </summary>
    internal unsafe static std.bw* ConvertAllocatorFromF(std.bw* _this, NativeBlockF* __unnamed000)
    {
        return _this;
    }

    internal unsafe static PeakCandidate* CopyPeakCandidateRange(std.ay* _this, PeakCandidate* _First, PeakCandidate* _Last, PeakCandidate* _Ptr)
    {
        PeakCandidate* result = UninitializedCopyPeakCandidates(_First, _Last, _Ptr, (NativeBlockH*)((byte*)_this + 8));
        return result;
    }

    internal unsafe static std.bw* ConvertAllocatorFromH(std.bw* _this, NativeBlockH* __unnamed000)
    {
        return _this;
    }

    internal unsafe static RangeInt32* CopyRangeItems(std.az* _this, RangeInt32* _First, RangeInt32* _Last, RangeInt32* _Ptr)
    {
        RangeInt32* result = UninitializedCopyRanges(_First, _Last, _Ptr, (NativeBlockJ*)((byte*)_this + 8));
        return result;
    }

    internal unsafe static std.bw* ConvertAllocatorFromJ(std.bw* _this, NativeBlockJ* __unnamed000)
    {
        return _this;
    }

    internal unsafe static std.bw* ConvertAllocatorFromL(std.bw* _this, NativeBlockL* __unnamed000)
    {
        return _this;
    }

    /// <summary>
    /// The tag-returning helpers only choose overloads and carry no data.
    /// </summary>
    internal unsafe static std._Nonscalar_ptr_iterator_tag GetPointCopyTag(Point** __unnamed000, Point** __unnamed001)
    {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Dispatches to the tagged overload, which reads the raw element pointer out of the iterator
    /// slot.
    /// </summary>
    internal unsafe static PeakCandidate* UnwrapPeakIterator(PeakCandidate** _It)
    {
        std._Unchanged_checked_iterator_base_type_tag arg0 = default(std._Unchanged_checked_iterator_base_type_tag);
        PeakCandidate* result = UnwrapPeakIterator(_It, arg0);
        return result;
    }

    internal unsafe static std.random_access_iterator_tag* GetPeakIteratorCategory(std.random_access_iterator_tag* __unnamed000, PeakCandidate** __unnamed001, PeakCandidate** __unnamed002)
    {
        std.random_access_iterator_tag* result = __unnamed000;
        return result;
    }

    internal unsafe static std._Nonscalar_ptr_iterator_tag GetPeakCopyTag(PeakCandidate** __unnamed000, PeakCandidate** __unnamed001)
    {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    internal unsafe static RangeInt32* UnwrapRangeIterator(RangeInt32** _It)
    {
        std._Unchanged_checked_iterator_base_type_tag arg0 = default(std._Unchanged_checked_iterator_base_type_tag);
        RangeInt32* result = UnwrapRangeIterator(_It, arg0);
        return result;
    }

    internal unsafe static std.random_access_iterator_tag* GetRangeIteratorCategory(std.random_access_iterator_tag* __unnamed000, RangeInt32** __unnamed001, RangeInt32** __unnamed002)
    {
        std.random_access_iterator_tag* result = __unnamed000;
        return result;
    }

    internal unsafe static std._Nonscalar_ptr_iterator_tag GetRangeCopyTag(RangeInt32** __unnamed000, RangeInt32** __unnamed001)
    {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Destroys each point in [_First, _Last) one 8-byte step at a time. Since DestroyPointValue
    /// does nothing, this only walks the range. _Last must be reachable from _First in whole steps,
    /// or the loop never stops.
    /// </summary>
    internal unsafe static void DestroyPoints(Point* _First, Point* _Last, NativeBlockF* _Al, std._Nonscalar_ptr_iterator_tag __unnamed003)
    {
        while (_First != _Last)
        {
            DestroyPoint(_Al, _First);
            _First = ((Point*)((byte*)_First + 8));
        }
    }

    internal unsafe static Point* UnwrapPointIterator(Point** _It)
    {
        std._Unchanged_checked_iterator_base_type_tag arg0 = default(std._Unchanged_checked_iterator_base_type_tag);
        Point* result = UnwrapPointIterator(_It, arg0);
        return result;
    }

    internal unsafe static std.random_access_iterator_tag* GetPointIteratorCategory(std.random_access_iterator_tag* __unnamed000, Point** __unnamed001, Point** __unnamed002)
    {
        std.random_access_iterator_tag* result = __unnamed000;
        return result;
    }

    internal unsafe static std._Undefined_move_tag GetPointMoveTag(Point** __unnamed000)
    {
        std._Undefined_move_tag result = default(std._Undefined_move_tag);
        return result;
    }

    /// <summary>
    /// Same walk over peak candidates with a 24-byte step; _Last must lie a whole number of steps
    /// from _First.
    /// </summary>
    internal unsafe static void DestroyPeakCandidates(PeakCandidate* _First, PeakCandidate* _Last, NativeBlockH* _Al, std._Nonscalar_ptr_iterator_tag __unnamed003)
    {
        while (_First != _Last)
        {
            DestroyPeakCandidate(_Al, _First);
            _First = ((PeakCandidate*)((byte*)_First + 24));
        }
    }

    internal unsafe static std._Undefined_move_tag GetPeakMoveTag(PeakCandidate** __unnamed000)
    {
        std._Undefined_move_tag result = default(std._Undefined_move_tag);
        return result;
    }

    /// <summary>
    /// Same walk over ranges with an 8-byte step.
    /// </summary>
    internal unsafe static void DestroyRanges(RangeInt32* _First, RangeInt32* _Last, NativeBlockJ* _Al, std._Nonscalar_ptr_iterator_tag __unnamed003)
    {
        while (_First != _Last)
        {
            DestroyRange(_Al, _First);
            _First = ((RangeInt32*)((byte*)_First + 8));
        }
    }

    internal unsafe static std._Undefined_move_tag GetRangeMoveTag(RangeInt32** __unnamed000)
    {
        std._Undefined_move_tag result = default(std._Undefined_move_tag);
        return result;
    }

    internal unsafe static std._Scalar_ptr_iterator_tag GetFloatCopyTag(float** __unnamed000, float** __unnamed001)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Floats need no destruction, so this overload does nothing.
    /// </summary>
    internal unsafe static void DestroyFloats(float* _First, float* _Last, NativeBlockL* _Al, std._Scalar_ptr_iterator_tag __unnamed003)
    {
    }

    internal unsafe static void FillFloats(float* _First, uint _Count, float* _Val, NativeBlockL* __unnamed000, std._Scalar_ptr_iterator_tag __unnamed001, std._Range_checked_iterator_tag __unnamed002)
    {
        FillFloatValues(_First, _Count, _Val);
    }

    internal unsafe static void ConstructPoint(NativeBlockF* __unnamed000, Point* _Ptr, Point* _Val)
    {
        ConstructPointValue(_Ptr, _Val);
    }

    internal unsafe static void DestroyPoint(NativeBlockF* __unnamed000, Point* _Ptr)
    {
        DestroyPointValue(_Ptr);
    }

    internal unsafe static void ConstructPeakCandidate(NativeBlockH* __unnamed000, PeakCandidate* _Ptr, PeakCandidate* _Val)
    {
        ConstructPeakCandidateValue(_Ptr, _Val);
    }

    internal unsafe static void DestroyPeakCandidate(NativeBlockH* __unnamed000, PeakCandidate* _Ptr)
    {
        DestroyPeakCandidateValue(_Ptr);
    }

    internal unsafe static void ConstructRange(NativeBlockJ* __unnamed000, RangeInt32* _Ptr, RangeInt32* _Val)
    {
        ConstructRangeValue(_Ptr, _Val);
    }

    internal unsafe static void DestroyRange(NativeBlockJ* __unnamed000, RangeInt32* _Ptr)
    {
        DestroyRangeValue(_Ptr);
    }

    internal unsafe static PeakCandidate* UnwrapPeakIterator(PeakCandidate** _It, std._Unchanged_checked_iterator_base_type_tag __unnamed001)
    {
        PeakCandidate* result = (*(PeakCandidate**)_It);
        return result;
    }

    internal unsafe static RangeInt32* UnwrapRangeIterator(RangeInt32** _It, std._Unchanged_checked_iterator_base_type_tag __unnamed001)
    {
        RangeInt32* result = (*(RangeInt32**)_It);
        return result;
    }

    internal unsafe static Point* MovePoints(Point* _First, Point* _Last, Point* _Dest, NativeBlockF* _Al, std._Undefined_move_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005)
    {
        Point* result = UninitializedMovePoints(_First, _Last, _Dest, _Al);
        return result;
    }

    internal unsafe static Point* UnwrapPointIterator(Point** _It, std._Unchanged_checked_iterator_base_type_tag __unnamed001)
    {
        Point* result = (*(Point**)_It);
        return result;
    }

    internal unsafe static PeakCandidate* MovePeakCandidates(PeakCandidate* _First, PeakCandidate* _Last, PeakCandidate* _Dest, NativeBlockH* _Al, std._Undefined_move_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005)
    {
        PeakCandidate* result = UninitializedMovePeakCandidates(_First, _Last, _Dest, _Al);
        return result;
    }

    internal unsafe static RangeInt32* MoveRanges(RangeInt32* _First, RangeInt32* _Last, RangeInt32* _Dest, NativeBlockJ* _Al, std._Undefined_move_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005)
    {
        RangeInt32* result = UninitializedMoveRanges(_First, _Last, _Dest, _Al);
        return result;
    }

    internal unsafe static void DestroyPointValue(Point* _Ptr)
    {
    }

    internal unsafe static void DestroyPeakCandidateValue(PeakCandidate* _Ptr)
    {
    }

    internal unsafe static void DestroyRangeValue(RangeInt32* _Ptr)
    {
    }

    internal unsafe static std.random_access_iterator_tag* GetFloatIteratorCategory(std.random_access_iterator_tag* __unnamed000, float** __unnamed001)
    {
        std.random_access_iterator_tag* result = __unnamed000;
        return result;
    }

    internal unsafe static float* UnwrapFloatIterator(float** _It)
    {
        std._Unchanged_checked_iterator_base_type_tag arg0 = default(std._Unchanged_checked_iterator_base_type_tag);
        float* result = UnwrapFloatIterator(_It, arg0);
        return result;
    }

    /// <summary>
    /// Assigns *_Val to _Count consecutive floats; a _Count of 0 writes nothing.
    /// </summary>
    internal unsafe static void FillFloatItems(float* _First, uint _Count, float* _Val, std._Range_checked_iterator_tag __unnamed003)
    {
        while (0u < _Count)
        {
            (*_First) = (*_Val);
            _Count--;
            _First = ((float*)((byte*)_First + 4));
        }
    }

    internal unsafe static float* UnwrapFloatIterator(float** _It, std._Unchanged_checked_iterator_base_type_tag __unnamed001)
    {
        float* result = (*(float**)_It);
        return result;
    }

    /// <summary>
    /// A _bstr_t is a single word pointing to a shared data block, and 0 means an empty string.
    /// </summary>
    internal unsafe static _bstr_t* InitBstr(_bstr_t* _this)
    {
        *(int*)_this = 0;
        return _this;
    }

    internal unsafe static void DestroyBstr(_bstr_t* _this)
    {
        ReleaseBstr(_this);
    }

    /// <summary>
    /// Returns the BSTR held at the start of the data block, or null for an empty _bstr_t.
    /// </summary>
    internal unsafe static char* GetBstrWideChars(_bstr_t* _this)
    {
        char* result;
        if ((*(int*)_this) != 0)
        {
            result = *GetBstrDataWideChars((_bstr_t.Data_t*)(*(int*)_this));
        }
        else
        {
            result = null;
        }
        return result;
    }

    internal unsafe static char* GetBstrConstWideChars(_bstr_t* _this)
    {
        char* result;
        if ((*(int*)_this) != 0)
        {
            result = *GetBstrDataWideChars((_bstr_t.Data_t*)(*(int*)_this));
        }
        else
        {
            result = null;
        }
        return result;
    }

    /// <summary>
    /// Gives the length in characters from SysStringLen, and 0 for an empty _bstr_t or a data block
    /// that holds no BSTR.
    /// </summary>
    internal unsafe static uint GetBstrLength(_bstr_t* _this)
    {
        uint result;
        if ((*(int*)_this) != 0)
        {
            result = GetBstrDataLength((_bstr_t.Data_t*)(*(int*)_this));
        }
        else
        {
            result = 0u;
        }
        return result;
    }

    /// <summary>
    /// Drops this wrapper's reference and clears its word. The block is freed only when its count
    /// reaches 0, so other wrappers sharing it stay valid.
    /// </summary>
    internal unsafe static void ReleaseBstr(_bstr_t* _this)
    {
        if ((*(int*)_this) != 0)
        {
            ReleaseBstrData((_bstr_t.Data_t*)(*(int*)_this));
            *(int*)_this = 0;
        }
    }

    /// <summary>
    /// Data block layout: the BSTR at byte 0, a narrow-character buffer pointer at byte 4 (none
    /// yet), and a reference count at byte 8 starting at 1. The text is copied with SysAllocString.
    /// A null source gives a null BSTR without error, while a failed copy of a non-null source
    /// raises through _com_issue_error.
    /// </summary>
    internal unsafe static _bstr_t.Data_t* InitBstrData(_bstr_t.Data_t* _this, char* bstr)
    {
        (*(int*)((byte*)_this + 4)) = 0;
        (*(int*)((byte*)_this + 8)) = 1;
        *(int*)_this = (int)SysAllocString(bstr);
        if ((*(int*)_this) == 0 && bstr != null)
        {
            _com_issue_error(-2147024882);
        }
        _bstr_t.Data_t* result = _this;
        return result;
    }

    /// <summary>
    /// With fCopy set and a non-null source, the copy is made by byte length, so the whole source
    /// buffer is copied, including any embedded null characters. Otherwise the block takes the
    /// caller's BSTR as it is. FreeBstrData later frees that BSTR, so the caller must not free it
    /// as well.
    /// </summary>
    internal unsafe static _bstr_t.Data_t* InitBstrData(_bstr_t.Data_t* _this, char* bstr, [MarshalAs(UnmanagedType.U1)] bool fCopy)
    {
        (*(int*)((byte*)_this + 4)) = 0;
        (*(int*)((byte*)_this + 8)) = 1;
        if (fCopy && bstr != null)
        {
            *(int*)_this = (int)SysAllocStringByteLen((sbyte*)bstr, SysStringByteLen(bstr));
            if (*(int*)_this == 0)
            {
                _com_issue_error(-2147024882);
            }
        }
        else
        {
            *(int*)_this = (int)bstr;
        }
        _bstr_t.Data_t* result = _this;
        return result;
    }

    /// <summary>
    /// Atomically lowers the count at byte 8, and the caller that brings it to 0 frees the block
    /// through DeleteBstrData with the delete flag set. Example: a block shared by two wrappers
    /// survives the first release, with a count of 1 left, and is freed on the second.
    /// </summary>
    internal unsafe static uint ReleaseBstrData(_bstr_t.Data_t* _this)
    {
        uint refCount = (uint)InterlockedDecrement((int*)((byte*)_this + 8));
        if (refCount == 0 && _this != null)
        {
            DeleteBstrData(_this, 1u);
        }
        uint result = refCount;
        return result;
    }

    internal unsafe static char** GetBstrDataWideChars(_bstr_t.Data_t* _this)
    {
        char** result = (char**)_this;
        return result;
    }

    internal unsafe static uint GetBstrDataLength(_bstr_t.Data_t* _this)
    {
        uint result;
        if ((*(int*)_this) != 0)
        {
            result = SysStringLen((char*)(*(int*)_this));
        }
        else
        {
            result = 0u;
        }
        return result;
    }

    internal unsafe static void* AllocateBstrData(uint sz)
    {
        void* result = @new(sz);
        return result;
    }

    internal unsafe static void DestroyBstrData(_bstr_t.Data_t* _this)
    {
        FreeBstrData(_this);
    }

    /// <summary>
    /// Frees the BSTR with SysFreeString and the narrow buffer with delete, each only if present;
    /// DeleteBstrData frees the block itself.
    /// </summary>
    internal unsafe static void FreeBstrData(_bstr_t.Data_t* _this)
    {
        if ((*(int*)_this) != 0)
        {
            SysFreeString((char*)(*(int*)_this));
        }
        if ((*(int*)((byte*)_this + 4)) != 0)
        {
            delete((void*)(*(int*)((byte*)_this + 4)));
        }
    }

    /// <summary>
    /// Only type codes 3, 10 and 11 are accepted, and any other code raises through
    /// _com_issue_error. Codes 3 and 10 store lSrc as a 32-bit value at byte 8. Code 11 stores a
    /// 16-bit -1 for any nonzero lSrc and 0 for zero, so an lSrc of 5 becomes -1. The type code
    /// itself goes into the first 16 bits.
    /// </summary>
    internal unsafe static _variant_t* InitVariant(_variant_t* _this, int lSrc, ushort vtSrc)
    {
        switch (vtSrc)
        {
        default:
            _com_issue_error(-2147024809);
            break;
        case 3:
        case 10:
        case 11:
            {
                if (vtSrc == 10)
                {
                    *(short*)_this = 10;
                    *(int*)((byte*)_this + 8) = lSrc;
                    break;
                }
                short boolValue;
                if (vtSrc == 11)
                {
                    *(short*)_this = 11;
                    if (lSrc != 0)
                    {
                        boolValue = -1;
                    }
                    else
                    {
                        boolValue = 0;
                    }
                    *(short*)((byte*)_this + 8) = boolValue;
                    break;
                }
                *(short*)_this = 3;
                *(int*)((byte*)_this + 8) = lSrc;
                break;
            }
        }
        _variant_t* result = _this;
        return result;
    }

    /// <summary>
    /// Stores type code 8 and a fresh BSTR copy of pSrc at byte 8. The variant owns that copy, and
    /// ClearVariant releases it through VariantClear. A null pSrc yields a null BSTR, while a
    /// failed copy of a non-null source raises.
    /// </summary>
    internal unsafe static _variant_t* InitVariant(_variant_t* _this, char* pSrc)
    {
        *(short*)_this = 8;
        *(int*)((byte*)_this + 8) = (int)SysAllocString(pSrc);
        if ((*(int*)((byte*)_this + 8)) == 0 && pSrc != null)
        {
            _com_issue_error(-2147024882);
        }
        _variant_t* result = _this;
        return result;
    }

    internal unsafe static void ClearVariant(_variant_t* _this)
    {
        VariantClear((tagVARIANT*)_this);
    }

    /// <summary>
    /// Frees the block's contents, then frees the block itself only when bit 0 of the flag is set;
    /// ReleaseBstrData always passes 1. The pointer is returned in either case.
    /// </summary>
    internal unsafe static void* DeleteBstrData(_bstr_t.Data_t* _this, uint __unnamed000)
    {
        DestroyBstrData(_this);
        if ((__unnamed000 & 1u) != 0)
        {
            delete((void*)_this);
        }
        void* result = _this;
        return result;
    }

    /// <summary>
    /// The word at byte 0 holds a buffer that is deleted here and then cleared, so repeated calls
    /// do nothing.
    /// </summary>
    internal unsafe static void ReleaseXmlBuffer(XMLSettings* _this)
    {
        if ((*(int*)_this) != 0)
        {
            delete((void*)(*(int*)_this));
            *(int*)_this = 0;
        }
    }

    /// <summary>
    /// Requires a document at byte 4, and with check_root also a root at byte 8.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsXmlLoaded(XMLSettings* _this, [MarshalAs(UnmanagedType.U1)] bool check_root)
    {
        bool result;
        if ((*(int*)((byte*)_this + 4)) == 0)
        {
            result = false;
        }
        else if (check_root && (*(int*)((byte*)_this + 8)) == 0)
        {
            result = false;
        }
        else
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Calls tg first, then returns the result of tf.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CloseXmlSettings(XMLSettings* _this)
    {
        tg(_this);
        bool result = tf(_this);
        return result;
    }

    /// <summary>
    /// Refuses to write and returns false unless both the document and the root are present;
    /// otherwise it returns WriteIntValue's result.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool SetIntValue(XMLSettings* _this, char* name, int value)
    {
        bool result;
        if (!IsXmlLoaded(_this, true))
        {
            result = false;
        }
        else
        {
            result = WriteIntValue(_this, name, value);
        }
        return result;
    }

    /// <summary>
    /// The status is preset to 3, which is what the caller sees when the document or root is
    /// missing. After ReadStringValue the status must be 0, else def_val returns with that status
    /// kept. Only a one-character text of '0' or '1' is accepted: "1" gives true and "0" gives
    /// false, while "yes" or a missing value sets status 4 and returns def_val. The buffer at byte
    /// 0 is released once the text has been examined.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool GetBoolValue(XMLSettings* _this, char* xpath, [MarshalAs(UnmanagedType.U1)] bool def_val)
    {
        *(int*)((byte*)_this + 12) = 3;
        bool result;
        if (!IsXmlLoaded(_this, true))
        {
            result = def_val;
        }
        else
        {
            char* bstrVal = ReadStringValue(_this, xpath, null);
            if ((*(int*)((byte*)_this + 12)) != 0)
            {
                result = def_val;
            }
            else if (bstrVal == null || wcslen(bstrVal) != 1)
            {
                ReleaseXmlBuffer(_this);
                *(int*)((byte*)_this + 12) = 4;
                result = def_val;
            }
            else
            {
                bool value = def_val;
                if (*bstrVal == '0')
                {
                    value = false;
                }
                else if (*bstrVal == '1')
                {
                    value = true;
                }
                else
                {
                    *(int*)((byte*)_this + 12) = 4;
                    value = def_val;
                }
                ReleaseXmlBuffer(_this);
                result = value;
            }
        }
        return result;
    }

    /// <summary>
    /// Status handling matches GetBoolValue. ReadIntValue gets -1 as its fallback, and any negative
    /// result sets status 4 and returns def_val. Stored negative numbers therefore can't be read
    /// through this method: a stored -5 returns def_val with status 4, while a stored 42 returns
    /// 42.
    /// </summary>
    internal unsafe static int GetIntValue(XMLSettings* _this, char* xpath, int def_val)
    {
        *(int*)((byte*)_this + 12) = 3;
        int result;
        if (!IsXmlLoaded(_this, true))
        {
            result = def_val;
        }
        else
        {
            int value = ReadIntValue(_this, xpath, -1);
            if ((*(int*)((byte*)_this + 12)) != 0)
            {
                result = def_val;
            }
            else if (value < 0)
            {
                *(int*)((byte*)_this + 12) = 4;
                result = def_val;
            }
            else
            {
                result = value;
            }
        }
        return result;
    }

    /// <summary>
    /// Forwards to ReadLongValue, with no loaded check or status preset, unlike the int and bool
    /// getters.
    /// </summary>
    internal unsafe static long GetLongValue(XMLSettings* _this, char* xpath, long def_val)
    {
        long result = ReadLongValue(_this, xpath, def_val);
        return result;
    }

    /// <summary>
    /// Returns the document pointer at byte 4 without adding a COM reference; it is null when
    /// nothing is loaded.
    /// </summary>
    internal unsafe static MSXML2.IXMLDOMDocument* GetXmlDocument(XMLSettings* _this)
    {
        MSXML2.IXMLDOMDocument* result = (MSXML2.IXMLDOMDocument*)(*(int*)((byte*)_this + 4));
        return result;
    }
}
