using System.Windows;

namespace Privaren.Attached
{
    /// <summary>
    /// Routed events of a window that hides instead of closing, so that it can be shown again:
    /// Hiding (cancellable) when it is asked to close, Hidden once it is hidden.
    /// </summary>
    public static class WindowBehavior
    {
        public static readonly RoutedEvent HidingEvent = EventManager.RegisterRoutedEvent(
            "Hiding", RoutingStrategy.Direct, typeof(CancelRoutedEventHandler), typeof(WindowBehavior));

        public static readonly RoutedEvent HiddenEvent = EventManager.RegisterRoutedEvent(
            "Hidden", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(WindowBehavior));

        public static void AddHidingHandler(DependencyObject d, CancelRoutedEventHandler handler)
        {
            ((UIElement)d).AddHandler(HidingEvent, handler);
        }

        public static void RemoveHidingHandler(DependencyObject d, CancelRoutedEventHandler handler)
        {
            ((UIElement)d).RemoveHandler(HidingEvent, handler);
        }

        public static void AddHiddenHandler(DependencyObject d, RoutedEventHandler handler)
        {
            ((UIElement)d).AddHandler(HiddenEvent, handler);
        }

        public static void RemoveHiddenHandler(DependencyObject d, RoutedEventHandler handler)
        {
            ((UIElement)d).RemoveHandler(HiddenEvent, handler);
        }
    }
}
