/*
 * Host model of the main window: it holds the page that the window shows and swaps it. The program
 * starts on the login page.
 */
namespace N플레이스트래픽증가프로그램.ViewModels
{
    public class MainWindowModel : ObservableObject
    {
        private IPageViewModel _currentPageViewModel;
        private LoginViewModel _loginViewModel;

        public MainWindowModel()
        {
            SetViewControl("Login", true);
        }

        public IPageViewModel CurrentPageViewModel
        {
            get { return _currentPageViewModel; }
            set
            {
                _currentPageViewModel = value;
                OnPropertyChanged("CurrentPageViewModel");
            }
        }

        public void ChangeViewModel(IPageViewModel viewModel)
        {
            CurrentPageViewModel = viewModel;
        }

        /// <summary>
        /// Shows the page named by viewName. With isNew a new page model replaces the one shown
        /// before; without it the earlier one comes back as it was.
        /// </summary>
        public void SetViewControl(string viewName, bool isNew)
        {
            if (viewName.Equals("Login"))
            {
                if (isNew || _loginViewModel == null)
                    _loginViewModel = new LoginViewModel(this);
                ChangeViewModel(_loginViewModel);
            }
        }
    }
}
