// Stand-in for the marker on the native entry points of GridSettings' mixed-mode image: DllImport
// with an empty library name. Those functions were linked into the same image, so there is
// no library to name, and the framework's DllImportAttribute refuses an empty one (CS0591). This
// attribute, in the global namespace, is what Module1's unqualified [DllImport(...)] finds first; it
// only records the marking, and the methods stay MethodImpl(Unmanaged) externs as the image had them.
using System;
using System.Runtime.InteropServices;

[AttributeUsage(AttributeTargets.Method, Inherited = false)]
internal sealed class DllImportAttribute : Attribute
{
    public DllImportAttribute(string dllName)
    {
        Value = dllName;
    }

    public string Value { get; }
    public string EntryPoint;
    public bool ExactSpelling;
    public CallingConvention CallingConvention;
    public bool PreserveSig;
    public bool SetLastError;
}
