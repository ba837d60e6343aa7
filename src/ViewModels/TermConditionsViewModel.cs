/*
 * Backs the terms step that comes before the registration form. The constructor fetches both term
 * texts from the server through APIHelper.GetTerm and exposes them for display. Two check flags
 * record consent, and a third flag drives an agree-to-all command that copies its value into both.
 * SignUp moves on to RegisterViewModel only when both individual flags are set, and cancel asks
 * before returning to the login view.
 */
using System.Windows;
using System.Windows.Input;

using N플레이스트래픽증가프로그램.Resources;
using N플레이스트래픽증가프로그램.Models;
using Newtonsoft.Json.Linq;
using N플레이스트래픽증가프로그램.Helpers;

namespace N플레이스트래픽증가프로그램.ViewModels
{
    public class TermConditionsViewModel : ObservableObject, IPageViewModel
    {
        public MainWindowModel mainWindowViewModel;

        public string Name
        {
            get
            {
                return "RegisterViewModel";
            }
        }

        private bool _isOK1 = false;
        private bool _isOK2 = false;
        private bool _isOKAll = false;

        private string _termContext1 = "";
        private string _termContext2 = "";

        #region [ CheckBox ]

        /// <summary>
        /// The flags start false through their setters. The server request runs synchronously
        /// inside the constructor, so construction does not finish until the call returns.
        /// </summary>
        public TermConditionsViewModel(MainWindowModel _mainWindowViewModel)
        {
            isOK1 = isOK2 = isOKAll = false;

            mainWindowViewModel = _mainWindowViewModel;

            // API 통신하여 내용을 모두 불러 오자 //

            JObject result = APIHelper.GetTerm();

            // On a null reply a message is shown and both texts stay empty; the page is still
            // created.
            if (result == null)
            {
                Module_Main.ShowMessageBox("", "약관 내용을 불러올 수 없습니다.\r\n인터넷 환경 확인 후, 재시도 해주세요.");
            }
            else
            {
                // Expects the keys "di_terms" and "di_personal_information" in the reply and takes
                // the text form of each value.
                termContext1 = result["di_terms"].ToString();
                termContext2 = result["di_personal_information"].ToString();
            }
        }


        public bool isOK1
        {
            get { return _isOK1; }
            set
            {
                _isOK1 = value;
                RaisePropertyChanged("isOK1");
            }
        }
        public bool isOK2
        {
            get { return _isOK2; }
            set
            {
                _isOK2 = value;
                RaisePropertyChanged("isOK2");
            }
        }
        public bool isOKAll
        {
            get { return _isOKAll; }
            set
            {
                _isOKAll = value;
                RaisePropertyChanged("isOKAll");
            }
        }
        #endregion

        public string termContext1
        {
            get { return _termContext1; }
            set
            {
                _termContext1 = value;
                RaisePropertyChanged("termContext1");
            }
        }

        public string termContext2
        {
            get { return _termContext2; }
            set
            {
                _termContext2 = value;
                RaisePropertyChanged("termContext2");
            }
        }

        #region [  Command  ]

        private ICommand _AllCheckCommand;
        public ICommand AllCheckCommand
        {
            get
            {
                if (_AllCheckCommand == null)
                {
                    _AllCheckCommand = new RelayCommand(param => AllCheck());
                }
                return _AllCheckCommand;
            }
        }

        private ICommand _CancelCommand;
        public ICommand CancelCommand
        {
            get
            {
                if (_CancelCommand == null)
                {
                    _CancelCommand = new RelayCommand(param => SignUpCancel());
                }
                return _CancelCommand;
            }
        }

        private ICommand _SignOkCommand;
        public ICommand SignOkCommand
        {
            get
            {
                if (_SignOkCommand == null)
                {
                    _SignOkCommand = new RelayCommand(param => SignUp());
                }
                return _SignOkCommand;
            }
        }

        #endregion

        /// <summary>
        /// Checks isOK1 and isOK2 directly, so the all flag by itself does not count. The
        /// registration page receives the same host model.
        /// </summary>
        private void SignUp()
        {
            if (!isOK1 || !isOK2)
            {
                Module_Main.ShowMessageBox("", "이용약관에 모두 동의 후 다시 시도해주세요.");
            }
            else
                mainWindowViewModel.ChangeViewModel(new RegisterViewModel(mainWindowViewModel));
        }

        /// <summary>
        /// Copies the current all flag into both flags, so unticking it also clears both. Changing
        /// one flag alone does not update the all flag here.
        /// </summary>
        private void AllCheck()
        {
            isOK1 = isOK2  = isOKAll;
        }

        /// <summary>
        /// Asks before leaving; on yes the host switches to the login view, and on no nothing
        /// changes.
        /// </summary>
        public void SignUpCancel()
        {
            Module_Main.ShowMessageBoxYesNo("", "로그인 화면으로 돌아가시겠습니까?");
            if (!Module_Main.IsYesNo)
                return;

            mainWindowViewModel.SetViewControl("Login", true);
        }
       
    }
}
