/*
 * Wraps a native window pointer as a Windows Forms IWin32Window; Handle returns that pointer
 * converted to IntPtr, or zero when null was given.
 */
using System;

namespace Microsoft.VisualC.MFC
{
	/// <summary>
	/// Класс хэндла простого окна. (основан на классе из MFC.NET)
	/// </summary>
	public class CWin32Window : System.Windows.Forms.IWin32Window
	{
		// Private members
		unsafe HWND__ * m_hWnd = null;

		// Constructors
		public unsafe CWin32Window( HWND__ * hWnd )
		{ m_hWnd = hWnd; }

		// System.Windows.Forms.IWin32Window implementation
		public virtual unsafe System.IntPtr Handle
		{
			get
			{
				return (IntPtr)m_hWnd;
			}
		}
	}

}
