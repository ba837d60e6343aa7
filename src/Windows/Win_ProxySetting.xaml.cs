using System.Windows;

namespace N플레이스트래픽증가프로그램.Windows
{
    /// <summary>
    /// The proxy settings window; its DataContext is a Win_ProxySettingViewModel.
    /// </summary>
    public partial class Win_ProxySetting : Window
    {
        public Win_ProxySetting()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
