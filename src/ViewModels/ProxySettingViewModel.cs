/*
 * Page of the proxy settings window: the proxy host, port and whether it is used. The constructor
 * reads the saved setting and SaveCommand writes the current one to SettingFile for the next
 * start; WebController reads the same file for each request.
 */
using System;
using System.IO;
using System.Windows.Input;
using N플레이스트래픽증가프로그램.Helpers;

namespace N플레이스트래픽증가프로그램.ViewModels
{
    public class ProxySettingViewModel : ObservableObject, IPageViewModel
    {
        public static string SettingFile = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "N플레이스트래픽증가프로그램", "proxy.txt");

        public MainWindowModel mainWindowViewModel;

        private string _proxyHost = string.Empty;
        private int _proxyPort = 8080;
        private bool _proxyUse = false;

        public string Name
        {
            get
            {
                return "ProxySettingViewModel";
            }
        }

        public ProxySettingViewModel(MainWindowModel main)
        {
            mainWindowViewModel = main;

            // The file holds three lines: host, port, and whether the proxy is used.
            if (File.Exists(SettingFile))
            {
                string[] setting = File.ReadAllLines(SettingFile);
                proxyHost = setting[0];
                proxyPort = int.Parse(setting[1]);
                proxyUse = bool.Parse(setting[2]);
            }
        }

        public string proxyHost
        {
            get { return _proxyHost; }
            set
            {
                _proxyHost = value;
                OnPropertyChanged("proxyHost");
            }
        }

        public int proxyPort
        {
            get { return _proxyPort; }
            set
            {
                _proxyPort = value;
                OnPropertyChanged("proxyPort");
            }
        }

        public bool proxyUse
        {
            get { return _proxyUse; }
            set
            {
                _proxyUse = value;
                OnPropertyChanged("proxyUse");
            }
        }

        private ICommand _SaveCommand;
        public ICommand SaveCommand
        {
            get
            {
                if (_SaveCommand == null)
                {
                    _SaveCommand = new RelayCommand(param => Save());
                }
                return _SaveCommand;
            }
        }

        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(SettingFile));
            File.WriteAllLines(SettingFile, new[] { proxyHost, proxyPort.ToString(), proxyUse.ToString() });
            Module_Main.ShowMessageBox("", "프록시 설정이 저장되었습니다.");
        }
    }
}
