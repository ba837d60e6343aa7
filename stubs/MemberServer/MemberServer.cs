/*
 * Stand-in for the vendor's member server, which can't be had. It answers the dbControl actions
 * that the program posts to /controller.siso: ID check, join, login, e-mail certificate number,
 * terms and member info. Members are kept in memory, and the certificate mail is written to the
 * console as its outbox. The payment pages are a billing stand-in: they list the order they
 * received and never make or report a payment.
 * Usage: MemberServer.exe http://localhost:8080/
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json.Linq;

namespace MemberServer
{
    /// <summary>
    /// Answer reads each request body as a UTF-8 form and routes on the URL path: /controller.siso
    /// goes to Control, which replies with JSON; the two payment paths go to PaymentPage, which
    /// replies with HTML; and any other path gets an empty 404. Control looks up the member by m_id
    /// before it switches on dbControl. It numbers a new member's m_idx as the list count plus one,
    /// looks the member up again by _APP_MEM_IDX for getMemberInfo, and replies resultData false to
    /// an unknown action.
    /// </summary>
    public class MemberServer
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly List<NameValueCollection> members = new List<NameValueCollection>();
        private readonly Random random = new Random();

        public static void Main(string[] args)
        {
            new MemberServer().Start(args[0]);
            Console.WriteLine("Member server stand-in on " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Listens on the prefix and answers requests one at a time on a background thread.
        /// </summary>
        public void Start(string prefix)
        {
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                    Answer(listener.GetContext());
            }) { IsBackground = true }.Start();
        }

        private void Answer(HttpListenerContext context)
        {
            string body;
            using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();
            NameValueCollection form = HttpUtility.ParseQueryString(body, Encoding.UTF8);

            string reply;
            switch (context.Request.Url.AbsolutePath)
            {
                case "/controller.siso":
                    reply = Control(form).ToString();
                    context.Response.ContentType = "application/json; charset=utf-8";
                    break;
                case "/payment2/card.new2.siso":
                case "/payment2/account.new2.siso":
                    reply = PaymentPage(form);
                    context.Response.ContentType = "text/html; charset=utf-8";
                    break;
                default:
                    reply = "";
                    context.Response.StatusCode = 404;
                    break;
            }

            byte[] bytes = Encoding.UTF8.GetBytes(reply);
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private JObject Control(NameValueCollection form)
        {
            NameValueCollection member = members.Find(m => m["m_id"] == form["m_id"]);
            switch (form["dbControl"])
            {
                case "checkedId":
                    return Reply(member == null);
                case "confirmJoin":
                    if (member != null)
                        return Reply(false);
                    member = new NameValueCollection(form);
                    member["m_idx"] = (members.Count + 1).ToString();
                    members.Add(member);
                    return Reply(true);
                case "login":
                    if (member == null || member["m_pwd"] != form["m_pwd"])
                        return Reply(false);
                    return Reply(true, member["m_idx"]);
                case "sendCertNum":
                    string certNum = random.Next(100000, 1000000).ToString();
                    Console.WriteLine("mail to " + form["m_email"] + ": 인증번호 " + certNum);
                    return Reply(true, certNum);
                case "getTerm":
                    return new JObject {
                        ["di_terms"] = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "terms.txt")),
                        ["di_personal_information"] = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "personal_information.txt")) };
                case "getMemberInfo":
                    member = members.Find(m => m["m_idx"] == form["_APP_MEM_IDX"]);
                    if (member == null)
                        return new JObject();
                    return new JObject {
                        ["m_id"] = member["m_id"], ["m_idx"] = member["m_idx"], ["m_name"] = member["m_name"],
                        ["m_email"] = member["m_email"], ["m_hp"] = member["m_hp"] };
                default:
                    return Reply(false);
            }
        }

        private static JObject Reply(bool resultData, string data = null)
        {
            return new JObject { ["resultData"] = resultData, ["data"] = data };
        }

        /// <summary>
        /// Lists the order fields, with the return and notice addresses decoded from Base64.
        /// </summary>
        private static string PaymentPage(NameValueCollection form)
        {
            StringBuilder page = new StringBuilder("<html><head><meta charset=\"utf-8\"></head><body>"
                + "<p>결제 대행 서버의 대역입니다. 결제는 이루어지지 않습니다.</p><table>");
            foreach (string key in form)
            {
                string value = form[key];
                if (key == "returnUrl" || key == "notiUrl")
                    value = Encoding.UTF8.GetString(Convert.FromBase64String(value));
                page.Append("<tr><td>" + HttpUtility.HtmlEncode(key) + "</td><td>" + HttpUtility.HtmlEncode(value) + "</td></tr>");
            }
            return page.Append("</table></body></html>").ToString();
        }
    }
}
