/*
 * Code-behind of a user control that only loads its XAML markup.
 */
using System.Windows.Controls;

namespace N플레이스트래픽증가프로그램.Views
{
    public partial class LoginView : UserControl
    {
        public LoginView()
        {
            InitializeComponent();
        }
    }
}
