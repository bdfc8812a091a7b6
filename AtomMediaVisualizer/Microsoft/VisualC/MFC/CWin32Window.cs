/*
 * Adapts a raw native window pointer to IWin32Window, whose Handle returns the stored pointer
 * unchanged as an IntPtr for Windows Forms owner parameters.
 */
using System;
using System.Windows.Forms;
using Atom.Vis;
using Microsoft.VisualC.MFC;

namespace Microsoft.VisualC.MFC
{
   public class CWin32Window : IWin32Window
   {
      private unsafe HWND__* m_hWnd;
      public unsafe CWin32Window(HWND__* hWnd)
      {
         m_hWnd = hWnd;
      }
      public virtual unsafe IntPtr Handle
      {
         get
         {
            IntPtr Value = (IntPtr)m_hWnd;
            return Value;
         }
      }
   }
}
