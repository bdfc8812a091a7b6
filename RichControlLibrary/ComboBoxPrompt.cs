/*
 * Provides a ComboBox that keeps its prompt state (prompt string, value text, prompt color, italic
 * flag and whether the prompt is showing) in a PromptTextHelper built for this control in the
 * constructor. The wrapper properties only read and write that helper. Assigning PromptText also
 * raises PromptTextChanged from this class. Value changes reach subscribers only through the
 * helper's ValueTextChanged event, which the constructor forwards with this control as sender.
 * Parent font changes are passed on to the helper after base handling, and the rest of the class
 * implements ITextControl and IControl explicitly by forwarding each member to the inherited
 * ComboBox or Control member.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using RichControlLibrary.Internal;
using System.Drawing;

namespace RichControlLibrary {
    #region ComboBoxPrompt

    /// <summary>
    /// Represents a combo box cobtrol with ability to display followed by grayed PromptText when value is empty.
    /// </summary>
    [DefaultEvent("ValueTextChanged")]
    public class ComboBoxPrompt : ComboBox, ITextControl, IControl, IPromptText {
        /// <summary>
        /// Holds all prompt-related state for this control. It is assigned once in the constructor
        /// and never reassigned in this class, so every wrapper member below relies on it being set
        /// before any of them runs.
        /// </summary>
        private PromptTextHelper _promptTextHelper;

        /// <summary>
        /// Builds the helper first and only then subscribes to it. The subscription has to come
        /// after construction because it is made on the helper instance itself.
        /// </summary>
        public ComboBoxPrompt() {
            // The helper receives this control instance, so its work is tied to this particular
            // combo box rather than to a shared one.
            _promptTextHelper = new PromptTextHelper(this);
            // The handler is attached once per instance and never detached in this class. Helper
            // notifications arrive at _helper_ValueTextChanged, which re-raises them as this
            // control's own event.
            _promptTextHelper.ValueTextChanged += new EventHandler(_helper_ValueTextChanged);
        }

        /// <summary>
        /// Occurs when standard ValueText property changed.
        /// </summary>
        public event EventHandler ValueTextChanged;
        /// <summary>
        /// Occurs when PromptText property changed.
        /// </summary>
        public event EventHandler PromptTextChanged;

        /// <summary>
        /// Gets or sets grayed prompt text.
        /// </summary>
        [DefaultValue("Enter text here"), Localizable(true)]
        public string PromptText {
            get {
                return _promptTextHelper.PromptText;
            }
            // The helper is updated before the event is raised, so handlers that read PromptText
            // see the new value. No comparison is made, so the event fires on every assignment,
            // including one that repeats the current value.
            set {
                _promptTextHelper.PromptText = value;
                OnPromptTextChanged(EventArgs.Empty);
            }
        }
        /// <summary>
        /// Gets or sets actual input value.
        /// </summary>
        public string ValueText {
            // The value is read straight from the helper, so it can differ from the base Text
            // property whenever the helper keeps the two apart.
            get {
                return _promptTextHelper.ValueText;
            }
            // No event is raised here. Any ValueTextChanged notification depends on the helper
            // raising its own event, which the constructor wired to this control.
            set {
                _promptTextHelper.ValueText = value;
            }
        }
        /// <summary>
        /// Gets or sets color used to draw prompt text.
        /// </summary>
        [DefaultValue(typeof(Color), "GrayText")]
        public Color PromptForeColor {
            get {
                return _promptTextHelper.PromptForeColor;
            }
            // The color is stored only in the helper, and this class raises no change event for
            // it.
            set {
                _promptTextHelper.PromptForeColor = value;
            }
        }
        /// <summary>
        /// If true prompt text will be displayed in italic style.
        /// </summary>
        [Localizable(true), DefaultValue(true)]
        public bool ShowPromptInItalic {
            get {
                return _promptTextHelper.ShowPromptInItalic;
            }
            // Like PromptForeColor, this is a plain pass-through with no change event raised from
            // this class.
            set {
                _promptTextHelper.ShowPromptInItalic = value;
            }
        }
        /// <summary>
        /// If true prompt text displaying now.
        /// </summary>
        public bool IsPromptDisplaying {
            // It has no setter, so callers cannot force the prompt on or off; the value comes
            // entirely from the helper.
            get {
                return _promptTextHelper.IsPromptDisplaying;
            }
        }

        /// <summary>
        /// Re-raises through OnValueTextChanged, so the sender becomes this control, but the
        /// helper's EventArgs instance is passed on unchanged.
        /// </summary>
        private void _helper_ValueTextChanged(object sender, EventArgs e) {
            OnValueTextChanged(e);
        }

        /// <summary>
        /// The base handler runs first so the inherited font change is fully processed before the
        /// helper checks appearance; the other order would let the helper see the state from before
        /// the change.
        /// </summary>
        protected override void OnParentFontChanged(EventArgs e) {
            base.OnParentFontChanged(e);
            _promptTextHelper.CheckParentAppearance();
        }

        /// <summary>
        /// Raises the PromptTextChanged event.
        /// </summary>
        protected virtual void OnPromptTextChanged(EventArgs e) {
            // Handlers are invoked only when at least one is attached; with none the call does
            // nothing. A derived class that overrides this method must call the base version or
            // PromptTextChanged stops firing.
            if (PromptTextChanged != null) {
                PromptTextChanged(this, e);
            }
        }

        /// <summary>
        /// Raises the ValueTextChanged event.
        /// </summary>
        protected virtual void OnValueTextChanged(EventArgs e) {
            // Same pattern as OnPromptTextChanged: the sender is always this control, and an
            // override that skips the base call silences ValueTextChanged for all subscribers.
            if (ValueTextChanged != null) {
                ValueTextChanged(this, e);
            }
        }
        
        /// <summary>
        /// Because this interface member is explicit, this.Select(start, length) binds to the
        /// public ComboBox method and not back to itself, so there is no recursion.
        /// </summary>
        void ITextControl.Select(int start, int length) {
            this.Select(start, length);
        }
        /// <summary>
        /// As with Select, the explicit implementation makes this call resolve to the inherited
        /// public SelectAll.
        /// </summary>
        void ITextControl.SelectAll() {
            this.SelectAll();
        }
        #region IControl interface mapping

        /// <summary>
        /// Every member in this region is an explicit IControl implementation, reachable only
        /// through an IControl reference, that forwards to the inherited member through base. Base
        /// calls bind non-virtually, so an override of a virtual member in a class derived from
        /// ComboBoxPrompt is not reached through IControl. The accessibility object returned here
        /// is the one the Control base supplies, created on first request.
        /// </summary>
        AccessibleObject IControl.AccessibilityObject {
            get {
                return base.AccessibilityObject;
            }
        }
        /// <summary>
        /// The accessibility strings and role are plain pass-throughs with no checks in this class.
        /// </summary>
        string IControl.AccessibleDefaultActionDescription {
            get {
                return base.AccessibleDefaultActionDescription;
            }
            set {
                base.AccessibleDefaultActionDescription = value;
            }
        }
        string IControl.AccessibleDescription {
            get {
                return base.AccessibleDescription;
            }
            set {
                base.AccessibleDescription = value;
            }
        }
        string IControl.AccessibleName {
            get {
                return base.AccessibleName;
            }
            set {
                base.AccessibleName = value;
            }
        }
        /// <summary>
        /// AccessibleRole.Default lets the underlying control report its own role.
        /// </summary>
        AccessibleRole IControl.AccessibleRole {
            get {
                return base.AccessibleRole;
            }
            set {
                base.AccessibleRole = value;
            }
        }
        /// <summary>
        /// Event accessors add and remove handlers directly on the base event. A handler added
        /// through IControl is therefore the same subscription as one added on the control, and it
        /// must be removed with the same delegate.
        /// </summary>
        event EventHandler IControl.AutoSizeChanged {
            add {
                base.AutoSizeChanged += value;
            }
            remove {
                base.AutoSizeChanged -= value;
            }
        }
        /// <summary>
        /// BeginInvoke queues method on the thread that owns the control's handle and returns at
        /// once; the result can be handed to the control's EndInvoke to wait for completion.
        /// </summary>
        IAsyncResult IControl.BeginInvoke(Delegate method) {
            return base.BeginInvoke(method);
        }
        /// <summary>
        /// Bottom is Top plus Height; for example, Top 10 and Height 21 give 31. Only a getter is
        /// mapped.
        /// </summary>
        int IControl.Bottom {
            get {
                return base.Bottom;
            }
        }
        /// <summary>
        /// Moves the control to the front of its parent's z-order without changing its bounds.
        /// </summary>
        void IControl.BringToFront() {
            base.BringToFront();
        }
        event EventHandler IControl.BackColorChanged {
            add {
                base.BackColorChanged += value;
            }
            remove {
                base.BackColorChanged -= value;
            }
        }
        event EventHandler IControl.BackgroundImageChanged {
            add {
                base.BackgroundImageChanged += value;
            }
            remove {
                base.BackgroundImageChanged -= value;
            }
        }
        event EventHandler IControl.BackgroundImageLayoutChanged {
            add {
                base.BackgroundImageLayoutChanged += value;
            }
            remove {
                base.BackgroundImageLayoutChanged -= value;
            }
        }
        /// <summary>
        /// Only a setter is mapped. One assignment sets location and size together; for example,
        /// new Rectangle(5, 5, 120, 21) places the control at (5, 5) with size 120 by 21.
        /// </summary>
        Rectangle IControl.Bounds {
            set {
                base.Bounds = value;
            }
        }
        event EventHandler IControl.BindingContextChanged {
            add {
                base.BindingContextChanged += value;
            }
            remove {
                base.BindingContextChanged -= value;
            }
        }
        /// <summary>
        /// CanFocus and CanSelect are read-only and follow the base rules on handle creation,
        /// visibility and enabled state.
        /// </summary>
        bool IControl.CanFocus {
            get {
                return base.CanFocus;
            }
        }
        bool IControl.CanSelect {
            get {
                return base.CanSelect;
            }
        }
        /// <summary>
        /// Setting Capture to true sends mouse input to this control until capture is released.
        /// </summary>
        bool IControl.Capture {
            get {
                return base.Capture;
            }
            set {
                base.Capture = value;
            }
        }
        /// <summary>
        /// Passed through unchanged; it decides whether focus changes involving this control raise
        /// Validating and Validated.
        /// </summary>
        bool IControl.CausesValidation {
            get {
                return base.CausesValidation;
            }
            set {
                base.CausesValidation = value;
            }
        }
        event EventHandler IControl.CausesValidationChanged {
            add {
                base.CausesValidationChanged += value;
            }
            remove {
                base.CausesValidationChanged -= value;
            }
        }
        event UICuesEventHandler IControl.ChangeUICues {
            add {
                base.ChangeUICues += value;
            }
            remove {
                base.ChangeUICues -= value;
            }
        }
        event EventHandler IControl.Click {
            add {
                base.Click += value;
            }
            remove {
                base.Click -= value;
            }
        }
        /// <summary>
        /// ClientRectangle always starts at (0, 0) and has the client size, so it excludes the
        /// border.
        /// </summary>
        Rectangle IControl.ClientRectangle {
            get {
                return base.ClientRectangle;
            }
        }
        /// <summary>
        /// Setting ClientSize resizes the whole control so that the client area matches, which
        /// means the outer Size ends up larger by the non-client border.
        /// </summary>
        Size IControl.ClientSize {
            get {
                return base.ClientSize;
            }
            set {
                base.ClientSize = value;
            }
        }
        event EventHandler IControl.ClientSizeChanged {
            add {
                base.ClientSizeChanged += value;
            }
            remove {
                base.ClientSizeChanged -= value;
            }
        }
        /// <summary>
        /// Contains walks the parent chain of ctl, so it returns true for children nested at any
        /// depth.
        /// </summary>
        bool IControl.Contains(Control ctl) {
            return base.Contains(ctl);
        }
        /// <summary>
        /// Forces creation of the handle and any visible children if the control is visible.
        /// </summary>
        void IControl.CreateControl() {
            base.CreateControl();
        }
        /// <summary>
        /// The returned Graphics belongs to the caller, who must dispose it; the control does not
        /// keep it.
        /// </summary>
        Graphics IControl.CreateGraphics() {
            return base.CreateGraphics();
        }
        /// <summary>
        /// CompanyName, ProductName and ProductVersion are read from attributes of the assembly
        /// that contains the control's type.
        /// </summary>
        string IControl.CompanyName {
            get {
                return base.CompanyName;
            }
        }
        /// <summary>
        /// True when this control or any of its children has input focus.
        /// </summary>
        bool IControl.ContainsFocus {
            get {
                return base.ContainsFocus;
            }
        }
        event EventHandler IControl.ContextMenuChanged {
            add {
                base.ContextMenuChanged += value;
            }
            remove {
                base.ContextMenuChanged -= value;
            }
        }
        /// <summary>
        /// Returns the live child collection, so additions or removals made through it change this
        /// control directly.
        /// </summary>
        Control.ControlCollection IControl.Controls {
            get {
                return base.Controls;
            }
        }
        event ControlEventHandler IControl.ControlAdded {
            add {
                base.ControlAdded += value;
            }
            remove {
                base.ControlAdded -= value;
            }
        }
        event ControlEventHandler IControl.ControlRemoved {
            add {
                base.ControlRemoved += value;
            }
            remove {
                base.ControlRemoved -= value;
            }
        }
        event EventHandler IControl.ContextMenuStripChanged {
            add {
                base.ContextMenuStripChanged += value;
            }
            remove {
                base.ContextMenuStripChanged -= value;
            }
        }
        /// <summary>
        /// Created turns true once the handle and control have been created.
        /// </summary>
        bool IControl.Created {
            get {
                return base.Created;
            }
        }
        event EventHandler IControl.CursorChanged {
            add {
                base.CursorChanged += value;
            }
            remove {
                base.CursorChanged -= value;
            }
        }
        /// <summary>
        /// Disposing is true only while disposal is running; IsDisposed reports that it has
        /// finished.
        /// </summary>
        bool IControl.Disposing {
            get {
                return base.Disposing;
            }
        }
        event EventHandler IControl.DockChanged {
            add {
                base.DockChanged += value;
            }
            remove {
                base.DockChanged -= value;
            }
        }
        event EventHandler IControl.DoubleClick {
            add {
                base.DoubleClick += value;
            }
            remove {
                base.DoubleClick -= value;
            }
        }
        /// <summary>
        /// DoDragDrop blocks until the drag ends and returns the effect that was performed, limited
        /// to allowedEffects; None means no drop took place.
        /// </summary>
        DragDropEffects IControl.DoDragDrop(object data, DragDropEffects allowedEffects) {
            return base.DoDragDrop(data, allowedEffects);
        }
        event DragEventHandler IControl.DragDrop {
            add {
                base.DragDrop += value;
            }
            remove {
                base.DragDrop -= value;
            }
        }
        event DragEventHandler IControl.DragEnter {
            add {
                base.DragEnter += value;
            }
            remove {
                base.DragEnter -= value;
            }
        }
        event EventHandler IControl.DragLeave {
            add {
                base.DragLeave += value;
            }
            remove {
                base.DragLeave -= value;
            }
        }
        event DragEventHandler IControl.DragOver {
            add {
                base.DragOver += value;
            }
            remove {
                base.DragOver -= value;
            }
        }
        /// <summary>
        /// targetBounds is in the bitmap's own coordinates and sets where and how large the control
        /// is drawn.
        /// </summary>
        void IControl.DrawToBitmap(Bitmap bitmap, Rectangle targetBounds) {
            base.DrawToBitmap(bitmap, targetBounds);
        }
        bool IControl.Enabled {
            get {
                return base.Enabled;
            }
            set {
                base.Enabled = value;
            }
        }
        event EventHandler IControl.EnabledChanged {
            add {
                base.EnabledChanged += value;
            }
            remove {
                base.EnabledChanged -= value;
            }
        }
        event EventHandler IControl.Enter {
            add {
                base.Enter += value;
            }
            remove {
                base.Enter -= value;
            }
        }
        /// <summary>
        /// FindForm walks up the parent chain and returns null when the control is not placed on a
        /// form.
        /// </summary>
        Form IControl.FindForm() {
            return base.FindForm();
        }
        /// <summary>
        /// Focus returns false when the control cannot take focus, for example before its handle
        /// exists or while it is hidden or disabled.
        /// </summary>
        bool IControl.Focus() {
            return base.Focus();
        }
        event EventHandler IControl.FontChanged {
            add {
                base.FontChanged += value;
            }
            remove {
                base.FontChanged -= value;
            }
        }
        event EventHandler IControl.ForeColorChanged {
            add {
                base.ForeColorChanged += value;
            }
            remove {
                base.ForeColorChanged -= value;
            }
        }
        /// <summary>
        /// pt is in this control's client coordinates, and the result is null when no child lies
        /// there. The skipValue overload can ignore invisible, disabled or transparent children.
        /// </summary>
        Control IControl.GetChildAtPoint(Point pt) {
            return base.GetChildAtPoint(pt);
        }
        Control IControl.GetChildAtPoint(Point pt, GetChildAtPointSkip skipValue) {
            return base.GetChildAtPoint(pt, skipValue);
        }
        /// <summary>
        /// Returns the nearest container control found by walking up from this control.
        /// </summary>
        IContainerControl IControl.GetContainerControl() {
            return base.GetContainerControl();
        }
        /// <summary>
        /// Returns the control before or after ctl in tab order among this control's descendants,
        /// with forward false moving backward.
        /// </summary>
        Control IControl.GetNextControl(Control ctl, bool forward) {
            return base.GetNextControl(ctl, forward);
        }
        event GiveFeedbackEventHandler IControl.GiveFeedback {
            add {
                base.GiveFeedback += value;
            }
            remove {
                base.GiveFeedback -= value;
            }
        }
        event EventHandler IControl.GotFocus {
            add {
                base.GotFocus += value;
            }
            remove {
                base.GotFocus -= value;
            }
        }
        int IControl.Height {
            get {
                return base.Height;
            }
            set {
                base.Height = value;
            }
        }
        /// <summary>
        /// HandleCreated and HandleDestroyed can each fire more than once during the control's life
        /// if the handle is recreated.
        /// </summary>
        event EventHandler IControl.HandleCreated {
            add {
                base.HandleCreated += value;
            }
            remove {
                base.HandleCreated -= value;
            }
        }
        event EventHandler IControl.HandleDestroyed {
            add {
                base.HandleDestroyed += value;
            }
            remove {
                base.HandleDestroyed -= value;
            }
        }
        bool IControl.HasChildren {
            get {
                return base.HasChildren;
            }
        }
        event HelpEventHandler IControl.HelpRequested {
            add {
                base.HelpRequested += value;
            }
            remove {
                base.HelpRequested -= value;
            }
        }
        /// <summary>
        /// Hide has the same effect as setting Visible to false.
        /// </summary>
        void IControl.Hide() {
            base.Hide();
        }
        ImeMode IControl.ImeMode {
            get {
                return base.ImeMode;
            }
            set {
                base.ImeMode = value;
            }
        }
        event EventHandler IControl.ImeModeChanged {
            add {
                base.ImeModeChanged += value;
            }
            remove {
                base.ImeModeChanged -= value;
            }
        }
        /// <summary>
        /// Invalidate only marks areas for repainting, and the paint happens later from the message
        /// loop unless Update is called. Rectangles and regions are in client coordinates, and
        /// invalidateChildren also marks child controls.
        /// </summary>
        void IControl.Invalidate() {
            base.Invalidate();
        }
        void IControl.Invalidate(bool invalidateChildren) {
            base.Invalidate(invalidateChildren);
        }
        void IControl.Invalidate(Rectangle rc) {
            base.Invalidate(rc);
        }
        void IControl.Invalidate(Region region) {
            base.Invalidate(region);
        }
        void IControl.Invalidate(Rectangle rc, bool invalidateChildren) {
            base.Invalidate(rc, invalidateChildren);
        }
        void IControl.Invalidate(Region region, bool invalidateChildren) {
            base.Invalidate(region, invalidateChildren);
        }
        event InvalidateEventHandler IControl.Invalidated {
            add {
                base.Invalidated += value;
            }
            remove {
                base.Invalidated -= value;
            }
        }
        /// <summary>
        /// Invoke runs method on the handle's owning thread, blocks until it finishes, and returns
        /// its result.
        /// </summary>
        object IControl.Invoke(Delegate method) {
            return base.Invoke(method);
        }
        bool IControl.IsAccessible {
            get {
                return base.IsAccessible;
            }
            set {
                base.IsAccessible = value;
            }
        }
        bool IControl.IsDisposed {
            get {
                return base.IsDisposed;
            }
        }
        /// <summary>
        /// Check IsHandleCreated before using Invoke or BeginInvoke, because both rely on a handle
        /// to reach the owning thread.
        /// </summary>
        bool IControl.IsHandleCreated {
            get {
                return base.IsHandleCreated;
            }
        }
        /// <summary>
        /// True when the window's layout is mirrored for right-to-left display.
        /// </summary>
        bool IControl.IsMirrored {
            get {
                return base.IsMirrored;
            }
        }
        /// <summary>
        /// For a single keystroke, KeyDown comes first, then KeyPress for character keys, then
        /// KeyUp.
        /// </summary>
        event KeyEventHandler IControl.KeyDown {
            add {
                base.KeyDown += value;
            }
            remove {
                base.KeyDown -= value;
            }
        }
        event KeyPressEventHandler IControl.KeyPress {
            add {
                base.KeyPress += value;
            }
            remove {
                base.KeyPress -= value;
            }
        }
        event KeyEventHandler IControl.KeyUp {
            add {
                base.KeyUp += value;
            }
            remove {
                base.KeyUp -= value;
            }
        }
        /// <summary>
        /// Setting Left moves the control horizontally and leaves its size unchanged.
        /// </summary>
        int IControl.Left {
            get {
                return base.Left;
            }
            set {
                base.Left = value;
            }
        }
        event LayoutEventHandler IControl.Layout {
            add {
                base.Layout += value;
            }
            remove {
                base.Layout -= value;
            }
        }
        event EventHandler IControl.Leave {
            add {
                base.Leave += value;
            }
            remove {
                base.Leave -= value;
            }
        }
        Point IControl.Location {
            get {
                return base.Location;
            }
            set {
                base.Location = value;
            }
        }
        event EventHandler IControl.LocationChanged {
            add {
                base.LocationChanged += value;
            }
            remove {
                base.LocationChanged -= value;
            }
        }
        event EventHandler IControl.LostFocus {
            add {
                base.LostFocus += value;
            }
            remove {
                base.LostFocus -= value;
            }
        }
        /// <summary>
        /// Margin is the space outside the control that layout containers honor, while Padding is
        /// the space inside it.
        /// </summary>
        Padding IControl.Margin {
            get {
                return base.Margin;
            }
            set {
                base.Margin = value;
            }
        }
        event EventHandler IControl.MarginChanged {
            add {
                base.MarginChanged += value;
            }
            remove {
                base.MarginChanged -= value;
            }
        }
        event EventHandler IControl.MouseCaptureChanged {
            add {
                base.MouseCaptureChanged += value;
            }
            remove {
                base.MouseCaptureChanged -= value;
            }
        }
        /// <summary>
        /// Mouse event arguments carry coordinates in this control's client space.
        /// </summary>
        event MouseEventHandler IControl.MouseClick {
            add {
                base.MouseClick += value;
            }
            remove {
                base.MouseClick -= value;
            }
        }
        event MouseEventHandler IControl.MouseDoubleClick {
            add {
                base.MouseDoubleClick += value;
            }
            remove {
                base.MouseDoubleClick -= value;
            }
        }
        event MouseEventHandler IControl.MouseDown {
            add {
                base.MouseDown += value;
            }
            remove {
                base.MouseDown -= value;
            }
        }
        event EventHandler IControl.MouseEnter {
            add {
                base.MouseEnter += value;
            }
            remove {
                base.MouseEnter -= value;
            }
        }
        event EventHandler IControl.MouseHover {
            add {
                base.MouseHover += value;
            }
            remove {
                base.MouseHover -= value;
            }
        }
        event EventHandler IControl.MouseLeave {
            add {
                base.MouseLeave += value;
            }
            remove {
                base.MouseLeave -= value;
            }
        }
        event MouseEventHandler IControl.MouseMove {
            add {
                base.MouseMove += value;
            }
            remove {
                base.MouseMove -= value;
            }
        }
        event MouseEventHandler IControl.MouseUp {
            add {
                base.MouseUp += value;
            }
            remove {
                base.MouseUp -= value;
            }
        }
        event MouseEventHandler IControl.MouseWheel {
            add {
                base.MouseWheel += value;
            }
            remove {
                base.MouseWheel -= value;
            }
        }
        event EventHandler IControl.Move {
            add {
                base.Move += value;
            }
            remove {
                base.Move -= value;
            }
        }
        string IControl.Name {
            get {
                return base.Name;
            }
            set {
                base.Name = value;
            }
        }
        Padding IControl.Padding {
            get {
                return base.Padding;
            }
            set {
                base.Padding = value;
            }
        }
        event EventHandler IControl.PaddingChanged {
            add {
                base.PaddingChanged += value;
            }
            remove {
                base.PaddingChanged -= value;
            }
        }
        event PaintEventHandler IControl.Paint {
            add {
                base.Paint += value;
            }
            remove {
                base.Paint -= value;
            }
        }
        /// <summary>
        /// Setting Parent adds the control to that parent's Controls collection, and setting it to
        /// null removes the control from its current parent.
        /// </summary>
        Control IControl.Parent {
            get {
                return base.Parent;
            }
            set {
                base.Parent = value;
            }
        }
        event EventHandler IControl.ParentChanged {
            add {
                base.ParentChanged += value;
            }
            remove {
                base.ParentChanged -= value;
            }
        }
        /// <summary>
        /// PreferredSize is computed by the base control on each read and cannot be set here.
        /// </summary>
        Size IControl.PreferredSize {
            get {
                return base.PreferredSize;
            }
        }
        string IControl.ProductName {
            get {
                return base.ProductName;
            }
        }
        string IControl.ProductVersion {
            get {
                return base.ProductVersion;
            }
        }
        event QueryAccessibilityHelpEventHandler IControl.QueryAccessibilityHelp {
            add {
                base.QueryAccessibilityHelp += value;
            }
            remove {
                base.QueryAccessibilityHelp -= value;
            }
        }
        event QueryContinueDragEventHandler IControl.QueryContinueDrag {
            add {
                base.QueryContinueDrag += value;
            }
            remove {
                base.QueryContinueDrag -= value;
            }
        }
        /// <summary>
        /// True while the base class destroys and recreates the handle, so handle events seen
        /// during that time are part of the recreation.
        /// </summary>
        bool IControl.RecreatingHandle {
            get {
                return base.RecreatingHandle;
            }
        }
        /// <summary>
        /// Setting Region clips the control's window to that shape, and drawing outside it is not
        /// shown.
        /// </summary>
        Region IControl.Region {
            get {
                return base.Region;
            }
            set {
                base.Region = value;
            }
        }
        event EventHandler IControl.RegionChanged {
            add {
                base.RegionChanged += value;
            }
            remove {
                base.RegionChanged -= value;
            }
        }
        event EventHandler IControl.Resize {
            add {
                base.Resize += value;
            }
            remove {
                base.Resize -= value;
            }
        }
        event EventHandler IControl.RightToLeftChanged {
            add {
                base.RightToLeftChanged += value;
            }
            remove {
                base.RightToLeftChanged -= value;
            }
        }
        /// <summary>
        /// Right is Left plus Width; for example, Left 12 and Width 120 give 132.
        /// </summary>
        int IControl.Right {
            get {
                return base.Right;
            }
        }
        Size IControl.Size {
            get {
                return base.Size;
            }
            set {
                base.Size = value;
            }
        }
        event EventHandler IControl.SizeChanged {
            add {
                base.SizeChanged += value;
            }
            remove {
                base.SizeChanged -= value;
            }
        }
        event EventHandler IControl.StyleChanged {
            add {
                base.StyleChanged += value;
            }
            remove {
                base.StyleChanged -= value;
            }
        }
        event EventHandler IControl.SystemColorsChanged {
            add {
                base.SystemColorsChanged += value;
            }
            remove {
                base.SystemColorsChanged -= value;
            }
        }
        int IControl.TabIndex {
            get {
                return base.TabIndex;
            }
            set {
                base.TabIndex = value;
            }
        }
        event EventHandler IControl.TabIndexChanged {
            add {
                base.TabIndexChanged += value;
            }
            remove {
                base.TabIndexChanged -= value;
            }
        }
        bool IControl.TabStop {
            get {
                return base.TabStop;
            }
            set {
                base.TabStop = value;
            }
        }
        event EventHandler IControl.TabStopChanged {
            add {
                base.TabStopChanged += value;
            }
            remove {
                base.TabStopChanged -= value;
            }
        }
        /// <summary>
        /// This is the base TextChanged for the ComboBox Text property. It is separate from the
        /// ValueTextChanged event declared in this class.
        /// </summary>
        event EventHandler IControl.TextChanged {
            add {
                base.TextChanged += value;
            }
            remove {
                base.TextChanged -= value;
            }
        }
        object IControl.Tag {
            get {
                return base.Tag;
            }
            set {
                base.Tag = value;
            }
        }
        int IControl.Top {
            get {
                return base.Top;
            }
            set {
                base.Top = value;
            }
        }
        Control IControl.TopLevelControl {
            get {
                return base.TopLevelControl;
            }
        }
        bool IControl.UseWaitCursor {
            get {
                return base.UseWaitCursor;
            }
            set {
                base.UseWaitCursor = value;
            }
        }
        /// <summary>
        /// Validating fires before Validated, and a handler that sets Cancel to true in Validating
        /// stops Validated and keeps focus on the control.
        /// </summary>
        event EventHandler IControl.Validated {
            add {
                base.Validated += value;
            }
            remove {
                base.Validated -= value;
            }
        }
        event CancelEventHandler IControl.Validating {
            add {
                base.Validating += value;
            }
            remove {
                base.Validating -= value;
            }
        }
        /// <summary>
        /// The getter reports false when any parent is hidden, even if this control's own setting
        /// is true.
        /// </summary>
        bool IControl.Visible {
            get {
                return base.Visible;
            }
            set {
                base.Visible = value;
            }
        }
        event EventHandler IControl.VisibleChanged {
            add {
                base.VisibleChanged += value;
            }
            remove {
                base.VisibleChanged -= value;
            }
        }
        int IControl.Width {
            get {
                return base.Width;
            }
            set {
                base.Width = value;
            }
        }
        /// <summary>
        /// PerformLayout applies layout immediately. The overload names the control and property
        /// that triggered it, and layout handlers receive those in LayoutEventArgs.
        /// </summary>
        void IControl.PerformLayout() {
            base.PerformLayout();
        }
        void IControl.PerformLayout(Control affectedControl, string affectedProperty) {
            base.PerformLayout(affectedControl, affectedProperty);
        }
        /// <summary>
        /// PointToClient and PointToScreen convert between screen coordinates and this control's
        /// client coordinates, and the rectangle versions do the same for rectangles.
        /// </summary>
        Point IControl.PointToClient(Point p) {
            return base.PointToClient(p);
        }
        Point IControl.PointToScreen(Point p) {
            return base.PointToScreen(p);
        }
        Rectangle IControl.RectangleToClient(Rectangle r) {
            return base.RectangleToClient(r);
        }
        Rectangle IControl.RectangleToScreen(Rectangle r) {
            return base.RectangleToScreen(r);
        }
        /// <summary>
        /// Makes every control bound to the BindingSource re-read all of its items and values.
        /// </summary>
        void IControl.ResetBindings() {
            base.ResetBindings();
        }
        void IControl.ResetImeMode() {
            base.ResetImeMode();
        }
        /// <summary>
        /// Each ResumeLayout must match an earlier SuspendLayout. The parameterless form runs
        /// pending layout, and false skips it.
        /// </summary>
        void IControl.ResumeLayout() {
            base.ResumeLayout();
        }
        void IControl.ResumeLayout(bool performLayout) {
            base.ResumeLayout(performLayout);
        }
        /// <summary>
        /// Scale(ratio) applies one factor to both axes, so 2 doubles size and location; Scale(dx,
        /// dy) and Scale(SizeF) scale the axes separately.
        /// </summary>
        void IControl.Scale(float ratio) {
            base.Scale(ratio);
        }
        void IControl.Scale(SizeF factor) {
            base.Scale(factor);
        }
        void IControl.Scale(float dx, float dy) {
            base.Scale(dx, dy);
        }
        /// <summary>
        /// Select activates the control without the Focus return value.
        /// </summary>
        void IControl.Select() {
            base.Select();
        }
        /// <summary>
        /// Moves focus to the next control after ctl; wrap restarts at the first control after the
        /// last, and the result is false if no control was selected.
        /// </summary>
        bool IControl.SelectNextControl(Control ctl, bool forward, bool tabStopOnly, bool nested, bool wrap) {
            return base.SelectNextControl(ctl, forward, tabStopOnly, nested, wrap);
        }
        void IControl.SendToBack() {
            base.SendToBack();
        }
        void IControl.SetBounds(int x, int y, int width, int height) {
            base.SetBounds(x, y, width, height);
        }
        /// <summary>
        /// Only the components flagged in specified are applied; for example, BoundsSpecified.Width
        /// changes the width and ignores x, y and height.
        /// </summary>
        void IControl.SetBounds(int x, int y, int width, int height, BoundsSpecified specified) {
            base.SetBounds(x, y, width, height, specified);
        }
        void IControl.Show() {
            base.Show();
        }
        /// <summary>
        /// Stops layout logic until the matching ResumeLayout, which lets several size or position
        /// changes be applied with a single layout pass.
        /// </summary>
        void IControl.SuspendLayout() {
            base.SuspendLayout();
        }
        /// <summary>
        /// Update paints any areas already invalidated right away rather than waiting for the
        /// message loop.
        /// </summary>
        void IControl.Update() {
            base.Update();
        }

        #endregion
               
    }

    #endregion

}
