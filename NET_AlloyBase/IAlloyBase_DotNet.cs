/*
 * Declares the calls a .NET plugin can make into the host's alloy database, which return MSXML DOM
 * nodes and documents, or single parameter values as string, int or double.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MSXML2;

// An interface for calls from NET plugins to Atom3D's plugins 
public interface IAlloyBase_DotNet
{
    IXMLDOMNode GetDataBase();
    IXMLDOMNode GetOrigItem(string xpath);
    /// <summary>
    /// The recursively flag is marshalled as a one-byte boolean.
    /// </summary>
    IXMLDOMDocument GetItemsTree(string path, string mask, [MarshalAs(UnmanagedType.U1)] bool recursively, int type);
    string GetParameterAsString(string alloy, string element, int param);
    int GetParameterAsInt(string alloy, string element, int param);
    double GetParameterAsDouble(string alloy, string element, int param);
    IXMLDOMNode GetAlloyNode(string alloy);
}
