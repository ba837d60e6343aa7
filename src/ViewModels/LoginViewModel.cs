/*
 * Backs the login page, where the program starts. Login asks the server through APIHelper.Login
 * and, on success, keeps the member in Module_Main.myInfo and shows the payment buttons. The page
 * also leads to the terms step of the sign-up and opens the proxy settings and payment windows.
 */
using System.Net;
using System.Windows.Input;
using N플레이스트래픽증가프로그램.Models;
using N플레이스트래픽증가프로그램.Helpers;
using N플레이스트래픽증가프로그램.Windows;

namespace N플레이스트래픽증가프로그램.ViewModels
{
    public class LoginViewModel : ObservableObject, IPageViewModel
    {
        private MainWindowModel _mainWindowViewModel;

        private string _userId = string.Empty;
        private string _userPwd = string.Empty;
        private string _payVisible = "Hidden";
        private int _payMonth = 1;
        private int _payPrice = 0;

        public string Name
        {
            get
            {
                return "Login";
            }
        }

        public LoginViewModel(MainWindowModel mainWindowViewModel)
        {
            _mainWindowViewModel = mainWindowViewModel;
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

        public string userPwd
        {
            get { return _userPwd; }
            set
            {
                _userPwd = value;
                OnPropertyChanged("userPwd");
            }
        }

        /// <summary>
        /// The payment part of the page, "Hidden" until a login succeeds.
        /// </summary>
        public string payVisible
        {
            get { return _payVisible; }
            set
            {
                _payVisible = value;
                OnPropertyChanged("payVisible");
            }
        }

        public int payMonth
        {
            get { return _payMonth; }
            set
            {
                _payMonth = value;
                OnPropertyChanged("payMonth");
            }
        }

        public int payPrice
        {
            get { return _payPrice; }
            set
            {
                _payPrice = value;
                OnPropertyChanged("payPrice");
            }
        }

        #region [  Command  ]

        private ICommand _LoginCommand;
        public ICommand LoginCommand
        {
            get
            {
                if (_LoginCommand == null)
                {
                    _LoginCommand = new RelayCommand(param => Login());
                }
                return _LoginCommand;
            }
        }

        private ICommand _SignUpCommand;
        public ICommand SignUpCommand
        {
            get
            {
                if (_SignUpCommand == null)
                {
                    _SignUpCommand = new RelayCommand(param => _mainWindowViewModel.ChangeViewModel(new TermConditionsViewModel(_mainWindowViewModel)));
                }
                return _SignUpCommand;
            }
        }

        private ICommand _ProxySettingCommand;
        public ICommand ProxySettingCommand
        {
            get
            {
                if (_ProxySettingCommand == null)
                {
                    _ProxySettingCommand = new RelayCommand(param => new Win_ProxySetting { DataContext = new Win_ProxySettingViewModel(_mainWindowViewModel) }.ShowDialog());
                }
                return _ProxySettingCommand;
            }
        }

        private ICommand _PayCommand;
        /// <summary>
        /// Opens the payment window in the form its parameter names: "Card" (once, at payPrice),
        /// "CardMonth" (monthly by card), "Account" (monthly by account), or else the product at
        /// Module_Main.Product_Price.
        /// </summary>
        public ICommand PayCommand
        {
            get
            {
                if (_PayCommand == null)
                {
                    _PayCommand = new RelayCommand(param => Pay((string)param));
                }
                return _PayCommand;
            }
        }

        #endregion

        /// <summary>
        /// A wrong ID or password, or no reply, gets a message and leaves Module_Main.myInfo as it
        /// was.
        /// </summary>
        public void Login()
        {
            RepData getRes = APIHelper.Login(userId, userPwd);
            if (getRes == null || !(bool)getRes.resultData)
            {
                Module_Main.ShowMessageBox(null, "아이디 또는 비밀번호가 일치하지 않습니다.", null, null);
                return;
            }

            Module_Main.myInfo = new MemberInfo { memCode = getRes.data };
            payVisible = "Visible";
        }

        /// <summary>
        /// The window asks the server for the member's data as it is made; when that fails, a
        /// message shows instead of the window.
        /// </summary>
        public void Pay(string form)
        {
            Win_ZeroPayView payView;
            try
            {
                switch (form)
                {
                    case "Card":
                        payView = new Win_ZeroPayView(payPrice);
                        break;
                    case "CardMonth":
                        payView = new Win_ZeroPayView(payMonth, payPrice);
                        break;
                    case "Account":
                        payView = new Win_ZeroPayView(payPrice, true, payMonth);
                        break;
                    default:
                        payView = new Win_ZeroPayView();
                        break;
                }
            }
            catch (WebException)
            {
                Module_Main.ShowMessageBox("", "회원 정보를 불러올 수 없습니다.\r\n인터넷 환경 확인 후, 재시도 해주세요.");
                return;
            }
            payView.ShowDialog();
        }
    }
}
