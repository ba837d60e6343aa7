/*
 * Opens a payment page inside this window. It first posts a member-info request to the vendor
 * server and keeps the returned ID, index, name, email and phone. Then it builds a URL-encoded
 * order form and posts it to a card or account payment page in a hosted Windows Forms browser.
 * Every constructor follows the same order: load the XAML, set browser emulation, fetch member
 * data, host the browser, then format and post the form. They differ only in price, the
 * ZEROEXTEND1 value, the handler URLs and the monthly fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using N플레이스트래픽증가프로그램.WebBrowserControl;
using N플레이스트래픽증가프로그램.Helpers;
using Newtonsoft.Json.Linq;

namespace N플레이스트래픽증가프로그램.Windows
{
  /// <summary>
  /// Win_ZeroPayView.xaml에 대한 상호 작용 논리
  /// </summary>
  public partial class Win_ZeroPayView : Window
  {
    /// <summary>
    /// One-off card payment at the stored product price. PRICE is parsed from
    /// Module_Main.Product_Price with no 10% added, and ZEROEXTEND1 carries Module_Main.hdd().
    /// </summary>
    public Win_ZeroPayView()
    {
      InitializeComponent();

      InternetBrowser.SetBrowserEmulationVersion();
      // Must run before the form is built, because it fills Id, Idx, UserName, Email and HP. It
      // sits outside the try, so a failed request or an unparsable reply escapes the constructor.
      GetMemberData();

      Web = new System.Windows.Forms.WebBrowser();
      Web.ScriptErrorsSuppressed = true;
      Web.DocumentCompleted += web_Content_DocumentCompleted;
      WFH.Child = Web;
      Win = WFH;

      // Any failure while building or posting the form is swallowed, which leaves an empty browser
      // pane.
      try
      {
        InternetBrowser.SetBrowserEmulationVersion();
        // Placeholders {0} to {8} are filled by string.Format below, in the order ID, CODE, NAME,
        // EMAIL, TEL, ZEROEXTEND1, returnUrl, complate_script, notiUrl.
        string PostData =
          "PRODUCTNAME=" + WebUtility.UrlEncode(Module_Main.productName) + "&" +
          "PRICE=" + int.Parse(Module_Main.Product_Price) + "&" +
          "ID={0}&" +
          "CODE={1}&" +
          "NAME={2}&" +
          "EMAIL={3}&" +
          "TEL={4}&" +
          "ZEROEXTEND1={5}&" +
          "returnUrl={6}&complate_script={7}&notiUrl={8}&CPID=YOUR_CPID&" +
          "LITEIS=N&ZEROEXTEND2=" + APIHelper.ClassName +
          "&CONNECTCODE=PC" +
          "&siteUrl=" + APIHelper.Host;

        // returnUrl, the completion script and notiUrl are sent as UTF-8 Base64. The script shows
        // an alert and closes the page's window.
        PostData = string.Format(PostData, WebUtility.UrlEncode(Id), WebUtility.UrlEncode(Idx), WebUtility.UrlEncode(UserName), WebUtility.UrlEncode(Email), WebUtility.UrlEncode(HP), WebUtility.UrlEncode(Module_Main.hdd()),
            WebUtility.UrlEncode(Base64Encoding(APIHelper.Method + APIHelper.Host + "/payment2/com2.siso")), WebUtility.UrlEncode(Base64Encoding("alert(\"프로그램 종료후 재실행해주시기 바랍니다.\"); window.close();")), WebUtility.UrlEncode(Base64Encoding(APIHelper.Method + APIHelper.Host + "/payment2/noti.siso")));
        byte[] postBytes = Encoding.UTF8.GetBytes(PostData);
        // Passing a form Content-Type makes the page receive the fields as a POST body. The utf8
        // charset matches how postBytes was encoded.
        Web.Navigate(APIHelper.Method + APIHelper.Host + "/payment2/card.new2.siso", null, postBytes, "Content-Type: application/x-www-form-urlencoded; charset=utf8");
      }
      catch { }
    }



    /// <summary>
    /// Monthly card payment. PRICE is Price times 1.1, so 10000 becomes 11000. Month fills
    /// _MONTHCNT as {9}, Pay_key and APIHelper.PayCode are sent, and notifications go to
    /// noti.month.siso.
    /// </summary>
    public Win_ZeroPayView(int Month, int Price)
    {
      InitializeComponent();

      InternetBrowser.SetBrowserEmulationVersion();
      GetMemberData();

      Web = new System.Windows.Forms.WebBrowser();
      Web.ScriptErrorsSuppressed = true;
      Web.DocumentCompleted += web_Content_DocumentCompleted;
      WFH.Child = Web;
      Win = WFH;

      try
      {
        InternetBrowser.SetBrowserEmulationVersion();
        string PostData =
          "PRODUCTNAME=" + WebUtility.UrlEncode(Module_Main.productName) + "&" +
          "PRICE=" + Price * 1.1 + "&" +
          "ID={0}&" +
          "CODE={1}&" +
          "NAME={2}&" +
          "EMAIL={3}&" +
          "TEL={4}&" +
          "ZEROEXTEND1={5}&" +
          "returnUrl={6}&complate_script={7}&notiUrl={8}&_MONTHCNT={9}&CPID=YOUR_CPID&key=" + Module_Main.Pay_key +
          "&LITEIS=N&ZEROEXTEND2=" + APIHelper.ClassName +
          "&CONNECTCODE=PC" +
          "&siteUrl=" + APIHelper.Host;

        PostData = string.Format(PostData, WebUtility.UrlEncode(Id), WebUtility.UrlEncode(Idx), WebUtility.UrlEncode(UserName), WebUtility.UrlEncode(Email), WebUtility.UrlEncode(HP), WebUtility.UrlEncode(APIHelper.PayCode),
            WebUtility.UrlEncode(Base64Encoding(APIHelper.Method + APIHelper.Host + "/payment2/com2.siso")), WebUtility.UrlEncode(Base64Encoding("alert(\"프로그램 종료후 재실행해주시기 바랍니다.\"); window.close();")), WebUtility.UrlEncode(Base64Encoding(APIHelper.Method + APIHelper.Host + "/payment2/noti.month.siso")), Month);
        byte[] postBytes = Encoding.UTF8.GetBytes(PostData);
        Web.Navigate(APIHelper.Method + APIHelper.Host + "/payment2/card.new2.siso", null, postBytes, "Content-Type: application/x-www-form-urlencoded; charset=utf8");
      }
      catch { }
    }

    /// <summary>
    /// One-off card payment at Price plus 10%. ZEROEXTEND1 carries the member's memCode, and
    /// notifications go to noti.mac.siso.
    /// </summary>
    public Win_ZeroPayView(int Price)
    {
      InitializeComponent();

      InternetBrowser.SetBrowserEmulationVersion();
      GetMemberData();

      Web = new System.Windows.Forms.WebBrowser();
      Web.ScriptErrorsSuppressed = true;
      Web.DocumentCompleted += web_Content_DocumentCompleted;
      WFH.Child = Web;
      Win = WFH;

      try
      {
        InternetBrowser.SetBrowserEmulationVersion();
        string PostData =
          "PRODUCTNAME=" + WebUtility.UrlEncode(Module_Main.productName) + "&" +
          "PRICE=" + Price*1.1 + "&" +
          "ID={0}&" +
          "CODE={1}&" +
          "NAME={2}&" +
          "EMAIL={3}&" +
          "TEL={4}&" +
          "ZEROEXTEND1={5}&" +
          "returnUrl={6}&complate_script={7}&notiUrl={8}&CPID=YOUR_CPID&" +
          "LITEIS=N&ZEROEXTEND2=" + APIHelper.ClassName +
          "&CONNECTCODE=PC" +
          "&siteUrl=" + APIHelper.Host;

        PostData = string.Format(PostData, WebUtility.UrlEncode(Id), WebUtility.UrlEncode(Idx), WebUtility.UrlEncode(UserName), WebUtility.UrlEncode(Email), WebUtility.UrlEncode(HP), WebUtility.UrlEncode(Module_Main.myInfo.memCode),
            WebUtility.UrlEncode(Base64Encoding(APIHelper.Method + APIHelper.Host + "/payment2/com2.siso")), WebUtility.UrlEncode(Base64Encoding("alert(\"프로그램 종료후 재실행해주시기 바랍니다.\"); window.close();")), WebUtility.UrlEncode(Base64Encoding(APIHelper.Method + APIHelper.Host + "/payment2/noti.mac.siso")));
        byte[] postBytes = Encoding.UTF8.GetBytes(PostData);
        Web.Navigate(APIHelper.Method + APIHelper.Host + "/payment2/card.new2.siso", null, postBytes, "Content-Type: application/x-www-form-urlencoded; charset=utf8");
      }
      catch { }
    }



    /// <summary>
    /// Account variant. It posts to account.new2.siso instead of the card page, with return and
    /// notification URLs under account.*, and appends key and _MONTHCNT ({9}, the month as text)
    /// after siteUrl.
    /// </summary>
    public Win_ZeroPayView(int Price, bool IsBank, int Month)
    {
      InitializeComponent();

      InternetBrowser.SetBrowserEmulationVersion();
      GetMemberData();

      Web = new System.Windows.Forms.WebBrowser();
      Web.ScriptErrorsSuppressed = true;
      Web.DocumentCompleted += web_Content_DocumentCompleted;
      WFH.Child = Web;
      Win = WFH;

      try
      {
        InternetBrowser.SetBrowserEmulationVersion();
        string PostData =
          "PRODUCTNAME=" + WebUtility.UrlEncode(Module_Main.productName) + "&" +
          "PRICE=" + Price * 1.1 + "&" +
          "ID={0}&" +
          "CODE={1}&" +
          "NAME={2}&" +
          "EMAIL={3}&" +
          "TEL={4}&" +
          "ZEROEXTEND1={5}&" +
          "returnUrl={6}&complate_script={7}&notiUrl={8}&CPID=YOUR_CPID&" +
          "LITEIS=N&ZEROEXTEND2=" + APIHelper.ClassName +
          "&CONNECTCODE=PC" +
          "&siteUrl=" + APIHelper.Host +
          "&key=" + Module_Main.Pay_key +
          "&_MONTHCNT={9}";

        PostData = string.Format(PostData, WebUtility.UrlEncode(Id), WebUtility.UrlEncode(Idx), WebUtility.UrlEncode(UserName), WebUtility.UrlEncode(Email), WebUtility.UrlEncode(HP), WebUtility.UrlEncode(APIHelper.PayCode),
          WebUtility.UrlEncode(Base64Encoding(APIHelper.Method + APIHelper.Host + "/payment2/account.productcom.siso")), WebUtility.UrlEncode(Base64Encoding("alert(\"프로그램 종료후 재실행해주시기 바랍니다.\"); window.close();")),
          WebUtility.UrlEncode(Base64Encoding(APIHelper.Method + APIHelper.Host + "/payment2/account.month.siso")), Month.ToString());

        byte[] postBytes = Encoding.UTF8.GetBytes(PostData);
        Web.Navigate(APIHelper.Method + APIHelper.Host + "/payment2/account.new2.siso", null, postBytes, "Content-Type: application/x-www-form-urlencoded; charset=utf8");
      }
      catch { }
    }


    /// <summary>
    /// Posts dbControl=getMemberInfo with the site, class and member code, then reads m_id, m_idx,
    /// m_name, m_email and m_hp from the JSON reply. A missing key leaves its field null rather
    /// than empty.
    /// </summary>
    private void GetMemberData()
    {
      string url = APIHelper.Method + APIHelper.Host + APIHelper.ControllerPath;
      Dictionary<string, string> dictionary = new Dictionary<string, string> {
                {"dbControl", "getMemberInfo"},
                {"siteUrl", APIHelper.Host},
                {"CONNECTCODE", "PC"},
                {"CLASS", APIHelper.ClassName},
                {"_APP_MEM_IDX", Module_Main.myInfo.memCode}
            };

      string result = WebController.POST(dictionary, url, null, null, Encoding.UTF8);
      JObject memInfo = JObject.Parse(result);

      Id = (string)memInfo["m_id"];
      Idx = (string)memInfo["m_idx"];
      UserName = (string)memInfo["m_name"];
      Email = (string)memInfo["m_email"];
      HP = (string)memInfo["m_hp"];
    }


    /// <summary>
    /// Static, so all instances share one host and one browser, and each constructor overwrites
    /// them.
    /// </summary>
    public static System.Windows.Forms.Integration.WindowsFormsHost Win;

    public static System.Windows.Forms.WebBrowser Web;

    private string Id = "";
    private string Idx = "";
    private string UserName = "";
    private string Email = "";
    private string HP = "";

    /// <summary>
    /// Shows a completion message when the loaded address contains payment/mobile.success.siso. It
    /// reads the static Web, not sender.
    /// </summary>
    private void web_Content_DocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
    {
      var webSite = Web.Url.ToString();

      if (webSite.Contains("payment/mobile.success.siso"))
      {
        Module_Main.ShowMessageBox("", "결제가 완료되었습니다.", null, null, Icons.Under);
      }
    }

    /// <summary>
    /// Base64-encodes the text's bytes, using UTF-8 unless another encoding is given. For example,
    /// "ab" becomes "YWI=".
    /// </summary>
    public string Base64Encoding(string EncodingText, Encoding oEncoding = null)
    {
      if (oEncoding is null)
        oEncoding = Encoding.UTF8;

      byte[] byteEncoding = oEncoding.GetBytes(EncodingText);
      return Convert.ToBase64String(byteEncoding);
    }

    private void Button_Click(object sender, RoutedEventArgs e)
    {
      this.Close();
    }

    private void Button_Click_1(object sender, RoutedEventArgs e)
    {
      this.Close();
    }

    private static readonly Guid SID_SWebBrowserApp = new Guid("0002DF05-0000-0000-C000-000000000046");

    /// <summary>
    /// COM declaration of the service-provider interface. QueryService asks an object for the
    /// service named by guidService and returns interface riid as an untyped IUnknown.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("6d5140c1-7436-11ce-8034-00aa006009fa")]
    internal interface IServiceProvider
    {
      [return: MarshalAs(UnmanagedType.IUnknown)]
      object QueryService(ref Guid guidService, ref Guid riid);
    }
  }
}
