/*
 * Holds the page model for the proxy settings window: the constructor creates a
 * ProxySettingViewModel with the shared host model and exposes it as proxyViewModel.
 */
using System.Windows;

namespace N플레이스트래픽증가프로그램.ViewModels
{
    public class Win_ProxySettingViewModel : ObservableObject
    {
        public MainWindowModel mainWindowViewModel;

        private IPageViewModel _proxyViewModel;

        public Win_ProxySettingViewModel(MainWindowModel main)
        {
            mainWindowViewModel = main;
            proxyViewModel = new ProxySettingViewModel(mainWindowViewModel);
        }

        public IPageViewModel proxyViewModel
        {
            get { return _proxyViewModel; }
            set
            {
                // Setting the same instance again raises no change notification.
                if (_proxyViewModel == value)
                {
                    return;
                }

                _proxyViewModel = value;
                OnPropertyChanged("proxyViewModel");
            }
        }
    }
}
