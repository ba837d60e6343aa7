/*
 * Attached Html property for the WPF WebBrowser. Setting it passes the new string to a pasteHTML
 * script function in the page already loaded, instead of navigating.
 */
using System.Windows;
using System.Windows.Controls;

namespace N플레이스트래픽증가프로그램.WebBrowserControl
{
    public class BrowserBehavior
    {
        public static readonly DependencyProperty HtmlProperty = DependencyProperty.RegisterAttached(
          "Html", typeof(string), typeof(BrowserBehavior), new FrameworkPropertyMetadata(OnHtmlChanged));

        [AttachedPropertyBrowsableForType(typeof(WebBrowser))]
        public static string GetHtml(WebBrowser d)
        {
            return (string)d.GetValue(HtmlProperty);
        }

        public static void SetHtml(WebBrowser d, string value)
        {
            d.SetValue(HtmlProperty, value);
        }

        /// <summary>
        /// Targets other than WebBrowser are ignored. The page must already be loaded and define
        /// pasteHTML for InvokeScript to succeed.
        /// </summary>
        static void OnHtmlChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            if (dependencyObject is WebBrowser wb)
                wb.InvokeScript("pasteHTML", new[] { e.NewValue });
        }
    }
}
