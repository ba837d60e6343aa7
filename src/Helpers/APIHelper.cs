/*
 * Calls to the member server. Each posts a form with a dbControl action to
 * Method + Host + ControllerPath through WebController, the way Win_ZeroPayView.GetMemberData does,
 * and reads the JSON reply. Each returns null when the server can't be reached or its reply can't
 * be read. Host, ClassName and PayCode come from App.config.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using N플레이스트래픽증가프로그램.Models;

namespace N플레이스트래픽증가프로그램.Helpers
{
    public static class APIHelper
    {
        public static string Method = "http://";
        public static string Host = ConfigurationManager.AppSettings["Host"];
        public static string ControllerPath = "/controller.siso";
        public static string ClassName = ConfigurationManager.AppSettings["ClassName"];
        public static string PayCode = ConfigurationManager.AppSettings["PayCode"];

        /// <summary>
        /// resultData is true when no member holds the ID yet.
        /// </summary>
        public static RepData CheckedID(string id)
        {
            return Request<RepData>("checkedId", new Dictionary<string, string> { { "m_id", id } });
        }

        /// <summary>
        /// Stores a new member; resultData is false when the ID is taken.
        /// </summary>
        public static RepData ConfirmJoin(string id, string pwd, string pwdConfirm, string name, string phone, string email)
        {
            return Request<RepData>("confirmJoin", new Dictionary<string, string> {
                { "m_id", id }, { "m_pwd", pwd }, { "m_pwd_confirm", pwdConfirm },
                { "m_name", name }, { "m_hp", phone }, { "m_email", email } });
        }

        /// <summary>
        /// On a matching ID and password resultData is true and data holds the member code.
        /// </summary>
        public static RepData Login(string id, string pwd)
        {
            return Request<RepData>("login", new Dictionary<string, string> { { "m_id", id }, { "m_pwd", pwd } });
        }

        /// <summary>
        /// Has the server mail a certificate number to the address; data holds that number.
        /// </summary>
        public static RepData SendCertNum(string email)
        {
            return Request<RepData>("sendCertNum", new Dictionary<string, string> { { "m_email", email } });
        }

        /// <summary>
        /// The terms of use and the personal information terms, under di_terms and
        /// di_personal_information.
        /// </summary>
        public static JObject GetTerm()
        {
            return Request<JObject>("getTerm", new Dictionary<string, string>());
        }

        private static T Request<T>(string dbControl, Dictionary<string, string> dictionary) where T : class
        {
            dictionary.Add("dbControl", dbControl);
            dictionary.Add("siteUrl", Host);
            dictionary.Add("CONNECTCODE", "PC");
            dictionary.Add("CLASS", ClassName);
            try
            {
                string result = WebController.POST(dictionary, Method + Host + ControllerPath, null, null, Encoding.UTF8);
                return JsonConvert.DeserializeObject<T>(result);
            }
            catch (WebException)
            {
                return null;
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }
}
