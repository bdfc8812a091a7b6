/*
 * Declares routed UI commands for window chrome actions: picking a theme, chrome or language,
 * showing a menu, dragging, minimizing, maximizing, restoring and closing. For each command the
 * text and name are the same string, and ChromeWindowCommands is the owner type. The class only
 * declares the commands; elements that bind them supply the handlers.
 */
using System.Windows.Input;

namespace Privaren.Windows
{
    public static class ChromeWindowCommands
    {
        public static RoutedUICommand SetTheme = new RoutedUICommand("SetTheme", "SetTheme", typeof(ChromeWindowCommands));

        public static RoutedUICommand SetChrome = new RoutedUICommand("SetChrome", "SetChrome", typeof(ChromeWindowCommands));

        public static RoutedUICommand SetLanguage = new RoutedUICommand("SetLanguage", "SetLanguage", typeof(ChromeWindowCommands));

        public static RoutedUICommand ShowMenu = new RoutedUICommand("ShowMenu", "ShowMenu", typeof(ChromeWindowCommands));

        public static RoutedUICommand DragMove = new RoutedUICommand("DragMove", "DragMove", typeof(ChromeWindowCommands));

        public static RoutedUICommand Minimize = new RoutedUICommand("Minimize", "Minimize", typeof(ChromeWindowCommands));

        public static RoutedUICommand Maximize = new RoutedUICommand("Maximize", "Maximize", typeof(ChromeWindowCommands));

        public static RoutedUICommand Restore = new RoutedUICommand("Restore", "Restore", typeof(ChromeWindowCommands));

        public static RoutedUICommand Close = new RoutedUICommand("Close", "Close", typeof(ChromeWindowCommands));
    }
}
