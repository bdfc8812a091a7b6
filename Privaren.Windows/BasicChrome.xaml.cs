/*
 * A content control whose look comes from its XAML part. It exposes a background color and a text
 * color as dependency properties, so styles and bindings can set them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Privaren.Windows
{
    public partial class BasicChrome : ContentControl
    {
        /// <summary>
        /// The registered defaults, black background and white text, apply until a local value, a
        /// style or a binding supplies another.
        /// </summary>
        public static readonly DependencyProperty BackgroundColorProperty =
           DependencyProperty.Register("BackgroundColor", typeof(Color), typeof(BasicChrome),
                                       new UIPropertyMetadata(Colors.Black));

        public static readonly DependencyProperty TextColorProperty =
            DependencyProperty.Register("TextColor", typeof(Color), typeof(BasicChrome),
                                        new UIPropertyMetadata(Colors.White));


        public Color BackgroundColor
        {
            get { return (Color)GetValue(BackgroundColorProperty); }
            set { SetValue(BackgroundColorProperty, value); }
        }

        public Color TextColor
        {
            get { return (Color)GetValue(TextColorProperty); }
            set { SetValue(TextColorProperty, value); }
        }

        public BasicChrome()
        {
            InitializeComponent();
        }
    }
}
