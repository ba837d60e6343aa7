/*
 * Attached Body property that replaces a WPF WebBrowser's whole document with the given HTML
 * string, through NavigateToString, whenever the value changes.
 */
using System.Windows;
using System.Windows.Controls;

namespace N플레이스트래픽증가프로그램.WebBrowserControl
{
    public static class WebBrowserHelper2
    {
        public static readonly DependencyProperty BodyProperty =
       DependencyProperty.RegisterAttached("Body",
       typeof(string), typeof(WebBrowserHelper2), new PropertyMetadata(OnBodyChanged));


        public static string GetBody(DependencyObject dependencyObject)
        {
            return (string)dependencyObject.GetValue(BodyProperty);
        }

        public static void SetBody(DependencyObject dependencyObject, string body)
        {
            dependencyObject.SetValue(BodyProperty, body);
        }

        private static void OnBodyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Because of the hard cast, attaching Body to anything but a WebBrowser throws on
            // change. Setting the same value again raises no change.
            WebBrowser webBrowser = (WebBrowser)d;
            webBrowser.NavigateToString((string)e.NewValue);
        }
    }
}
