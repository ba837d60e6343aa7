/*
 * Attached InnerHtml property for the WPF WebBrowser. Changes go to the loaded page's script
 * instead of reloading it.
 */
using System.Windows;
using System.Windows.Controls;

namespace N플레이스트래픽증가프로그램.WebBrowserControl
{
    public static class WebBrowserHelper3
    {
        public static readonly DependencyProperty InnerHtmlProperty =
       DependencyProperty.RegisterAttached("InnerHtml",
       typeof(string), typeof(WebBrowserHelper3), new PropertyMetadata(OnInnerHtmlChanged));


        public static string GetInnerHtml(DependencyObject dependencyObject)
        {
            return (string)dependencyObject.GetValue(InnerHtmlProperty);
        }

        public static void SetInnerHtml(DependencyObject dependencyObject, string innerHtml)
        {
            dependencyObject.SetValue(InnerHtmlProperty, innerHtml);
        }

        private static void OnInnerHtmlChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Non-WebBrowser targets fail the cast. The page must define a paste function, which
            // receives the new value as its only argument.
            WebBrowser webBrowser = (WebBrowser)d;
            webBrowser.InvokeScript("paste", new[] { e.NewValue });
        }
    }
}
