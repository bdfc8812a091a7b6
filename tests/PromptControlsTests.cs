using System;
using System.Windows.Forms;
using RichControlLibrary;
using Xunit;

namespace AtomSuite.Tests
{
    public class PromptControlsTests
    {
        public static TheoryData<Func<Control>> Controls => new TheoryData<Func<Control>>
        {
            () => new TextBoxPrompt(),
            () => new ComboBoxPrompt(),
        };

        [Theory]
        [MemberData(nameof(Controls))]
        public void ThePromptShowsWhileEmptyAndATypedValueReplacesIt(Func<Control> create)
        {
            using (Control control = create())
            {
                var prompt = (IPromptText)control;

                Assert.True(prompt.IsPromptDisplaying);
                Assert.Equal(string.Empty, prompt.ValueText);
                Assert.Equal("Enter text here", control.Text);

                int raised = 0;
                prompt.ValueTextChanged += delegate { raised++; };
                control.Text = "Fe 259.94";

                Assert.False(prompt.IsPromptDisplaying);
                Assert.Equal("Fe 259.94", prompt.ValueText);
                Assert.Equal(1, raised);
            }
        }
    }
}
