/*
 * Declares the contract for controls that show grayed prompt text while empty, with prompt and
 * value strings, styling and change events.
 */
using System;
using System.Drawing;

namespace RichControlLibrary {
	public interface IPromptText {
		
		event EventHandler ValueTextChanged;
		event EventHandler PromptTextChanged;
		
		string PromptText { get; set; }
		string ValueText { get; set; }
		Color PromptForeColor { get; set; }
		bool ShowPromptInItalic { get; set; }
		bool IsPromptDisplaying { get; }
		
	}
}
