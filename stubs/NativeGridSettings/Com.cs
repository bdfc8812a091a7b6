// Stand-in for the COM types (comutil.h, oaidl.h, unknwn.h, guiddef.h, msxml6.h) that GridSettings' Module1
// names: opaque structs. IUnknown and _GUID are declared here because the framework's types of those
// names are not visible to this assembly.
internal struct _bstr_t { internal struct Data_t { } }
internal struct _variant_t { }
internal struct tagVARIANT { }
internal struct _GUID { }
internal struct IUnknown { }

namespace MSXML2
{
    internal struct IXMLDOMDocument { }
}
