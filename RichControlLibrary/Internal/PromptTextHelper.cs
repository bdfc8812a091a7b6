/*
 * Shows a placeholder prompt inside a WinForms control while its real text is empty and it lacks
 * focus, by swapping the control's Text, ForeColor and Font between prompt settings and saved
 * value settings. The constructor subscribes to the control's focus, visibility, text, color and
 * font events, and every handler ends in Refresh, which picks the appearance from _isEmpty, focus
 * and _isPromptDisplaying. While Refresh writes to the control, _internalChanges is set so the
 * change handlers ignore the events those writes raise. ValueText and ValueTextChanged expose only
 * the real text, and Dispose detaches the handlers.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Drawing;

#endregion

namespace RichControlLibrary.Internal
{
    /// <summary>
	/// This is a helper that can be integrated to a control in order to provide it a *prompt text*.
	/// This is inspired by Mozilla Firefox (tm) address bar.
	/// </summary>
    internal class PromptTextHelper : IDisposable
    {

        #region Events

        public event EventHandler ValueTextChanged;

        #endregion

        #region Private Fields

        private Control _control;

        /// <summary>
        /// Tracks whether the real text is empty; it is not updated by Refresh's own writes, so it
        /// stays true while the prompt text fills the control.
        /// </summary>
        private bool _isEmpty = true;

        private string _promptText = "Enter text here";
        private bool _showPromptInItalic = true;
        private Color _valueForeColor = Control.DefaultForeColor;
        private Font _valueFont = Control.DefaultFont;
        private Color _promptForeColor = SystemColors.GrayText;
        /// <summary>
        /// The value font that _promptFont was built from, compared by reference so the italic copy
        /// is rebuilt only when _valueFont becomes a different Font object.
        /// </summary>
        private Font _promptFontBase;
        private Font _promptFont;

        #endregion


        #region Public Constructor

        public PromptTextHelper(Control control)
        {
            _control = control;
            
            // Must be set before the first Refresh so it knows whether to show the prompt.
            _isEmpty = (_control.Text == string.Empty);
            _valueForeColor = _control.ForeColor;
            _valueFont = _control.Font;

            _control.GotFocus += new EventHandler(_control_GotFocus);
            _control.LostFocus += new EventHandler(_control_LostFocus);
            _control.VisibleChanged += new EventHandler(_control_VisibleChanged);
            _control.TextChanged += new EventHandler(_control_TextChanged);
            _control.ForeColorChanged += new EventHandler(_control_ForeColorChanged);
            _control.FontChanged += new EventHandler(_control_FontChanged);

            // Both flags forced so the starting appearance is applied whichever branch runs.
            Refresh(true, true);
        }

        /// <summary>
        /// Runs only when Dispose was never called, because Dispose suppresses finalization.
        /// </summary>
        ~PromptTextHelper()
        {
            Dispose();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the control the prompt text is applied to.
        /// </summary>
        protected Control Control
        {
            get { return _control; }
        }

        public bool IsEmpty
        {
            get { return _isEmpty; }
        }

        /// <summary>
        /// Gets/sets prompt text.
        /// </summary>
        public string PromptText
        {
            get { return _promptText; }
            set { _promptText = value; Refresh(true, false); }
        }

        /// <summary>
        /// Gets/sets value text.
        /// </summary>
        public string ValueText
        {
            // While the prompt is shown, Text holds the prompt, so an empty string is reported
            // instead.
            get { return _isEmpty ? string.Empty : _control.Text; }
            // Setting Text raises TextChanged, and _control_TextChanged then updates _isEmpty and
            // the display.
            set { _control.Text = value; }
        }

        /// <summary>
        /// Indicates if the prompt text must be displayed using italic format.
        /// </summary>
        public bool ShowPromptInItalic
        {
            get { return _showPromptInItalic; }
            set { _showPromptInItalic = value; Refresh(true, false); }
        }

        /// <summary>
        /// Gets/sets the color that the value text should have.
        /// </summary>
        public Color ValueForeColor
        {
            get { return _valueForeColor; }
            set { _valueForeColor = value; Refresh(false, true); }
        }

        /// <summary>
        /// Gets/sets the font that the value text should have.
        /// </summary>
        public Font ValueFont
        {
            get { return _valueFont; }
            set { _valueFont = value; Refresh(false, true); }
        }

        /// <summary>
        /// Gets/sets the color that the prompt text should have.
        /// </summary>
        public Color PromptForeColor
        {
            get { return _promptForeColor; }
            set { _promptForeColor = value; Refresh(true, false); }
        }

        /// <summary>
        /// Gets the real displayed font.
        /// </summary>
        protected Font PromptFont
        {
            get
            {
                if (_showPromptInItalic)
                {
                    // made once for each value font, not at each display
                    if (_promptFontBase != _valueFont)
                    {
                        _promptFontBase = _valueFont;
                        _promptFont = new Font(_valueFont, _valueFont.Style | FontStyle.Italic);
                    }
                    return _promptFont;
                }
                else
                    return _valueFont;
            }
        }

        public bool IsPromptDisplaying
        {
            get { return _isPromptDisplaying; }
        }


        #endregion

        #region Public Methods

        /// <summary>
        /// Updates Control appearance.
        /// </summary>
        /// <param name="forcePrompt"></param>
        /// <param name="forceValue"></param>
        public void Refresh(bool forcePrompt, bool forceValue)
        {
            // Marks the following writes as internal so the TextChanged, ForeColorChanged and
            // FontChanged handlers return early.
            _internalChanges = true;

            if (_isEmpty && !_control.Focused)
            {
                // forcePrompt reapplies the prompt settings even when already shown, for example
                // after PromptText or PromptForeColor changes.
                if (forcePrompt || !_isPromptDisplaying)
                {
                    _control.SuspendLayout();

                    // The control's current look is saved as the value look only on the switch
                    // into prompt mode; when the prompt is already up, the control holds prompt
                    // colors and saving them would overwrite the value settings.
                    if (!_isPromptDisplaying)
                    {
                        _valueForeColor = _control.ForeColor;
                        _valueFont = _control.Font;
                    }

                    _control.ForeColor = _promptForeColor;
                    _control.Font = PromptFont;
                    _control.Text = _promptText;

                    _control.ResumeLayout();

                    _isPromptDisplaying = true;
                }
            }
            else
            {
                // Focused or non-empty: forceValue reapplies the value look even when no prompt is
                // shown, otherwise only leaving prompt mode does anything.
                if (forceValue || _isPromptDisplaying)
                {
                    _control.SuspendLayout();

                    _control.ForeColor = _valueForeColor;
                    _control.Font = _valueFont;
                    // Clears the prompt text only when there is no real text, so a user's text is
                    // left in place.
                    if (_isEmpty)
                        _control.Text = "";

                    _control.ResumeLayout();

                    _isPromptDisplaying = false;
                }
            }

            _internalChanges = false;
        }

        /// <summary>
        /// Font and color are compared by reference and value against the Control defaults; while
        /// they still equal those defaults, the parent's font and color are taken instead.
        /// </summary>
        public void CheckParentAppearance()
        {
            if (_control.Parent != null)
            {
                if (_valueFont == Control.DefaultFont)
                    _valueFont = _control.Parent.Font;
                if (_valueForeColor == Control.DefaultForeColor)
                    _valueForeColor = _control.Parent.ForeColor;
            }
            Refresh(true, true);
        }

        #endregion


        #region Private Events

        private void _control_TextChanged(object sender, EventArgs e)
        {
            if (_internalChanges)
                return;

            // For example, typing "a" into an empty control sets _isEmpty to false, and
            // Refresh(false, true) restores the value look and raises ValueTextChanged.
            _isEmpty = _control.Text == string.Empty;
            Refresh(false, true);
            OnValueTextChanged(EventArgs.Empty);
        }

        private void _control_ForeColorChanged(object sender, EventArgs e)
        {
            if (_internalChanges)
                return;

            _valueForeColor = _control.ForeColor;
            CheckParentAppearance();
        }

        private void _control_FontChanged(object sender, EventArgs e)
        {
            if (_internalChanges)
                return;

            _valueFont = _control.Font;
            CheckParentAppearance();
        }

        private void _control_VisibleChanged(object sender, EventArgs e)
        {
            Refresh(true, true);
        }

        /// <summary>
        /// The control is focused now, so Refresh takes the value branch and, with forceValue
        /// false, acts only if the prompt is showing, clearing it.
        /// </summary>
        private void _control_GotFocus(object sender, EventArgs e)
        {
            Refresh(true, false);
        }

        /// <summary>
        /// If the text is empty, the prompt is shown when not already displayed; otherwise the
        /// value look is reapplied.
        /// </summary>
        private void _control_LostFocus(object sender, EventArgs e)
        {
            Refresh(false, true);
        }

        #endregion

        #region Protected Methods

        protected virtual void OnValueTextChanged(EventArgs e)
        {
            if (ValueTextChanged != null) ValueTextChanged.Invoke(this, e);
        }

        #endregion

        #region Members of IDisposable

        public void Dispose()
        {
            // A new delegate for the same instance method compares equal to the one added, so each
            // subscription is removed.
            _control.GotFocus -= new EventHandler(_control_GotFocus);
            _control.LostFocus -= new EventHandler(_control_LostFocus);
            _control.VisibleChanged -= new EventHandler(_control_VisibleChanged);
            _control.TextChanged -= new EventHandler(_control_TextChanged);
            _control.ForeColorChanged -= new EventHandler(_control_ForeColorChanged);
            _control.FontChanged -= new EventHandler(_control_FontChanged);
            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        /// True while the control's Text, ForeColor and Font hold the prompt settings rather than
        /// the value settings.
        /// </summary>
        private bool _isPromptDisplaying = false;
        private bool _internalChanges = false;
    }
}
