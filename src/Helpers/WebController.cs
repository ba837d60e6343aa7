/*
 * Posts the program's forms and returns the reply text. While the saved proxy setting is on, each
 * request goes through that proxy.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using N플레이스트래픽증가프로그램.ViewModels;

namespace N플레이스트래픽증가프로그램.Helpers
{
    public static class WebController
    {
        /// <summary>
        /// Sends the dictionary URL-encoded in the given encoding. referer and cookies are used when
        /// given.
        /// </summary>
        public static string POST(Dictionary<string, string> dictionary, string url, string referer, CookieContainer cookies, Encoding encoding)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded; charset=" + encoding.WebName;
            request.Referer = referer;
            request.CookieContainer = cookies;

            ProxySettingViewModel proxySetting = new ProxySettingViewModel(null);
            if (proxySetting.proxyUse)
                request.Proxy = new WebProxy(proxySetting.proxyHost, proxySetting.proxyPort);

            byte[] body = encoding.GetBytes(string.Join("&", dictionary.Select(pair => pair.Key + "=" + WebUtility.UrlEncode(pair.Value))));
            using (Stream stream = request.GetRequestStream())
                stream.Write(body, 0, body.Length);

            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding))
                return reader.ReadToEnd();
        }
    }
}
