/*
 * Declares part of System.Windows.Forms.Control's properties, events and methods with Control's
 * own signatures. A class derived from Control can therefore meet this interface from its
 * inherited public members. Callers can then size, move, focus, paint and invoke a prompt control
 * through this type alone. The interface adds no members of its own.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RichControlLibrary
{
    /// <summary>
    /// The members of Control that the prompt controls expose through an explicit implementation.
    /// </summary>
    public interface IControl
    {
        /// <summary>
        /// Get-only; Control builds its accessible object on first read.
        /// </summary>
        System.Windows.Forms.AccessibleObject AccessibilityObject { get; }
        string AccessibleDefaultActionDescription { get; set; }
        string AccessibleDescription { get; set; }
        string AccessibleName { get; set; }
        System.Windows.Forms.AccessibleRole AccessibleRole { get; set; }
        /// <summary>
        /// Bottom is Top + Height and read-only: Top 20 and Height 30 give Bottom 50. Move the
        /// bottom edge through Top or Height.
        /// </summary>
        int Bottom { get; }
        /// <summary>
        /// Set-only here, although Control can also read it. Code that holds only an IControl must
        /// rebuild the bounds from Location and Size.
        /// </summary>
        System.Drawing.Rectangle Bounds { set; }
        bool CanFocus { get; }
        bool CanSelect { get; }
        bool Capture { get; set; }
        bool CausesValidation { get; set; }
        /// <summary>
        /// On Control this rectangle always starts at (0, 0) and has the size of ClientSize, which
        /// leaves out borders and scroll bars.
        /// </summary>
        System.Drawing.Rectangle ClientRectangle { get; }
        System.Drawing.Size ClientSize { get; set; }
        /// <summary>
        /// On Control these three values come from the attributes of the assembly that contains the
        /// control's type.
        /// </summary>
        string CompanyName { get; }
        bool ContainsFocus { get; }
        System.Windows.Forms.Control.ControlCollection Controls { get; }
        bool Created { get; }
        bool Disposing { get; }
        bool Enabled { get; set; }
        bool HasChildren { get; }
        int Height { get; set; }
        System.Windows.Forms.ImeMode ImeMode { get; set; }
        bool IsAccessible { get; set; }
        bool IsDisposed { get; }
        /// <summary>
        /// Invoke and BeginInvoke need a handle, so test this before marshalling a call.
        /// </summary>
        bool IsHandleCreated { get; }
        bool IsMirrored { get; }
        int Left { get; set; }
        System.Drawing.Point Location { get; set; }
        System.Windows.Forms.Padding Margin { get; set; }
        string Name { get; set; }
        System.Windows.Forms.Padding Padding { get; set; }
        System.Windows.Forms.Control Parent { get; set; }
        /// <summary>
        /// The size the control would take if left to lay itself out.
        /// </summary>
        System.Drawing.Size PreferredSize { get; }
        string ProductName { get; }
        string ProductVersion { get; }
        bool RecreatingHandle { get; }
        System.Drawing.Region Region { get; set; }
        /// <summary>
        /// Right is Left + Width: Left 10 and Width 75 give Right 85.
        /// </summary>
        int Right { get; }
        System.Drawing.Size Size { get; set; }
        int TabIndex { get; set; }
        bool TabStop { get; set; }
        object Tag { get; set; }
        int Top { get; set; }
        /// <summary>
        /// The outermost control in the parent chain; null when no top-level control holds this
        /// one.
        /// </summary>
        System.Windows.Forms.Control TopLevelControl { get; }
        bool UseWaitCursor { get; set; }
        bool Visible { get; set; }
        int Width { get; set; }
        event EventHandler AutoSizeChanged;
        event EventHandler BackColorChanged;
        event EventHandler BackgroundImageChanged;
        event EventHandler BackgroundImageLayoutChanged;
        event EventHandler BindingContextChanged;
        event EventHandler CausesValidationChanged;
        event System.Windows.Forms.UICuesEventHandler ChangeUICues;
        event EventHandler Click;
        event EventHandler ClientSizeChanged;
        event EventHandler ContextMenuChanged;
        event EventHandler ContextMenuStripChanged;
        event System.Windows.Forms.ControlEventHandler ControlAdded;
        event System.Windows.Forms.ControlEventHandler ControlRemoved;
        event EventHandler CursorChanged;
        event EventHandler DockChanged;
        event EventHandler DoubleClick;
        event System.Windows.Forms.DragEventHandler DragDrop;
        event System.Windows.Forms.DragEventHandler DragEnter;
        event EventHandler DragLeave;
        event System.Windows.Forms.DragEventHandler DragOver;
        event EventHandler EnabledChanged;
        event EventHandler Enter;
        event EventHandler FontChanged;
        event EventHandler ForeColorChanged;
        event System.Windows.Forms.GiveFeedbackEventHandler GiveFeedback;
        event EventHandler GotFocus;
        event EventHandler HandleCreated;
        event EventHandler HandleDestroyed;
        event System.Windows.Forms.HelpEventHandler HelpRequested;
        event EventHandler ImeModeChanged;
        event System.Windows.Forms.InvalidateEventHandler Invalidated;
        event System.Windows.Forms.KeyEventHandler KeyDown;
        event System.Windows.Forms.KeyPressEventHandler KeyPress;
        event System.Windows.Forms.KeyEventHandler KeyUp;
        event System.Windows.Forms.LayoutEventHandler Layout;
        event EventHandler Leave;
        event EventHandler LocationChanged;
        event EventHandler LostFocus;
        event EventHandler MarginChanged;
        event EventHandler MouseCaptureChanged;
        event System.Windows.Forms.MouseEventHandler MouseClick;
        event System.Windows.Forms.MouseEventHandler MouseDoubleClick;
        event System.Windows.Forms.MouseEventHandler MouseDown;
        event EventHandler MouseEnter;
        event EventHandler MouseHover;
        event EventHandler MouseLeave;
        event System.Windows.Forms.MouseEventHandler MouseMove;
        event System.Windows.Forms.MouseEventHandler MouseUp;
        event System.Windows.Forms.MouseEventHandler MouseWheel;
        event EventHandler Move;
        event EventHandler PaddingChanged;
        event System.Windows.Forms.PaintEventHandler Paint;
        event EventHandler ParentChanged;
        event System.Windows.Forms.QueryAccessibilityHelpEventHandler QueryAccessibilityHelp;
        event System.Windows.Forms.QueryContinueDragEventHandler QueryContinueDrag;
        event EventHandler RegionChanged;
        event EventHandler Resize;
        event EventHandler RightToLeftChanged;
        event EventHandler SizeChanged;
        event EventHandler StyleChanged;
        event EventHandler SystemColorsChanged;
        event EventHandler TabIndexChanged;
        event EventHandler TabStopChanged;
        event EventHandler TextChanged;
        event EventHandler Validated;
        event CancelEventHandler Validating;
        event EventHandler VisibleChanged;
        /// <summary>
        /// Posts the delegate to the thread that owns the handle and returns at once. Control
        /// throws InvalidOperationException when no handle exists.
        /// </summary>
        IAsyncResult BeginInvoke(Delegate method);
        void BringToFront();
        bool Contains(System.Windows.Forms.Control ctl);
        void CreateControl();
        Graphics CreateGraphics();
        DragDropEffects DoDragDrop(object data, DragDropEffects allowedEffects);
        void DrawToBitmap(Bitmap bitmap, Rectangle targetBounds);
        System.Windows.Forms.Form FindForm();
        bool Focus();
        System.Windows.Forms.Control GetChildAtPoint(Point pt);
        System.Windows.Forms.Control GetChildAtPoint(Point pt, System.Windows.Forms.GetChildAtPointSkip skipValue);
        System.Windows.Forms.IContainerControl GetContainerControl();
        System.Windows.Forms.Control GetNextControl(System.Windows.Forms.Control ctl, bool forward);
        void Hide();
        /// <summary>
        /// The Invalidate overloads mark the whole control, a rectangle or a region for repainting,
        /// and can optionally include child controls. The paint itself comes later unless Update is
        /// called.
        /// </summary>
        void Invalidate();
        void Invalidate(bool invalidateChildren);
        void Invalidate(Rectangle rc);
        void Invalidate(Region region);
        void Invalidate(Rectangle rc, bool invalidateChildren);
        void Invalidate(Region region, bool invalidateChildren);
        /// <summary>
        /// Runs the delegate on the owning thread and blocks until it returns, passing back its
        /// result.
        /// </summary>
        object Invoke(Delegate method);
        void PerformLayout();
        /// <summary>
        /// Names the control and property that caused the layout, for the Layout event's arguments.
        /// </summary>
        void PerformLayout(System.Windows.Forms.Control affectedControl, string affectedProperty);
        /// <summary>
        /// Converts between screen and client coordinates. With the client origin at screen (100,
        /// 50), screen point (110, 60) becomes client (10, 10), and PointToScreen reverses this.
        /// </summary>
        Point PointToClient(Point p);
        Point PointToScreen(Point p);
        Rectangle RectangleToClient(Rectangle r);
        Rectangle RectangleToScreen(Rectangle r);
        void ResetBindings();
        void ResetImeMode();
        /// <summary>
        /// Pairs with SuspendLayout. The parameterless form lays out at once, like
        /// ResumeLayout(true).
        /// </summary>
        void ResumeLayout();
        void ResumeLayout(bool performLayout);
        /// <summary>
        /// The Scale overloads resize the control by one ratio or by separate horizontal and
        /// vertical factors.
        /// </summary>
        void Scale(float ratio);
        void Scale(SizeF factor);
        void Scale(float dx, float dy);
        void Select();
        /// <summary>
        /// Moves focus from ctl to the next or previous control. The flags choose whether only tab
        /// stops count, whether child controls are searched, and whether the search wraps past the
        /// last control.
        /// </summary>
        bool SelectNextControl(System.Windows.Forms.Control ctl, bool forward, bool tabStopOnly, bool nested, bool wrap);
        void SendToBack();
        void SetBounds(int x, int y, int width, int height);
        /// <summary>
        /// BoundsSpecified picks which of the four values are applied. With BoundsSpecified.Width
        /// only the width changes, and x, y and height are ignored.
        /// </summary>
        void SetBounds(int x, int y, int width, int height, BoundsSpecified specified);
        void Show();
        void SuspendLayout();
        /// <summary>
        /// Paints any invalidated areas at once instead of waiting for the message loop.
        /// </summary>
        void Update();
    }
}
