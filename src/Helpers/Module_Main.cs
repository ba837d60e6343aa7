/*
 * Program-wide values: the product settings from App.config, the member who logged in, this
 * machine's disk serial number and the program's message boxes.
 */
using System.Configuration;
using System.Management;
using N플레이스트래픽증가프로그램.Models;
using N플레이스트래픽증가프로그램.Resources;

namespace N플레이스트래픽증가프로그램.Helpers
{
    /// <summary>
    /// The icon a message box shows.
    /// </summary>
    public enum Icons
    {
        None,
        Under
    }

    public static class Module_Main
    {
        public static string productName = ConfigurationManager.AppSettings["productName"];
        public static string Product_Price = ConfigurationManager.AppSettings["Product_Price"];
        public static string Pay_key = ConfigurationManager.AppSettings["Pay_key"];

        /// <summary>
        /// The member who logged in; null until a login succeeds.
        /// </summary>
        public static MemberInfo myInfo;

        /// <summary>
        /// The answer to the last ShowMessageBoxYesNo: true for yes.
        /// </summary>
        public static bool IsYesNo;

        /// <summary>
        /// The serial number of this machine's first disk that reports one.
        /// </summary>
        public static string hdd()
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT SerialNumber FROM Win32_DiskDrive"))
            {
                foreach (ManagementBaseObject disk in searcher.Get())
                {
                    if (disk["SerialNumber"] != null)
                        return disk["SerialNumber"].ToString().Trim();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Shows the message modally. okText and cancelText name the buttons; the cancel button is
        /// there only when it has a name.
        /// </summary>
        public static void ShowMessageBox(string title, string message, string okText = null, string cancelText = null, Icons icon = Icons.None)
        {
            new Win_MessageBox(title, message, okText ?? "확인", cancelText, icon).ShowDialog();
        }

        /// <summary>
        /// Asks modally and sets IsYesNo from the answer.
        /// </summary>
        public static void ShowMessageBoxYesNo(string title, string message, string yesText = null, string noText = null)
        {
            IsYesNo = new Win_MessageBox(title, message, yesText ?? "예", noText ?? "아니요", Icons.None).ShowDialog() == true;
        }
    }
}
