/*
 * Browser emulation for the hosted WebBrowser: without it the control renders as an old Internet
 * Explorer version.
 */
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace N플레이스트래픽증가프로그램.WebBrowserControl
{
    public static class InternetBrowser
    {
        /// <summary>
        /// Sets this program's per-user emulation mode to Internet Explorer 11.
        /// </summary>
        public static void SetBrowserEmulationVersion()
        {
            string programName = Path.GetFileName(Process.GetCurrentProcess().MainModule.FileName);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION"))
                key.SetValue(programName, 11001, RegistryValueKind.DWord);
        }
    }
}
