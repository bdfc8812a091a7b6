/*
 * Adds a hint string to the standard TextBox. The hint, its colour, its italic flag, the text
 * without the hint and whether the hint is showing are all read from and written to a
 * PromptTextHelper that is built around this control. The helper's ValueTextChanged is raised
 * again as this control's own event, with the control as sender. PromptTextChanged is raised here
 * after every PromptText assignment, and parent font changes are passed to the helper once the
 * base TextBox has handled them. The ITextControl and IControl members forward to the inherited
 * TextBox and Control members of the same name, so code that holds only those interfaces can drive
 * the control without the class gaining new public members.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using RichControlLibrary.Internal;

namespace RichControlLibrary
{
    /// <summary>
    /// TextBoxの機能に加えて、入力ヒントの文字列を表示できるテキストボックスです
    /// </summary>
    [DefaultEvent("ValueTextChanged")]
    public class TextBoxPrompt : TextBox, ITextControl, IControl, IPromptText
    {
        #region Field

        /// <summary>
        /// This is the only state the class adds. It is assigned once in the constructor and never
        /// replaced, so every prompt property reads through it without a null check, and all hint
        /// behaviour lives in the helper rather than here.
        /// </summary>
        private PromptTextHelper _promptTextHelper;

        #endregion

        #region Constructor

        /// <summary>
        /// TextBoxPromptクラスのインスタンスを初期化します
        /// </summary>
        public TextBoxPrompt()
        {
            // Passing this gives the helper the control it serves. The base TextBox constructor
            // has already finished by this point, so the helper receives a fully constructed
            // TextBox.
            this._promptTextHelper = new PromptTextHelper(this);

            // The subscription is made after the helper is built, so a ValueTextChanged that the
            // helper raises inside its own constructor is not forwarded. The helper is owned by
            // this control for its whole life, which is why nothing here ever unsubscribes.
            this._promptTextHelper.ValueTextChanged += _helper_ValueTextChanged;
        }

        #endregion

        #region Event

        /// <summary>
        /// コントロールのValueTextプロパティが変更されたときに発生します
        /// </summary>
        public event EventHandler ValueTextChanged;
        /// <summary>
        /// コントロールのPromptTextプロパティが変更されたときに発生します
        /// </summary>
        public event EventHandler PromptTextChanged;

        #endregion

        #region Property

        #region Value

        /// <summary>
        /// コントロールの入力ヒントの文字列を取得または設定します
        /// </summary>
        [DefaultValue("Enter text here")]
        [Localizable(true)]
        public string PromptText
        {
            // Returns whatever the helper holds. The DefaultValue attribute above only tells the
            // designer which value needs no serialisation; it does not itself put that string into
            // the helper.
            get
            {
                return this._promptTextHelper.PromptText;
            }
            set
            {
                // The helper is updated first, so PromptTextChanged handlers already read the new
                // value when they query PromptText.
                this._promptTextHelper.PromptText = value;

                // Raised on every assignment with no comparison against the old value, so
                // assigning the same string twice fires the event twice.
                this.OnPromptTextChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// 入力ヒントの文字列を含まないコントロールに関連付けられているテキストを取得または設定します
        /// </summary>
        [Browsable(false)]
        public string ValueText
        {
            // Browsable(false) keeps this out of the property grid, so it is set from code only.
            // It sits beside the inherited Text, which stays reachable unchanged.
            get
            {
                return this._promptTextHelper.ValueText;
            }
            // Unlike PromptText, assigning here raises nothing in this class. Subscribers hear of
            // the change only if the helper raises its own ValueTextChanged, which
            // _helper_ValueTextChanged then forwards.
            set
            {
                this._promptTextHelper.ValueText = value;
            }
        }

        #endregion

        #region Appearance

        /// <summary>
        /// コントロールの入力ヒントの文字列に使用される前景色を取得または設定します
        /// </summary>
        [DefaultValue(typeof(Color), "GrayText")]
        public Color PromptForeColor
        {
            // There is no change event for this colour or for ShowPromptInItalic. The GrayText
            // default named in the attribute tells the designer what not to serialise; it is not
            // applied by this code.
            get
            {
                return this._promptTextHelper.PromptForeColor;
            }
            set
            {
                // Stored in the helper with no event raised here. Whether the control repaints for
                // the new colour is decided by the helper.
                this._promptTextHelper.PromptForeColor = value;
            }
        }

        /// <summary>
        /// 入力ヒントの文字列を斜体で表示するかどうかを、値を取得または設定します
        /// </summary>
        [DefaultValue(true)]
        [Localizable(true)]
        public bool ShowPromptInItalic
        {
            // Marked Localizable, so the designer writes this flag into the form's resources
            // rather than into code, and each culture can choose italics separately.
            get
            {
                return this._promptTextHelper.ShowPromptInItalic;
            }
            set
            {
                // Passed straight to the helper. As with PromptForeColor, nothing in this class
                // invalidates the control after the change.
                this._promptTextHelper.ShowPromptInItalic = value;
            }
        }

        #endregion

        #region Get Only

        /// <summary>
        /// コントロールに入力ヒントの文字列が表示されているかどうかの値を取得します
        /// </summary>
        public bool IsPromptDisplaying
        {
            // Read-only with no setter, so code outside the helper cannot force the hint on or off
            // through this property.
            get
            {
                return this._promptTextHelper.IsPromptDisplaying;
            }
        }

        #endregion

        #endregion

        #region Method

        #region protected virtual

        /// <summary>
        /// ValueTextChangedイベントを発生させます
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected virtual void OnValueTextChanged(EventArgs e)
        {
            // A null delegate means there are no subscribers, and then nothing happens. A derived
            // class that overrides this method without calling base stops the event from reaching
            // subscribers.
            if (this.ValueTextChanged != null)
            {
                // The sender is this control, so handlers see the TextBoxPrompt and never the
                // helper that first raised the change.
                this.ValueTextChanged(this, e);
            }
        }

        /// <summary>
        /// PromptTextChangedイベントを発生させます
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected virtual void OnPromptTextChanged(EventArgs e)
        {
            // Called from the PromptText setter after the helper already holds the new value. An
            // override can run code before or after calling base to act around the subscribers.
            if (this.PromptTextChanged != null)
            {
                // As with ValueTextChanged, the sender is this control and the args are whatever
                // the caller passed, which is EventArgs.Empty from the PromptText setter.
                this.PromptTextChanged(this, e);
            }
        }

        #endregion

        #endregion

        #region Helper Event

        /// <summary>
        /// Bridges the helper's event to the public one. The helper's sender is dropped and its
        /// args are passed on unchanged, going through the overridable OnValueTextChanged so that
        /// derived classes can intercept the event.
        /// </summary>
        void _helper_ValueTextChanged(object sender, EventArgs e)
        {
            this.OnValueTextChanged(e);
        }

        #endregion

        #region Appearance Event

        /// <summary>
        /// ParentFontプロパティの値が変更されたときに発生します
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnParentFontChanged(EventArgs e)
        {
            // The base call runs first, so the inherited font handling has finished before the
            // helper looks at the parent's appearance.
            base.OnParentFontChanged(e);

            // Lets the helper react to the parent's new font. Only parent font changes are passed
            // on here; other parent changes, such as colours, reach the helper through no override
            // in this class.
            this._promptTextHelper.CheckParentAppearance();
        }

        #endregion

        #region ITextControl.メンバ

        /// <summary>
        /// Because this is an explicit implementation, member lookup on the class does not find it,
        /// so the call inside resolves to TextBox.Select(int, int) rather than calling itself. The
        /// emStart and emLength values reach the inherited method unchanged, with no range check
        /// here.
        /// </summary>
        void ITextControl.Select(int emStart, int emLength)
        {
            this.Select(emStart, emLength);
        }

        /// <summary>
        /// Reached only through an ITextControl reference. The inherited TextBox.SelectAll does the
        /// work, so the result matches calling it on the control directly.
        /// </summary>
        void ITextControl.SelectAll()
        {
            this.SelectAll();
        }

        #endregion

        #region IControl.メンバ

        /// <summary>
        /// From here on, each IControl member forwards to the inherited Control member of the same
        /// name, so callers typed as IControl reach them; none of them adds checks or state. This
        /// getter is read-only through the interface.
        /// </summary>
        System.Windows.Forms.AccessibleObject IControl.AccessibilityObject
        {
            get { return this.AccessibilityObject; }
        }

        /// <summary>
        /// The accessibility strings are stored by the inherited Control, so a value set through
        /// IControl and a value set on the class are one and the same.
        /// </summary>
        string IControl.AccessibleDefaultActionDescription
        {
            get
            {
                return this.AccessibleDefaultActionDescription;
            }
            set
            {
                this.AccessibleDefaultActionDescription = value;
            }
        }

        /// <summary>
        /// Same pass-through as above; reading after writing through either path returns the last
        /// value written.
        /// </summary>
        string IControl.AccessibleDescription
        {
            get
            {
                return this.AccessibleDescription;
            }
            set
            {
                this.AccessibleDescription = value;
            }
        }

        /// <summary>
        /// Forwarded as-is; the name is held by Control, not copied into this class.
        /// </summary>
        string IControl.AccessibleName
        {
            get
            {
                return this.AccessibleName;
            }
            set
            {
                this.AccessibleName = value;
            }
        }

        /// <summary>
        /// Forwarded unchanged; the inherited property holds the role.
        /// </summary>
        System.Windows.Forms.AccessibleRole IControl.AccessibleRole
        {
            get
            {
                return this.AccessibleRole;
            }
            set
            {
                this.AccessibleRole = value;
            }
        }

        /// <summary>
        /// Read-only through the interface. Control computes it as Top plus Height; for example,
        /// Top 10 and Height 20 give 30.
        /// </summary>
        int IControl.Bottom
        {
            get { return this.Bottom; }
        }

        /// <summary>
        /// Write-only through the interface. Callers holding only IControl can set the bounds, but
        /// to read them back they must use Location and Size.
        /// </summary>
        System.Drawing.Rectangle IControl.Bounds
        {
            set
            {
                this.Bounds = value;
            }
        }

        /// <summary>
        /// Read-only; Control works it out from this control's own state and its parents' state, so
        /// the result can change without this control being touched.
        /// </summary>
        bool IControl.CanFocus
        {
            get { return this.CanFocus; }
        }

        /// <summary>
        /// Read-only, derived by Control in the same way as CanFocus.
        /// </summary>
        bool IControl.CanSelect
        {
            get { return this.CanSelect; }
        }

        /// <summary>
        /// Setting this to true sends mouse input to this control until capture is released; the
        /// value is forwarded unchanged.
        /// </summary>
        bool IControl.Capture
        {
            get
            {
                return this.Capture;
            }
            set
            {
                this.Capture = value;
            }
        }

        /// <summary>
        /// Forwarded to the inherited property, which decides whether focus entering this control
        /// triggers validation of the control losing focus.
        /// </summary>
        bool IControl.CausesValidation
        {
            get
            {
                return this.CausesValidation;
            }
            set
            {
                this.CausesValidation = value;
            }
        }

        /// <summary>
        /// Read-only: the client area in the control's own coordinates, as Control reports it.
        /// </summary>
        System.Drawing.Rectangle IControl.ClientRectangle
        {
            get { return this.ClientRectangle; }
        }

        /// <summary>
        /// Read and written through Control; setting it resizes the whole control around the new
        /// client area.
        /// </summary>
        System.Drawing.Size IControl.ClientSize
        {
            get
            {
                return this.ClientSize;
            }
            set
            {
                this.ClientSize = value;
            }
        }

        /// <summary>
        /// CompanyName, ProductName and ProductVersion are read-only here and come from Control,
        /// which reads them from the assembly that defines the control's type.
        /// </summary>
        string IControl.CompanyName
        {
            get { return this.CompanyName; }
        }

        /// <summary>
        /// Read-only; Control reports true when this control or one of its children has focus.
        /// </summary>
        bool IControl.ContainsFocus
        {
            get { return this.ContainsFocus; }
        }

        /// <summary>
        /// Returns the inherited collection itself, so adding or removing through it changes this
        /// control's children.
        /// </summary>
        System.Windows.Forms.Control.ControlCollection IControl.Controls
        {
            get { return this.Controls; }
        }

        /// <summary>
        /// Created, Disposing, IsDisposed, IsHandleCreated and RecreatingHandle are read-only
        /// lifecycle flags that let IControl callers check state before using the control.
        /// </summary>
        bool IControl.Created
        {
            get { return this.Created; }
        }

        bool IControl.Disposing
        {
            get { return this.Disposing; }
        }

        /// <summary>
        /// Forwarded unchanged; Control raises EnabledChanged, which is reachable through the event
        /// accessors below.
        /// </summary>
        bool IControl.Enabled
        {
            get
            {
                return this.Enabled;
            }
            set
            {
                this.Enabled = value;
            }
        }

        /// <summary>
        /// Read-only; true when Controls is not empty.
        /// </summary>
        bool IControl.HasChildren
        {
            get { return this.HasChildren; }
        }

        /// <summary>
        /// Width and Height setters resize the control through Control.
        /// </summary>
        int IControl.Height
        {
            get
            {
                return this.Height;
            }
            set
            {
                this.Height = value;
            }
        }

        /// <summary>
        /// Forwarded to the inherited input-method setting.
        /// </summary>
        System.Windows.Forms.ImeMode IControl.ImeMode
        {
            get
            {
                return this.ImeMode;
            }
            set
            {
                this.ImeMode = value;
            }
        }

        /// <summary>
        /// Forwarded unchanged to Control's flag.
        /// </summary>
        bool IControl.IsAccessible
        {
            get
            {
                return this.IsAccessible;
            }
            set
            {
                this.IsAccessible = value;
            }
        }

        /// <summary>
        /// Read-only lifecycle flag; see Created above.
        /// </summary>
        bool IControl.IsDisposed
        {
            get { return this.IsDisposed; }
        }

        /// <summary>
        /// Read-only; lets IControl callers check for a handle before calling Invoke or BeginInvoke
        /// below.
        /// </summary>
        bool IControl.IsHandleCreated
        {
            get { return this.IsHandleCreated; }
        }

        /// <summary>
        /// Read-only, as reported by Control.
        /// </summary>
        bool IControl.IsMirrored
        {
            get { return this.IsMirrored; }
        }

        /// <summary>
        /// Left and Top setters move the control by changing one coordinate through Control.
        /// </summary>
        int IControl.Left
        {
            get
            {
                return this.Left;
            }
            set
            {
                this.Left = value;
            }
        }

        /// <summary>
        /// Forwarded as a whole point.
        /// </summary>
        System.Drawing.Point IControl.Location
        {
            get
            {
                return this.Location;
            }
            set
            {
                this.Location = value;
            }
        }

        /// <summary>
        /// Margin and Padding are forwarded to the inherited layout values.
        /// </summary>
        System.Windows.Forms.Padding IControl.Margin
        {
            get
            {
                return this.Margin;
            }
            set
            {
                this.Margin = value;
            }
        }

        /// <summary>
        /// Forwarded unchanged.
        /// </summary>
        string IControl.Name
        {
            get
            {
                return this.Name;
            }
            set
            {
                this.Name = value;
            }
        }

        /// <summary>
        /// Forwarded unchanged; see Margin above.
        /// </summary>
        System.Windows.Forms.Padding IControl.Padding
        {
            get
            {
                return this.Padding;
            }
            set
            {
                this.Padding = value;
            }
        }

        /// <summary>
        /// Assigning a parent adds this control to that parent's Controls, and assigning null
        /// removes it, as Control does.
        /// </summary>
        System.Windows.Forms.Control IControl.Parent
        {
            get
            {
                return this.Parent;
            }
            set
            {
                this.Parent = value;
            }
        }

        /// <summary>
        /// Read-only, computed by the inherited TextBox.
        /// </summary>
        System.Drawing.Size IControl.PreferredSize
        {
            get { return this.PreferredSize; }
        }

        /// <summary>
        /// Read-only; see CompanyName above.
        /// </summary>
        string IControl.ProductName
        {
            get { return this.ProductName; }
        }

        /// <summary>
        /// Read-only; see CompanyName above.
        /// </summary>
        string IControl.ProductVersion
        {
            get { return this.ProductVersion; }
        }

        /// <summary>
        /// Read-only lifecycle flag; see Created above.
        /// </summary>
        bool IControl.RecreatingHandle
        {
            get { return this.RecreatingHandle; }
        }

        /// <summary>
        /// Forwarded as the same Region object; nothing here copies or disposes it.
        /// </summary>
        System.Drawing.Region IControl.Region
        {
            get
            {
                return this.Region;
            }
            set
            {
                this.Region = value;
            }
        }

        /// <summary>
        /// Read-only; Control computes it as Left plus Width.
        /// </summary>
        int IControl.Right
        {
            get { return this.Right; }
        }

        /// <summary>
        /// Forwarded as a whole size.
        /// </summary>
        System.Drawing.Size IControl.Size
        {
            get
            {
                return this.Size;
            }
            set
            {
                this.Size = value;
            }
        }

        /// <summary>
        /// TabIndex and TabStop decide this control's place in the focus order through Control.
        /// </summary>
        int IControl.TabIndex
        {
            get
            {
                return this.TabIndex;
            }
            set
            {
                this.TabIndex = value;
            }
        }

        /// <summary>
        /// Forwarded unchanged.
        /// </summary>
        bool IControl.TabStop
        {
            get
            {
                return this.TabStop;
            }
            set
            {
                this.TabStop = value;
            }
        }

        /// <summary>
        /// Forwarded to Control's general-purpose slot; this class never reads it itself.
        /// </summary>
        object IControl.Tag
        {
            get
            {
                return this.Tag;
            }
            set
            {
                this.Tag = value;
            }
        }

        /// <summary>
        /// See Left above.
        /// </summary>
        int IControl.Top
        {
            get
            {
                return this.Top;
            }
            set
            {
                this.Top = value;
            }
        }

        /// <summary>
        /// Read-only; null when the control is not inside a top-level container.
        /// </summary>
        System.Windows.Forms.Control IControl.TopLevelControl
        {
            get { return this.TopLevelControl; }
        }

        /// <summary>
        /// Forwarded unchanged.
        /// </summary>
        bool IControl.UseWaitCursor
        {
            get
            {
                return this.UseWaitCursor;
            }
            set
            {
                this.UseWaitCursor = value;
            }
        }

        /// <summary>
        /// The setter stores this control's own flag, but Control's getter returns false while a
        /// parent is hidden, so a value read back can differ from the value just set.
        /// </summary>
        bool IControl.Visible
        {
            get
            {
                return this.Visible;
            }
            set
            {
                this.Visible = value;
            }
        }

        /// <summary>
        /// See Height above.
        /// </summary>
        int IControl.Width
        {
            get
            {
                return this.Width;
            }
            set
            {
                this.Width = value;
            }
        }

        /// <summary>
        /// The event accessors hand handlers to the inherited events. A handler added through
        /// IControl can be removed through IControl or directly on the control, and it runs
        /// together with that event's other handlers.
        /// </summary>
        event EventHandler IControl.AutoSizeChanged
        {
            add
            {
                this.AutoSizeChanged += value;
            }
            remove
            {
                this.AutoSizeChanged -= value;
            }
        }

        /// <summary>
        /// Same add and remove forwarding as AutoSizeChanged.
        /// </summary>
        event EventHandler IControl.BackColorChanged
        {
            add
            {
                this.BackColorChanged += value;
            }
            remove
            {
                this.BackColorChanged -= value;
            }
        }

        event EventHandler IControl.BackgroundImageChanged
        {
            add
            {
                this.BackgroundImageChanged += value;
            }
            remove
            {
                this.BackgroundImageChanged -= value;
            }
        }

        event EventHandler IControl.BackgroundImageLayoutChanged
        {
            add
            {
                this.BackgroundImageLayoutChanged += value;
            }
            remove
            {
                this.BackgroundImageLayoutChanged -= value;
            }
        }

        event EventHandler IControl.BindingContextChanged
        {
            add
            {
                this.BindingContextChanged += value;
            }
            remove
            {
                this.BindingContextChanged -= value;
            }
        }

        event EventHandler IControl.CausesValidationChanged
        {
            add
            {
                this.CausesValidationChanged += value;
            }
            remove
            {
                this.CausesValidationChanged -= value;
            }
        }

        /// <summary>
        /// The delegate type differs, but the forwarding is the same as for the events above.
        /// </summary>
        event System.Windows.Forms.UICuesEventHandler IControl.ChangeUICues
        {
            add
            {
                this.ChangeUICues += value;
            }
            remove
            {
                this.ChangeUICues -= value;
            }
        }

        event EventHandler IControl.Click
        {
            add
            {
                this.Click += value;
            }
            remove
            {
                this.Click -= value;
            }
        }

        event EventHandler IControl.ClientSizeChanged
        {
            add
            {
                this.ClientSizeChanged += value;
            }
            remove
            {
                this.ClientSizeChanged -= value;
            }
        }

        event EventHandler IControl.ContextMenuChanged
        {
            add
            {
                this.ContextMenuChanged += value;
            }
            remove
            {
                this.ContextMenuChanged -= value;
            }
        }

        event EventHandler IControl.ContextMenuStripChanged
        {
            add
            {
                this.ContextMenuStripChanged += value;
            }
            remove
            {
                this.ContextMenuStripChanged -= value;
            }
        }

        /// <summary>
        /// ControlAdded and ControlRemoved follow changes to this control's own Controls
        /// collection.
        /// </summary>
        event System.Windows.Forms.ControlEventHandler IControl.ControlAdded
        {
            add
            {
                this.ControlAdded += value;
            }
            remove
            {
                this.ControlAdded -= value;
            }
        }

        event System.Windows.Forms.ControlEventHandler IControl.ControlRemoved
        {
            add
            {
                this.ControlRemoved += value;
            }
            remove
            {
                this.ControlRemoved -= value;
            }
        }

        event EventHandler IControl.CursorChanged
        {
            add
            {
                this.CursorChanged += value;
            }
            remove
            {
                this.CursorChanged -= value;
            }
        }

        event EventHandler IControl.DockChanged
        {
            add
            {
                this.DockChanged += value;
            }
            remove
            {
                this.DockChanged -= value;
            }
        }

        event EventHandler IControl.DoubleClick
        {
            add
            {
                this.DoubleClick += value;
            }
            remove
            {
                this.DoubleClick -= value;
            }
        }

        /// <summary>
        /// The four drag events are forwarded; whether they are raised depends on the inherited
        /// AllowDrop setting.
        /// </summary>
        event System.Windows.Forms.DragEventHandler IControl.DragDrop
        {
            add
            {
                this.DragDrop += value;
            }
            remove
            {
                this.DragDrop -= value;
            }
        }

        event System.Windows.Forms.DragEventHandler IControl.DragEnter
        {
            add
            {
                this.DragEnter += value;
            }
            remove
            {
                this.DragEnter -= value;
            }
        }

        event EventHandler IControl.DragLeave
        {
            add
            {
                this.DragLeave += value;
            }
            remove
            {
                this.DragLeave -= value;
            }
        }

        event System.Windows.Forms.DragEventHandler IControl.DragOver
        {
            add
            {
                this.DragOver += value;
            }
            remove
            {
                this.DragOver -= value;
            }
        }

        event EventHandler IControl.EnabledChanged
        {
            add
            {
                this.EnabledChanged += value;
            }
            remove
            {
                this.EnabledChanged -= value;
            }
        }

        event EventHandler IControl.Enter
        {
            add
            {
                this.Enter += value;
            }
            remove
            {
                this.Enter -= value;
            }
        }

        event EventHandler IControl.FontChanged
        {
            add
            {
                this.FontChanged += value;
            }
            remove
            {
                this.FontChanged -= value;
            }
        }

        event EventHandler IControl.ForeColorChanged
        {
            add
            {
                this.ForeColorChanged += value;
            }
            remove
            {
                this.ForeColorChanged -= value;
            }
        }

        event System.Windows.Forms.GiveFeedbackEventHandler IControl.GiveFeedback
        {
            add
            {
                this.GiveFeedback += value;
            }
            remove
            {
                this.GiveFeedback -= value;
            }
        }

        /// <summary>
        /// GotFocus and LostFocus are forwarded alongside Enter and Leave; all four are separate
        /// inherited events.
        /// </summary>
        event EventHandler IControl.GotFocus
        {
            add
            {
                this.GotFocus += value;
            }
            remove
            {
                this.GotFocus -= value;
            }
        }

        event EventHandler IControl.HandleCreated
        {
            add
            {
                this.HandleCreated += value;
            }
            remove
            {
                this.HandleCreated -= value;
            }
        }

        event EventHandler IControl.HandleDestroyed
        {
            add
            {
                this.HandleDestroyed += value;
            }
            remove
            {
                this.HandleDestroyed -= value;
            }
        }

        event System.Windows.Forms.HelpEventHandler IControl.HelpRequested
        {
            add
            {
                this.HelpRequested += value;
            }
            remove
            {
                this.HelpRequested -= value;
            }
        }

        event EventHandler IControl.ImeModeChanged
        {
            add
            {
                this.ImeModeChanged += value;
            }
            remove
            {
                this.ImeModeChanged -= value;
            }
        }

        event System.Windows.Forms.InvalidateEventHandler IControl.Invalidated
        {
            add
            {
                this.Invalidated += value;
            }
            remove
            {
                this.Invalidated -= value;
            }
        }

        /// <summary>
        /// KeyDown, KeyPress and KeyUp reach the inherited keyboard events; this class handles no
        /// keys itself.
        /// </summary>
        event System.Windows.Forms.KeyEventHandler IControl.KeyDown
        {
            add
            {
                this.KeyDown += value;
            }
            remove
            {
                this.KeyDown -= value;
            }
        }

        event System.Windows.Forms.KeyPressEventHandler IControl.KeyPress
        {
            add
            {
                this.KeyPress += value;
            }
            remove
            {
                this.KeyPress -= value;
            }
        }

        event System.Windows.Forms.KeyEventHandler IControl.KeyUp
        {
            add
            {
                this.KeyUp += value;
            }
            remove
            {
                this.KeyUp -= value;
            }
        }

        event System.Windows.Forms.LayoutEventHandler IControl.Layout
        {
            add
            {
                this.Layout += value;
            }
            remove
            {
                this.Layout -= value;
            }
        }

        event EventHandler IControl.Leave
        {
            add
            {
                this.Leave += value;
            }
            remove
            {
                this.Leave -= value;
            }
        }

        event EventHandler IControl.LocationChanged
        {
            add
            {
                this.LocationChanged += value;
            }
            remove
            {
                this.LocationChanged -= value;
            }
        }

        event EventHandler IControl.LostFocus
        {
            add
            {
                this.LostFocus += value;
            }
            remove
            {
                this.LostFocus -= value;
            }
        }

        event EventHandler IControl.MarginChanged
        {
            add
            {
                this.MarginChanged += value;
            }
            remove
            {
                this.MarginChanged -= value;
            }
        }

        event EventHandler IControl.MouseCaptureChanged
        {
            add
            {
                this.MouseCaptureChanged += value;
            }
            remove
            {
                this.MouseCaptureChanged -= value;
            }
        }

        /// <summary>
        /// The mouse events below are forwarded one by one with their own delegate types.
        /// </summary>
        event System.Windows.Forms.MouseEventHandler IControl.MouseClick
        {
            add
            {
                this.MouseClick += value;
            }
            remove
            {
                this.MouseClick -= value;
            }
        }

        event System.Windows.Forms.MouseEventHandler IControl.MouseDoubleClick
        {
            add
            {
                this.MouseDoubleClick += value;
            }
            remove
            {
                this.MouseDoubleClick -= value;
            }
        }

        event System.Windows.Forms.MouseEventHandler IControl.MouseDown
        {
            add
            {
                this.MouseDown += value;
            }
            remove
            {
                this.MouseDown -= value;
            }
        }

        event EventHandler IControl.MouseEnter
        {
            add
            {
                this.MouseEnter += value;
            }
            remove
            {
                this.MouseEnter -= value;
            }
        }

        event EventHandler IControl.MouseHover
        {
            add
            {
                this.MouseHover += value;
            }
            remove
            {
                this.MouseHover -= value;
            }
        }

        event EventHandler IControl.MouseLeave
        {
            add
            {
                this.MouseLeave += value;
            }
            remove
            {
                this.MouseLeave -= value;
            }
        }

        event System.Windows.Forms.MouseEventHandler IControl.MouseMove
        {
            add
            {
                this.MouseMove += value;
            }
            remove
            {
                this.MouseMove -= value;
            }
        }

        event System.Windows.Forms.MouseEventHandler IControl.MouseUp
        {
            add
            {
                this.MouseUp += value;
            }
            remove
            {
                this.MouseUp -= value;
            }
        }

        event System.Windows.Forms.MouseEventHandler IControl.MouseWheel
        {
            add
            {
                this.MouseWheel += value;
            }
            remove
            {
                this.MouseWheel -= value;
            }
        }

        event EventHandler IControl.Move
        {
            add
            {
                this.Move += value;
            }
            remove
            {
                this.Move -= value;
            }
        }

        event EventHandler IControl.PaddingChanged
        {
            add
            {
                this.PaddingChanged += value;
            }
            remove
            {
                this.PaddingChanged -= value;
            }
        }

        /// <summary>
        /// Handlers added here go to the inherited Paint event; this class adds no drawing of its
        /// own.
        /// </summary>
        event System.Windows.Forms.PaintEventHandler IControl.Paint
        {
            add
            {
                this.Paint += value;
            }
            remove
            {
                this.Paint -= value;
            }
        }

        event EventHandler IControl.ParentChanged
        {
            add
            {
                this.ParentChanged += value;
            }
            remove
            {
                this.ParentChanged -= value;
            }
        }

        event System.Windows.Forms.QueryAccessibilityHelpEventHandler IControl.QueryAccessibilityHelp
        {
            add
            {
                this.QueryAccessibilityHelp += value;
            }
            remove
            {
                this.QueryAccessibilityHelp -= value;
            }
        }

        event System.Windows.Forms.QueryContinueDragEventHandler IControl.QueryContinueDrag
        {
            add
            {
                this.QueryContinueDrag += value;
            }
            remove
            {
                this.QueryContinueDrag -= value;
            }
        }

        event EventHandler IControl.RegionChanged
        {
            add
            {
                this.RegionChanged += value;
            }
            remove
            {
                this.RegionChanged -= value;
            }
        }

        event EventHandler IControl.Resize
        {
            add
            {
                this.Resize += value;
            }
            remove
            {
                this.Resize -= value;
            }
        }

        event EventHandler IControl.RightToLeftChanged
        {
            add
            {
                this.RightToLeftChanged += value;
            }
            remove
            {
                this.RightToLeftChanged -= value;
            }
        }

        event EventHandler IControl.SizeChanged
        {
            add
            {
                this.SizeChanged += value;
            }
            remove
            {
                this.SizeChanged -= value;
            }
        }

        event EventHandler IControl.StyleChanged
        {
            add
            {
                this.StyleChanged += value;
            }
            remove
            {
                this.StyleChanged -= value;
            }
        }

        event EventHandler IControl.SystemColorsChanged
        {
            add
            {
                this.SystemColorsChanged += value;
            }
            remove
            {
                this.SystemColorsChanged -= value;
            }
        }

        event EventHandler IControl.TabIndexChanged
        {
            add
            {
                this.TabIndexChanged += value;
            }
            remove
            {
                this.TabIndexChanged -= value;
            }
        }

        event EventHandler IControl.TabStopChanged
        {
            add
            {
                this.TabStopChanged += value;
            }
            remove
            {
                this.TabStopChanged -= value;
            }
        }

        /// <summary>
        /// This is the inherited Text event. It is separate from the ValueTextChanged declared in
        /// this class, so subscribing here does not subscribe to that one.
        /// </summary>
        event EventHandler IControl.TextChanged
        {
            add
            {
                this.TextChanged += value;
            }
            remove
            {
                this.TextChanged -= value;
            }
        }

        event EventHandler IControl.Validated
        {
            add
            {
                this.Validated += value;
            }
            remove
            {
                this.Validated -= value;
            }
        }

        /// <summary>
        /// CancelEventHandler: a handler that sets Cancel on the args stops focus from leaving, as
        /// Control defines.
        /// </summary>
        event CancelEventHandler IControl.Validating
        {
            add
            {
                this.Validating += value;
            }
            remove
            {
                this.Validating -= value;
            }
        }

        event EventHandler IControl.VisibleChanged
        {
            add
            {
                this.VisibleChanged += value;
            }
            remove
            {
                this.VisibleChanged -= value;
            }
        }

        /// <summary>
        /// Queues the delegate on the thread that owns the control's handle and returns at once
        /// without waiting for it to run.
        /// </summary>
        IAsyncResult IControl.BeginInvoke(Delegate method)
        {
            return this.BeginInvoke(method);
        }

        void IControl.BringToFront()
        {
            this.BringToFront();
        }

        /// <summary>
        /// Forwarded unchanged; Control returns true when the given control is a descendant of this
        /// one.
        /// </summary>
        bool IControl.Contains(System.Windows.Forms.Control ctl)
        {
            return this.Contains(ctl);
        }

        void IControl.CreateControl()
        {
            this.CreateControl();
        }

        /// <summary>
        /// The caller owns the returned Graphics and must dispose it.
        /// </summary>
        Graphics IControl.CreateGraphics()
        {
            return this.CreateGraphics();
        }

        /// <summary>
        /// Blocks until the drag ends and returns the effect that was performed.
        /// </summary>
        DragDropEffects IControl.DoDragDrop(object data, DragDropEffects allowedEffects)
        {
            return this.DoDragDrop(data, allowedEffects);
        }

        /// <summary>
        /// Renders into a bitmap the caller supplies; the bitmap stays owned by the caller.
        /// </summary>
        void IControl.DrawToBitmap(Bitmap bitmap, Rectangle targetBounds)
        {
            this.DrawToBitmap(bitmap, targetBounds);
        }

        /// <summary>
        /// Returns null when the control is on no form.
        /// </summary>
        System.Windows.Forms.Form IControl.FindForm()
        {
            return this.FindForm();
        }

        /// <summary>
        /// Returns whether focus was set; it can be false when CanFocus is false.
        /// </summary>
        bool IControl.Focus()
        {
            return this.Focus();
        }

        /// <summary>
        /// The point is in this control's client coordinates.
        /// </summary>
        System.Windows.Forms.Control IControl.GetChildAtPoint(Point pt)
        {
            return this.GetChildAtPoint(pt);
        }

        System.Windows.Forms.Control IControl.GetChildAtPoint(Point pt, System.Windows.Forms.GetChildAtPointSkip skipValue)
        {
            return this.GetChildAtPoint(pt, skipValue);
        }

        /// <summary>
        /// Forwarded unchanged to Control.
        /// </summary>
        System.Windows.Forms.IContainerControl IControl.GetContainerControl()
        {
            return this.GetContainerControl();
        }

        /// <summary>
        /// The forward flag chooses the tab-order direction.
        /// </summary>
        System.Windows.Forms.Control IControl.GetNextControl(System.Windows.Forms.Control ctl, bool forward)
        {
            return this.GetNextControl(ctl, forward);
        }

        /// <summary>
        /// Hide and Show change Visible through Control.
        /// </summary>
        void IControl.Hide()
        {
            this.Hide();
        }

        /// <summary>
        /// The Invalidate overloads only mark areas for repainting; Update below forces the paint.
        /// </summary>
        void IControl.Invalidate()
        {
            this.Invalidate();
        }

        void IControl.Invalidate(bool invalidateChildren)
        {
            this.Invalidate(invalidateChildren);
        }

        void IControl.Invalidate(Rectangle rc)
        {
            this.Invalidate(rc);
        }

        void IControl.Invalidate(Region region)
        {
            this.Invalidate(region);
        }

        void IControl.Invalidate(Rectangle rc, bool invalidateChildren)
        {
            this.Invalidate(rc, invalidateChildren);
        }

        void IControl.Invalidate(Region region, bool invalidateChildren)
        {
            this.Invalidate(region, invalidateChildren);
        }

        /// <summary>
        /// Blocks until the delegate has run on the handle's thread, then returns its result.
        /// </summary>
        object IControl.Invoke(Delegate method)
        {
            return this.Invoke(method);
        }

        /// <summary>
        /// Runs layout at once, even inside a SuspendLayout block.
        /// </summary>
        void IControl.PerformLayout()
        {
            this.PerformLayout();
        }

        void IControl.PerformLayout(System.Windows.Forms.Control affectedControl, string affectedProperty)
        {
            this.PerformLayout(affectedControl, affectedProperty);
        }

        /// <summary>
        /// The point and rectangle conversions move between client and screen coordinates.
        /// </summary>
        Point IControl.PointToClient(Point p)
        {
            return this.PointToClient(p);
        }

        Point IControl.PointToScreen(Point p)
        {
            return this.PointToScreen(p);
        }

        Rectangle IControl.RectangleToClient(Rectangle r)
        {
            return this.RectangleToClient(r);
        }

        Rectangle IControl.RectangleToScreen(Rectangle r)
        {
            return this.RectangleToScreen(r);
        }

        /// <summary>
        /// Forwarded to the inherited method.
        /// </summary>
        void IControl.ResetBindings()
        {
            this.ResetBindings();
        }

        /// <summary>
        /// Forwarded to the inherited method.
        /// </summary>
        void IControl.ResetImeMode()
        {
            this.ResetImeMode();
        }

        /// <summary>
        /// Pairs with SuspendLayout below; the parameterless overload also performs the pending
        /// layout.
        /// </summary>
        void IControl.ResumeLayout()
        {
            this.ResumeLayout();
        }

        void IControl.ResumeLayout(bool performLayout)
        {
            this.ResumeLayout(performLayout);
        }

        /// <summary>
        /// The three Scale overloads reach the inherited ones with their arguments unchanged.
        /// </summary>
        void IControl.Scale(float ratio)
        {
            this.Scale(ratio);
        }

        void IControl.Scale(SizeF factor)
        {
            this.Scale(factor);
        }

        void IControl.Scale(float dx, float dy)
        {
            this.Scale(dx, dy);
        }

        /// <summary>
        /// This parameterless Select activates the control. ITextControl.Select(int, int) is the
        /// one that selects a text range, and their different signatures keep the two apart.
        /// </summary>
        void IControl.Select()
        {
            this.Select();
        }

        /// <summary>
        /// All five flags go to Control unchanged.
        /// </summary>
        bool IControl.SelectNextControl(System.Windows.Forms.Control ctl, bool forward, bool tabStopOnly, bool nested, bool wrap)
        {
            return this.SelectNextControl(ctl, forward, tabStopOnly, nested, wrap);
        }

        void IControl.SendToBack()
        {
            this.SendToBack();
        }

        /// <summary>
        /// The overload with BoundsSpecified lets a caller change only the chosen values.
        /// </summary>
        void IControl.SetBounds(int x, int y, int width, int height)
        {
            this.SetBounds(x, y, width, height);
        }

        void IControl.SetBounds(int x, int y, int width, int height, BoundsSpecified specified)
        {
            this.SetBounds(x, y, width, height, specified);
        }

        void IControl.Show()
        {
            this.Show();
        }

        /// <summary>
        /// Each call should be matched by a ResumeLayout call above, because layout stays suspended
        /// until the suspend count returns to zero.
        /// </summary>
        void IControl.SuspendLayout()
        {
            this.SuspendLayout();
        }

        /// <summary>
        /// Paints any area already invalidated at once, unlike Invalidate, which only marks it.
        /// </summary>
        void IControl.Update()
        {
            this.Update();
        }

        #endregion
    }
}
