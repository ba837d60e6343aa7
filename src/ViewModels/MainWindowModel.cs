/*
 * Host model of the main window: it holds the page that the window shows and swaps it. The program
 * starts on the login page.
 */
namespace N플레이스트래픽증가프로그램.ViewModels
{
    public class MainWindowModel : ObservableObject
    {
        private IPageViewModel _currentPageViewModel;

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
        /// Shows a new page model for the page named by viewName. Every caller asks for a new
        /// ("Login", true), the only kind made here.
        /// </summary>
        public void SetViewControl(string viewName, bool isNew)
        {
            if (viewName.Equals("Login"))
                ChangeViewModel(new LoginViewModel(this));
        }
    }
}
