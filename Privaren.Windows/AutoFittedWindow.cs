using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Privaren.Attached;

namespace Privaren.Windows
{
    /// <summary>
    /// Chrome window that sizes itself to its content, within the screen's work area, and carries out
    /// the chrome commands (ChromeWindowCommands) of its template. It is shown again and again, so
    /// closing it hides it: WindowBehavior.Hiding (cancellable), then WindowBehavior.Hidden.
    /// </summary>
    public class AutoFittedWindow : Window
    {
        /// <summary>
        /// Key of the chrome window style (Atom.Assets BaseStylesKeys.BaseChromeWindowStyle).
        /// </summary>
        private const string BaseChromeWindowStyleKey = "Privaren_BaseChromeWindowStyle";

        public AutoFittedWindow()
        {
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            MaxWidth = SystemParameters.WorkArea.Width;
            MaxHeight = SystemParameters.WorkArea.Height;
            SetResourceReference(StyleProperty, BaseChromeWindowStyleKey);

            Bind(ChromeWindowCommands.SetTheme, e => Appl.Instance.CurrentTheme = (Theme)e.Parameter);
            Bind(ChromeWindowCommands.SetChrome, e => Appl.Instance.CurrentChrome = (Chrome)e.Parameter);
            Bind(ChromeWindowCommands.SetLanguage, e => Appl.Instance.CurrentLanguage = (Language)e.Parameter);
            Bind(ChromeWindowCommands.ShowMenu, e => ShowMenu(e.OriginalSource as UIElement));
            Bind(ChromeWindowCommands.DragMove, e => DragMove());
            Bind(ChromeWindowCommands.Minimize, e => WindowState = WindowState.Minimized);
            Bind(ChromeWindowCommands.Maximize, e => WindowState = WindowState.Maximized);
            Bind(ChromeWindowCommands.Restore, e => WindowState = WindowState.Normal);
            Bind(ChromeWindowCommands.Close, e => Close());
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (e.Cancel) { return; }
            e.Cancel = true;

            var hiding = new CancelRoutedEventArgs(WindowBehavior.HidingEvent, this);
            RaiseEvent(hiding);
            if (hiding.Cancel) { return; }

            // A closing window may not be hidden: hide it once the cancelled close is over.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                Hide();
                RaiseEvent(new RoutedEventArgs(WindowBehavior.HiddenEvent, this));
            }));
        }

        private void Bind(RoutedCommand command, Action<ExecutedRoutedEventArgs> execute)
        {
            CommandBindings.Add(new CommandBinding(command, (sender, e) => execute(e)));
        }

        /// <summary>
        /// Opens the window menu (ChromeWindowSettings.MenuItems) under the element given.
        /// </summary>
        private void ShowMenu(UIElement placementTarget)
        {
            var menu = new ContextMenu
            {
                ItemsSource = ChromeWindowSettings.Instance.MenuItems,
                DataContext = Appl.Instance,
                PlacementTarget = placementTarget ?? this,
                Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom,
            };
            // The menu items are shared: let them go when the menu closes.
            menu.Closed += (sender, e) => menu.ItemsSource = null;
            menu.IsOpen = true;
        }
    }
}
