/*
 * Backs the screen shown after a successful registration. It holds a display ID that init sets and
 * offers one command that returns the host to the login view.
 */
using System.Windows;
using System.Windows.Input;

namespace N플레이스트래픽증가프로그램.ViewModels
{
    public class SignOKViewModel : ObservableObject, IPageViewModel
    {
        private MainWindowModel _mainWindowViewModel;

        public string Name
        {
            get
            {
                return "SignUpOkViewModel";
            }
        }


        public string userId
        {
            get { return _userId; }
            set
            {
                _userId = value;
                OnPropertyChanged("userId");
            }
        }

        private string _userId = string.Empty;


        public SignOKViewModel(MainWindowModel mainWindowViewModel)
        {
            _mainWindowViewModel = mainWindowViewModel;

        }

        /// <summary>
        /// Appends a fixed suffix to the given ID for display; userId stays empty until this method
        /// is called.
        /// </summary>
        public void init(string signUpUserId)
        {
            userId = signUpUserId + "님";
        }

        #region [  Command  ]

        private ICommand _GotoMainCommand;
        public ICommand GotoMainCommand
        {
            get
            {
                if (_GotoMainCommand == null)
                {
                    // Created once and cached; it runs GotoLogin.
                    _GotoMainCommand = new RelayCommand(param => GotoLogin());
                }
                return _GotoMainCommand;
            }
        }

        #endregion

        public void GotoLogin()
        {
            _mainWindowViewModel.SetViewControl("Login", true);
        }
    }
}
