using System.Windows;
using N플레이스트래픽증가프로그램.Helpers;

namespace N플레이스트래픽증가프로그램.Resources
{
    /// <summary>
    /// The program's message window: a title, a text and one or two buttons. The first button
    /// closes it with a true DialogResult, the second with false.
    /// </summary>
    public partial class Win_MessageBox : Window
    {
        public Win_MessageBox(string title, string message, string yesText, string noText, Icons icon)
        {
            InitializeComponent();
            Title = title;
            MessageText.Text = message;
            YesButton.Content = yesText;
            NoButton.Content = noText;
            if (noText == null)
                NoButton.Visibility = Visibility.Collapsed;
            if (icon != Icons.None)
                IconPlaceholder.Visibility = Visibility.Visible;
        }

        private void YesButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
