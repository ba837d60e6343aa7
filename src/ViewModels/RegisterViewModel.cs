/*
 * Drives the member registration form. Each input box shows a prompt string until it gets focus,
 * and the focus commands clear that prompt. The lost-focus commands validate the field, put the
 * prompt back when the box is left empty, toggle the matching message visibility and set a private
 * pass flag. The ID passes only after an explicit duplicate check against the server through
 * APIHelper.CheckedID. SignUp runs AllChecker over the six flags, sends the fields with
 * APIHelper.ConfirmJoin and, on a true result, has the main window model show the confirmation
 * page. Cancel asks first and then returns to the login view.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Text.RegularExpressions;
using N플레이스트래픽증가프로그램.Models;
using N플레이스트래픽증가프로그램.Helpers;
using N플레이스트래픽증가프로그램.Resources;

namespace N플레이스트래픽증가프로그램.ViewModels
{
    public class RegisterViewModel : ObservableObject, IPageViewModel
    {
      

        /// <summary>
        /// Host model used to swap pages: SignUp replaces this page with a SignOKViewModel, and
        /// SignUpCancel switches the host to the "Login" view.
        /// </summary>
        public MainWindowModel _mainWindowViewModel;

        public string Name
        {
            get
            {
                return "RegisterViewModel";
            }
        }

        /// <summary>
        /// Each text field starts with a prompt string. UserInfoFocus and several checkers compare
        /// against these exact literals, so editing a prompt here means editing every matching
        /// literal below. Otherwise focus will no longer clear the prompt, and the checkers will
        /// treat it as real input.
        /// </summary>
        private string _userId = "아이디를 입력해주세요.";
        private string _idCheckMsg = "이름을 입력해주세요.";
        private string _userPwd = "영문,숫자 8자리 이상";
        private string _pwdCheckMsg = "비밀번호를 입력해 주세요.";
        private string _userPwdConfirm = "위 비밀번호와 일치하게 입력해 주세요.";
        private string _userName = "이름을 입력해주세요.";
        private string _userEmail = "이메일을 입력해주세요.";
        private string _emailCheckMsg = "인증번호를 입력해주세요.";
        private string _emailConfirm = "인증번호를 입력해주세요.";
        private string _userPhoneNum = "'-' 빼고 입력해주세요.";
        private string _PhoneNumCheckMsg = "핸드폰 번호를 입력해 주세요.";
        /// <summary>
        /// Message visibility is held as text naming a Visibility value, "Hidden" or "Visible", and
        /// every message starts hidden.
        /// </summary>
        private string _idAlreadyCheckMsgVisible = "Hidden";
        private string _pwdCheckMsgVisible = "Hidden";
        private string _pwdConfirmCheckMsgVisible = "Hidden";
        private string _nameCheckMsgVisible = "Hidden";
        private string _emailCheckMsgVisible = "Hidden";
        private string _phoneNumCheckMsgVisible = "Hidden";
        /// <summary>
        /// Pass flags are written by the field checkers and read together by AllChecker. All start
        /// false, so a field whose checker has not yet set its flag fails the final check.
        /// </summary>
        private bool _PhoneNumOk = false;
        private bool _EmailOk = false;
        /// <summary>
        /// Expected certificate number that CertNumChecker compares with emailConfirm when it is
        /// called with type "Btn".
        /// </summary>
        private string _serverCertNum = string.Empty;
        private bool _IdOk = false;
        private bool _PwdOk = false;
        private bool _PwdConfirmOk = false;
        private bool _NameOk = false;





        public RegisterViewModel(MainWindowModel mainWindowViewModel)
        {
            _mainWindowViewModel = mainWindowViewModel;
        }

        /// <summary>
        /// The field properties share one pattern: store the value and raise the change
        /// notification on every set, even when the value is unchanged. This lets the bound box
        /// show the prompts that the checkers write back. A changed ID must be checked again.
        /// </summary>
        public string userId
        {
            get { return _userId; }
            set {
                if (value != _userId)
                    _IdOk = false;
                _userId = value;
                OnPropertyChanged("userId");
            }
        }

        public string idCheckMsg
        {
            get { return _idCheckMsg; }
            set
            {
                _idCheckMsg = value;
                OnPropertyChanged("idCheckMsg");
            }
        }

        public string userPwd
        {
            get { return _userPwd; }
            set {
                _userPwd = value;
                OnPropertyChanged("userPwd");
            }
        }


        public string pwdCheckMsg
        {
            get { return _pwdCheckMsg; }
            set
            {
                _pwdCheckMsg = value;
                OnPropertyChanged("pwdCheckMsg");
            }
        }

        public string userPwdConfirm
        {
            get { return _userPwdConfirm; }
            set {
                _userPwdConfirm = value;
                OnPropertyChanged("userPwdConfirm");
            }
        }

        public string userName
        {
            get { return _userName; }
            set {
                _userName = value;
                OnPropertyChanged("userName");
            }
        }

        public string userEmail
        {
            get { return _userEmail; }
            set {
                // A changed address is certified again, with a number mailed to it.
                if (value != _userEmail)
                {
                    _EmailOk = false;
                    _serverCertNum = string.Empty;
                }
                _userEmail = value;
                OnPropertyChanged("userEmail");
            }
        }

        public string emailCheckMsg
        {
            get { return _emailCheckMsg; }
            set
            {
                _emailCheckMsg = value;
                OnPropertyChanged("emailCheckMsg");
            }
        }

        public string emailConfirm
        {
            get { return _emailConfirm; }
            set
            {
                _emailConfirm = value;
                OnPropertyChanged("emailConfirm");
            }
        }

        public string userPhoneNum
        {
            get { return _userPhoneNum; }
            set {
                _userPhoneNum = value;
                OnPropertyChanged("userPhoneNum");
            }
        }

        public string PhoneNumCheckMsg
        {
            get { return _PhoneNumCheckMsg; }
            set
            {
                _PhoneNumCheckMsg = value;
                OnPropertyChanged("PhoneNumCheckMsg");
            }
        }

        public string idAlreadyCheckMsgVisible
        {
            get { return _idAlreadyCheckMsgVisible; }
            set
            {
                _idAlreadyCheckMsgVisible = value;
                OnPropertyChanged("idAlreadyCheckMsgVisible");
            }
        }

        public string pwdCheckMsgVisible
        {
            get { return _pwdCheckMsgVisible; }
            set {
                _pwdCheckMsgVisible = value;
                OnPropertyChanged("pwdCheckMsgVisible");
            }
        }

        public string pwdConfirmCheckMsgVisible
        {
            get { return _pwdConfirmCheckMsgVisible; }
            set {
                _pwdConfirmCheckMsgVisible = value;
                OnPropertyChanged("pwdConfirmCheckMsgVisible");
            }
        }

        public string nameCheckMsgVisible
        {
            get { return _nameCheckMsgVisible; }
            set
            {
                _nameCheckMsgVisible = value;
                OnPropertyChanged("nameCheckMsgVisible");
            }
        }

        public string emailCheckMsgVisible
        {
            get { return _emailCheckMsgVisible; }
            set
            {
                _emailCheckMsgVisible = value;
                OnPropertyChanged("emailCheckMsgVisible");
            }
        }

        public string phoneNumCheckMsgVisible
        {
            get { return _phoneNumCheckMsgVisible; }
            set
            {
                _phoneNumCheckMsgVisible = value;
                OnPropertyChanged("phoneNumCheckMsgVisible");
            }
        }


        #region [  Command  ]

        private ICommand _CancelCommand;
        /// <summary>
        /// Each command is created on first read and cached in its backing field, so repeated reads
        /// return the same instance; the lambda ignores its parameter.
        /// </summary>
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



        private ICommand _IdAlreadyCheckCommand;
        public ICommand IdAlreadyCheckCommand
        {
            get
            {
                if (_IdAlreadyCheckCommand == null)
                {
                    // Passing "Btn" is what makes AlreadyIDChecker contact the server, and this
                    // button is the only path in this class that can set the ID flag to true.
                    _IdAlreadyCheckCommand = new RelayCommand(param => AlreadyIDChecker("Btn"));
                }
                return _IdAlreadyCheckCommand;
            }
        }
        private ICommand _IdLostFocusCommand;
        public ICommand IdLostFocusCommand
        {
            get
            {
                if (_IdLostFocusCommand == null)
                {
                    // Leaving the ID box runs only the local prompt and length checks, with no
                    // server call.
                    _IdLostFocusCommand = new RelayCommand(param => AlreadyIDChecker() );
                }
                return _IdLostFocusCommand;
            }
        }
        private ICommand _IdFocusCommand;
        public ICommand IdFocusCommand
        {
            get
            {
                if (_IdFocusCommand == null)
                {
                    // The focus commands pass a key naming the field, so UserInfoFocus can clear
                    // that field's prompt before the user types.
                    _IdFocusCommand = new RelayCommand(param => UserInfoFocus("Id"));
                }
                return _IdFocusCommand;
            }
        }


        private ICommand _PwdLostFocusCommand;
        public ICommand PwdLostFocusCommand
        {
            get
            {
                if (_PwdLostFocusCommand == null)
                {
                    // Validates the password and, when it passes, checks again a confirmation that
                    // already holds text.
                    _PwdLostFocusCommand = new RelayCommand(param => PwdChecker() );
                }
                return _PwdLostFocusCommand;
            }
        }
        private ICommand _PwdFocusCommand;
        public ICommand PwdFocusCommand
        {
            get
            {
                if (_PwdFocusCommand == null)
                {
                    _PwdFocusCommand = new RelayCommand(param => UserInfoFocus("Pwd"));
                }
                return _PwdFocusCommand;
            }
        }


        private ICommand _PwdConfirmLostFocusCommand;
        public ICommand PwdConfirmLostFocusCommand
        {
            get
            {
                if (_PwdConfirmLostFocusCommand == null)
                {
                    // Any non-empty type selects the confirmation branch of PwdChecker; "confirm"
                    // is the value used.
                    _PwdConfirmLostFocusCommand = new RelayCommand(param => PwdChecker("confirm") );
                }
                return _PwdConfirmLostFocusCommand;
            }
        }
        private ICommand _PwdConfirmFocusCommand;
        public ICommand PwdConfirmFocusCommand
        {
            get
            {
                if (_PwdConfirmFocusCommand == null)
                {
                    _PwdConfirmFocusCommand = new RelayCommand(param => UserInfoFocus("PwdConfirm"));
                }
                return _PwdConfirmFocusCommand;
            }
        }


        private ICommand _NameLostFocusCommand;
        public ICommand NameLostFocusCommand
        {
            get
            {
                if (_NameLostFocusCommand == null)
                {
                    _NameLostFocusCommand = new RelayCommand(param => NameChecker() );
                }
                return _NameLostFocusCommand;
            }
        }
        private ICommand _NameFocusCommand;
        public ICommand NameFocusCommand
        {
            get
            {
                if (_NameFocusCommand == null)
                {
                    _NameFocusCommand = new RelayCommand(param => UserInfoFocus("Name"));
                }
                return _NameFocusCommand;
            }
        }

        private ICommand _EmailLostFocusCommand;
        public ICommand EmailLostFocusCommand
        {
            get
            {
                if (_EmailLostFocusCommand == null)
                {
                    // EmailChecker only puts back the prompt on an empty box; it does not change
                    // the email pass flag.
                    _EmailLostFocusCommand = new RelayCommand(param => EmailChecker() );
                }
                return _EmailLostFocusCommand;
            }
        }
        private ICommand _EmailFocusCommand;
        public ICommand EmailFocusCommand
        {
            get
            {
                if (_EmailFocusCommand == null)
                {
                    _EmailFocusCommand = new RelayCommand(param => UserInfoFocus("Email"));
                }
                return _EmailFocusCommand;
            }
        }
        private ICommand _emailConfirmLostFocusCommand;
        public ICommand emailConfirmLostFocusCommand
        {
            get
            {
                if (_emailConfirmLostFocusCommand == null)
                {
                    // Called without "Btn", so CertNumChecker here only rejects an empty or prompt
                    // value and does not compare the entry against the server number.
                    _emailConfirmLostFocusCommand = new RelayCommand(param => CertNumChecker());
                }
                return _emailConfirmLostFocusCommand;
            }
        }


        private ICommand _emailConfirmFocusCommand;
        public ICommand emailConfirmFocusCommand
        {
            get
            {
                if (_emailConfirmFocusCommand == null)
                {
                    _emailConfirmFocusCommand = new RelayCommand(param => UserInfoFocus("CertNum"));
                }
                return _emailConfirmFocusCommand;
            }
        }
        private ICommand _EmailCertSendCommand;
        public ICommand EmailCertSendCommand
        {
            get
            {
                if (_EmailCertSendCommand == null)
                {
                    _EmailCertSendCommand = new RelayCommand(param => CertNumSend());
                }
                return _EmailCertSendCommand;
            }
        }
        private ICommand _EmailCertCheckCommand;
        public ICommand EmailCertCheckCommand
        {
            get
            {
                if (_EmailCertCheckCommand == null)
                {
                    // The only path that compares the entry with the number the server sent.
                    _EmailCertCheckCommand = new RelayCommand(param => CertNumChecker("Btn"));
                }
                return _EmailCertCheckCommand;
            }
        }


        private ICommand _PhoneNumLostFocusCommand;
        public ICommand PhoneNumLostFocusCommand
        {
            get
            {
                if (_PhoneNumLostFocusCommand == null)
                {
                    _PhoneNumLostFocusCommand = new RelayCommand(param => PhoneNumChecker());
                }
                return _PhoneNumLostFocusCommand;
            }
        }
        private ICommand _PhoneNumFocusCommand;
        public ICommand PhoneNumFocusCommand
        {
            get
            {
                if (_PhoneNumFocusCommand == null)
                {
                    _PhoneNumFocusCommand = new RelayCommand(param => UserInfoFocus("PhoneNum") );
                }
                return _PhoneNumFocusCommand;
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
        /// Submits the form. AllChecker stops here with a message for the first failing field.
        /// Otherwise the current field values go to APIHelper.ConfirmJoin, and the page changes
        /// only when the reply's resultData is true.
        /// </summary>
        public void SignUp()
        {
            if (!AllChecker())
                return;

            RepData getRes = APIHelper.ConfirmJoin(userId, userPwd, userPwdConfirm, userName, userPhoneNum, userEmail);

            // A null reply or a false result leaves the user on this form with the input intact,
            // and this method shows no message.
            if(getRes == null || !(bool)getRes.resultData)
            {
                return;
            }
            else
            {
                // A new SignOKViewModel sharing the same host model, showing the new ID, replaces
                // this page.
                SignOKViewModel signOKViewModel = new SignOKViewModel(_mainWindowViewModel);
                signOKViewModel.init(userId);
                _mainWindowViewModel.ChangeViewModel(signOKViewModel);
            }
            
        }

        /// <summary>
        /// Checks the flags in a fixed order (ID, password, confirmation, name, email, phone) and
        /// shows the message for the first one that is false, so the user sees one problem at a
        /// time. Example: with the ID flag true but the password flag false, only the password
        /// message appears and the later flags are not examined. Returns true only when all six
        /// flags are true.
        /// </summary>
        public bool AllChecker()
        {
            string msg = string.Empty;
            if (!_IdOk)
            {   msg = "ID 중복확인 해주세요.";
                Module_Main.ShowMessageBox(null, msg, null, null);
                return false;
            }
            else if (!_PwdOk)
            {
                msg = "양식에 따라 비밀번호를 입력해 주세요.";
                Module_Main.ShowMessageBox(null, msg, null, null);
                return false;
            }
            else if (!_PwdConfirmOk)
            {
                msg = "비밀번호와 비밀번호 확인이 일치하지 않습니다.";
                Module_Main.ShowMessageBox(null, msg, null, null);
                return false;
            }
            else if (!_NameOk)
            {
                msg = "이름을 입력해주세요.";
                Module_Main.ShowMessageBox(null, msg, null, null);
                return false;
            }
            else if (!_EmailOk)
            {
                msg = "이메일을 인증해 주세요.";
                Module_Main.ShowMessageBox(null, msg, null, null);
                return false;
            }
            else if (!_PhoneNumOk)
            {
                msg = "휴대폰 번호를 정확하게 입력해 주세요.";
                Module_Main.ShowMessageBox(null, msg, null, null);
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// An empty box gets its prompt back, shows the message and fails. Any non-empty text
        /// passes, including digits with dashes.
        /// </summary>
        public void PhoneNumChecker()
        {
            if (userPhoneNum.Equals(string.Empty))
            {
                userPhoneNum = "'-' 빼고 입력해주세요.";
                PhoneNumCheckMsg = "핸드폰 번호를 입력해 주세요.";
                phoneNumCheckMsgVisible = "Visible";
                _PhoneNumOk = false;
            }
            else
            {
                phoneNumCheckMsgVisible = "Hidden";
                _PhoneNumOk = true;
            }
        }
        /// <summary>
        /// Validates the certificate number. With no type it only rejects an empty or prompt value.
        /// With "Btn" it also compares the entry to _serverCertNum, and on a match it sets the
        /// email flag and shows a success box.
        /// </summary>
        public void CertNumChecker(string type = "")
        {
            // The prompt text is treated the same as an empty box.
            if (emailConfirm.Equals(string.Empty) || emailConfirm.Equals("인증번호를 입력해주세요."))
            {
                emailConfirm = "인증번호를 입력해주세요.";
                emailCheckMsg = "인증번호를 입력해주세요.";
                emailCheckMsgVisible = "Visible";
                _EmailOk = false;
            }
            else
            {
                // A non-empty entry hides the message first; without "Btn" the email flag is left
                // as it was.
                emailCheckMsgVisible = "Hidden";
                if (type.Equals("Btn"))
                {
                    // This is an exact, case-sensitive string comparison. A mismatch shows the
                    // message and leaves the flag as it was.
                    if (!emailConfirm.Equals(_serverCertNum))
                    {
                        emailCheckMsg = "인증 번호가 일치하지 않습니다.";
                        emailCheckMsgVisible = "Visible";
                    }
                    else
                    {
                        emailCheckMsgVisible = "Hidden";
                        _EmailOk = true;
                        Module_Main.ShowMessageBox(null, "인증이 성공했습니다.", null, null);
                    }
                }
            }
        }

        /// <summary>
        /// Has the server mail a certificate number to userEmail and keeps the number it returns
        /// for CertNumChecker("Btn"). The message under the number box tells whether it was sent.
        /// </summary>
        public void CertNumSend()
        {
            RepData getRes = APIHelper.SendCertNum(userEmail);
            if (getRes == null || !(bool)getRes.resultData)
            {
                emailCheckMsg = "인증번호를 발송하지 못했습니다.";
            }
            else
            {
                _serverCertNum = getRes.data;
                emailCheckMsg = "인증번호를 발송했습니다. 메일을 확인해 주세요.";
            }
            emailCheckMsgVisible = "Visible";
        }

        public void EmailChecker()
        {
            if (userEmail.Equals(string.Empty))
            {
                userEmail = "이메일을 입력해주세요.";
            }
        }

        /// <summary>
        /// Asks a yes/no question and reads the answer from Module_Main.IsYesNo after the call
        /// returns. On no, the form stays as it is; on yes, the host switches to the login view.
        /// </summary>
        public void SignUpCancel()
        {
            Module_Main.ShowMessageBoxYesNo("", "작성한 등록정보는 모두 삭제됩니다. 계속 진행하시겠습니까?", null, null);
            if (!Module_Main.IsYesNo)
                return;

            _mainWindowViewModel.SetViewControl("Login", true);
        }

        /// <summary>
        /// Clears a field's prompt when the field gains focus, so typing starts in an empty box.
        /// Text the user already typed differs from the prompt and is left alone. An unknown key
        /// does nothing.
        /// </summary>
        public void UserInfoFocus(string type)
        {
            switch (type)
            {
                case "Id":
                    if (userId.Equals("아이디를 입력해주세요."))
                        userId = string.Empty;
                    break;
                case "Pwd":
                    if (userPwd.Equals("영문,숫자 8자리 이상"))
                        userPwd = string.Empty;
                    break;
                case "PwdConfirm":
                    if (userPwdConfirm.Equals("위 비밀번호와 일치하게 입력해 주세요."))
                        userPwdConfirm = string.Empty;
                    break;
                case "Name":
                    if (userName.Equals("이름을 입력해주세요."))
                        userName = string.Empty;
                    break;
                case "Email":
                    if (userEmail.Equals("이메일을 입력해주세요."))
                        userEmail = string.Empty;
                    break;
                case "CertNum":
                    if (emailConfirm.Equals("인증번호를 입력해주세요."))
                        emailConfirm = string.Empty;
                    break;
                case "PhoneNum":
                    if (userPhoneNum.Equals("'-' 빼고 입력해주세요."))
                        userPhoneNum = string.Empty;
                    break;
            }

        }

        /// <summary>
        /// Validates the ID. An empty box or the prompt resets to the prompt and fails. Fewer than
        /// four characters fails with a length message. Otherwise the message is hidden, and only
        /// for type "Btn" the server is asked about the ID.
        /// </summary>
        public void AlreadyIDChecker(string type = "")
        {
            if (userId.Equals(string.Empty) || userId.Equals("아이디를 입력해주세요."))
            {
                userId = "아이디를 입력해주세요.";
                idCheckMsg = "아이디를 입력해주세요.";
                idAlreadyCheckMsgVisible = "Visible";
                _IdOk = false;
            }
            else if (userId.Length < 4)
            {
                idCheckMsg = "아이디를 4자리 이상 입력해 주세요.";
                idAlreadyCheckMsgVisible = "Visible";
                _IdOk = false;
            }
            else
            {
                // Without "Btn" this branch leaves _IdOk as it was.
                idAlreadyCheckMsgVisible = "Hidden";

                if (type.Equals("Btn"))
                {
                    RepData getRes = APIHelper.CheckedID(userId);
                    // A null reply or a result other than true clears _IdOk and returns early,
                    // showing no message from this method.
                    if(getRes == null || !(bool)getRes.resultData)
                    {
                        _IdOk = false;
                        return;
                    }

                    _IdOk = true;
                }
            }
        }

        /// <summary>
        /// Returns true when the text contains at least one ASCII letter or at least one digit. It
        /// does not require both, and other characters may appear alongside. Example: "abcdefgh"
        /// and "12345678" pass, while "!!!!!!!!" fails.
        /// </summary>
        public static bool CheckEnglishNumber(string letter)
        {
            bool bResult = true;
            Regex regEng = new Regex("[a-zA-Z]");
            bool bEng = regEng.IsMatch(letter);
            Regex regNum = new Regex("[0-9]");
            bool bNum = regNum.IsMatch(letter);

            if (!bEng && !bNum)
            {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Validates the password when type is empty, and the confirmation for any other type. A
        /// password must be non-empty, pass CheckEnglishNumber and have at least eight characters.
        /// Example: "abcd1234" passes, while "abc123" fails on length with the same message the
        /// character rule uses.
        /// </summary>
        public void PwdChecker(string type = "")
        {
            if (type.Equals(string.Empty))
            {
                if (userPwd.Equals(string.Empty))
                {
                    userPwd = "영문,숫자 8자리 이상";
                    pwdCheckMsg = "비밀번호를 입력해주세요.";
                    pwdCheckMsgVisible = "Visible";
                    _PwdOk = false;
                }
                else
                {
                    if (!CheckEnglishNumber(userPwd))
                    {
                        pwdCheckMsg = "영문,숫자 8자리 이상";
                        pwdCheckMsgVisible = "Visible";
                        _PwdOk = false;
                    }
                    else if (userPwd.Length < 8)
                    {
                        pwdCheckMsg = "영문,숫자 8자리 이상";
                        pwdCheckMsgVisible = "Visible";
                        _PwdOk = false;
                    }
                    else
                    {
                        pwdCheckMsgVisible = "Hidden";
                        _PwdOk = true;
                        // After a valid password, a confirmation that holds real text is checked
                        // again, so changing the password clears an earlier match. Example:
                        // password "abcd1234" and confirmation "abcd1234" match; changing the
                        // password to "abcd12345" then sets the confirmation flag false.
                        if (!userPwdConfirm.Equals(string.Empty) && !userPwdConfirm.Equals("위 비밀번호와 일치하게 입력해 주세요."))
                        {
                            PwdChecker("confirm");
                        }
                    }
                }
            }
            else
            {
                // An empty confirmation shows its message, gets its prompt back and fails.
                if (userPwdConfirm.Equals(string.Empty))
                {
                    pwdConfirmCheckMsgVisible = "Visible";
                    userPwdConfirm = "위 비밀번호와 일치하게 입력해 주세요.";
                    _PwdConfirmOk = false;
                }
                else
                {
                    // Exact, case-sensitive comparison with the current userPwd value.
                    if (!userPwdConfirm.Equals(userPwd))
                    {
                        pwdConfirmCheckMsgVisible = "Visible";
                        _PwdConfirmOk = false;
                    }
                    else
                    {
                        pwdConfirmCheckMsgVisible = "Hidden";
                        _PwdConfirmOk = true;
                    }
                }
            }
        }

        /// <summary>
        /// Accepts any non-empty name; an empty box gets its prompt back, shows the message and
        /// fails.
        /// </summary>
        public void NameChecker()
        {
            if (userName.Equals(string.Empty))
            {
                userName = "이름을 입력해주세요.";
                nameCheckMsgVisible = "Visible";
                _NameOk = false;
            }
            else
            {
                nameCheckMsgVisible = "Hidden";
                _NameOk = true;
            }
        }

      

    }
}
