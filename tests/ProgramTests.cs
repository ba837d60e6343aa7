/*
 * The program's jobs, through its view models and helpers, against the member server stand-in on
 * a loopback port. Mono has no WPF: a message box that the code opens fails to load its window,
 * which MessageShown reports.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using N플레이스트래픽증가프로그램.Helpers;
using N플레이스트래픽증가프로그램.Models;
using N플레이스트래픽증가프로그램.ViewModels;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The tests share static state (APIHelper.Host, ProxySettingViewModel.SettingFile,
/// Module_Main.myInfo and Console.Out), so the assembly attribute above runs them one at a time.
/// </summary>
public class ProgramTests
{
    /// <summary>
    /// Runs once, before the first test touches the class. It starts the member server on a free
    /// port and points APIHelper at it. It also sends the proxy setting file to a new temporary
    /// path, so no test begins with a saved proxy.
    /// </summary>
    static ProgramTests()
    {
        int port = FreePort();
        new MemberServer.MemberServer().Start("http://localhost:" + port + "/");
        APIHelper.Host = "localhost:" + port;
        ProxySettingViewModel.SettingFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
    }

    private static int FreePort()
    {
        // Binding to port 0 lets the operating system pick an unused loopback port. The listener
        // is stopped at once, so the port is free but not reserved. The terms test uses this to
        // get a port where nothing listens.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    /// <summary>
    /// The call returns false if the action completes and true only if it throws an exception that
    /// names the PresentationFramework assembly. Any other exception escapes and fails the test.
    /// The throw also stops the command at its message box, so nothing after the box in that
    /// command runs.
    /// </summary>
    private static bool MessageShown(Action action)
    {
        try
        {
            action();
            return false;
        }
        catch (Exception e) when (e.Message.Contains("'PresentationFramework,"))
        {
            return true;
        }
    }

    /// <summary>
    /// Has the form ask for a certificate number and reads it from the server's outbox, the console.
    /// </summary>
    private static string MailedCertNum(RegisterViewModel form)
    {
        // The server prints the mail it would send to the console. Console.Out is swapped for a
        // StringWriter only around the send command, so the capture holds just that output.
        TextWriter console = Console.Out;
        StringWriter outbox = new StringWriter();
        Console.SetOut(outbox);
        form.EmailCertSendCommand.Execute(null);
        Console.SetOut(console);
        // Takes the last space-separated word of the captured text. Output ending in "... 482913"
        // yields "482913".
        return outbox.ToString().Trim().Split(' ').Last();
    }

    /// <summary>
    /// Fills the registration form box by box as a user would, with the e-mail certified.
    /// </summary>
    private static RegisterViewModel FilledForm(MainWindowModel main, string id)
    {
        RegisterViewModel form = new RegisterViewModel(main);
        form.userId = id;
        // The ID is checked before any other box is filled, as a user would do. The sign-up test
        // relies on each form keeping the result of this check.
        form.IdAlreadyCheckCommand.Execute(null);
        // Both password boxes are set before either lost-focus command runs, so each check sees
        // the final pair.
        form.userPwd = form.userPwdConfirm = "abcd1234";
        form.PwdConfirmLostFocusCommand.Execute(null);
        form.PwdLostFocusCommand.Execute(null);
        form.userName = "홍길동";
        form.NameLostFocusCommand.Execute(null);
        form.userEmail = id + "@example.com";
        form.emailConfirm = MailedCertNum(form);
        // A matching number makes the check open a message box. This assert therefore also
        // confirms that the mailed number was read correctly.
        Assert.True(MessageShown(() => form.EmailCertCheckCommand.Execute(null)));
        form.userPhoneNum = "01012345678";
        form.PhoneNumLostFocusCommand.Execute(null);
        return form;
    }

    [Fact]
    public void TermsPageLoadsBothTextsFromTheServer()
    {
        TermConditionsViewModel terms = new TermConditionsViewModel(new MainWindowModel());

        Assert.StartsWith("이용약관", terms.termContext1);
        Assert.StartsWith("개인정보 수집 및 이용", terms.termContext2);
    }

    [Fact]
    public void UnreachableServerGetsTheTermsMessage()
    {
        string host = APIHelper.Host;
        APIHelper.Host = "localhost:" + FreePort();
        try
        {
            Assert.True(MessageShown(() => new TermConditionsViewModel(new MainWindowModel())));
        }
        finally
        {
            APIHelper.Host = host;
        }
    }

    [Fact]
    public void SignUpWithAFreeIdShowsTheDonePageAndATakenIdIsRefused()
    {
        MainWindowModel main = new MainWindowModel();
        // All four forms pass the ID check before any sign-up, while "hong" is still free. Two of
        // them use "hong".
        RegisterViewModel form = FilledForm(main, "hong");
        RegisterViewModel late = FilledForm(main, "hong");
        RegisterViewModel edited = FilledForm(main, "kimcs");
        RegisterViewModel mailEdited = FilledForm(main, "leesy");
        // The form must be the current page so that a successful sign-up can replace it with the
        // done page.
        main.ChangeViewModel(form);

        form.SignOkCommand.Execute(null);
        SignOKViewModel done = Assert.IsType<SignOKViewModel>(main.CurrentPageViewModel);
        Assert.Equal("hong님", done.userId);
        // The done page's button leads back to the login page.
        done.GotoMainCommand.Execute(null);
        Assert.IsType<LoginViewModel>(main.CurrentPageViewModel);

        // A second check of "hong" refuses it now, and so does a checked ID changed to "hong" without one.
        late.IdAlreadyCheckCommand.Execute(null);
        // Changing the ID and leaving the box does not count as a new duplicate check.
        edited.userId = "hong";
        edited.IdLostFocusCommand.Execute(null);
        // An address changed after its certification is not certified.
        mailEdited.userEmail = "other@example.com";
        foreach (RegisterViewModel again in new[] { late, edited, mailEdited })
        {
            main.ChangeViewModel(again);
            // Each refused sign-up shows a message and leaves its own form as the current page.
            Assert.True(MessageShown(() => again.SignOkCommand.Execute(null)));
            Assert.Same(again, main.CurrentPageViewModel);
        }
    }

    [Fact]
    public void PasswordNeedsEightLettersOrDigitsAndAChangeClearsTheConfirmation()
    {
        RegisterViewModel form = new RegisterViewModel(new MainWindowModel());
        // Seven characters is one too few.
        form.userPwd = "abc1234";
        form.PwdLostFocusCommand.Execute(null);
        Assert.Equal("Visible", form.pwdCheckMsgVisible);
        // Eight characters, but none is a letter or digit.
        form.userPwd = "!!!!!!!!";
        form.PwdLostFocusCommand.Execute(null);
        Assert.Equal("Visible", form.pwdCheckMsgVisible);

        form.userPwd = form.userPwdConfirm = "abcd1234";
        form.PwdLostFocusCommand.Execute(null);
        form.PwdConfirmLostFocusCommand.Execute(null);
        Assert.Equal("Hidden", form.pwdCheckMsgVisible);
        Assert.Equal("Hidden", form.pwdConfirmCheckMsgVisible);

        // The confirmation still holds "abcd1234". Leaving the changed password box therefore
        // re-flags the confirmation, not just the password.
        form.userPwd = "abcd12345";
        form.PwdLostFocusCommand.Execute(null);
        Assert.Equal("Visible", form.pwdConfirmCheckMsgVisible);
    }

    [Fact]
    public void CertificateNumberMustMatchTheMailedOne()
    {
        RegisterViewModel form = new RegisterViewModel(new MainWindowModel()) { userEmail = "cert@example.com" };
        string certNum = MailedCertNum(form);

        // Appending a digit guarantees a mismatch, whatever number was mailed.
        form.emailConfirm = certNum + "0";
        form.EmailCertCheckCommand.Execute(null);
        Assert.Equal("인증 번호가 일치하지 않습니다.", form.emailCheckMsg);
        Assert.Equal("Visible", form.emailCheckMsgVisible);

        form.emailConfirm = certNum;
        Assert.True(MessageShown(() => form.EmailCertCheckCommand.Execute(null)));
        Assert.Equal("Hidden", form.emailCheckMsgVisible);
    }

    [Fact]
    public void MemberLogsInAndAWrongPasswordIsRefused()
    {
        // Registers the member through APIHelper directly, without going through the form.
        APIHelper.ConfirmJoin("member", "abcd1234", "abcd1234", "김회원", "01099998888", "member@example.com");
        LoginViewModel login = new LoginViewModel(new MainWindowModel()) { userId = "member", userPwd = "abcd1234" };

        login.LoginCommand.Execute(null);
        // Keeps the logged-in instance so that the failed login below can be shown to leave it in
        // place.
        MemberInfo member = Module_Main.myInfo;
        Assert.Equal("Visible", login.payVisible);
        // The payment window asks for the member's data by this code.
        string memberData = WebController.POST(new Dictionary<string, string> { { "dbControl", "getMemberInfo" }, { "_APP_MEM_IDX", member.memCode } },
            APIHelper.Method + APIHelper.Host + APIHelper.ControllerPath, null, null, Encoding.UTF8);
        // memCode is the key the server accepts as _APP_MEM_IDX for this member's record.
        Assert.Contains("\"m_id\": \"member\"", memberData);

        login.userPwd = "abcd12345";
        // A wrong password shows a message and does not replace Module_Main.myInfo.
        Assert.True(MessageShown(() => login.LoginCommand.Execute(null)));
        Assert.Same(member, Module_Main.myInfo);
    }

    [Fact]
    public void SignUpCommandShowsTheTermsPage()
    {
        MainWindowModel main = new MainWindowModel();

        ((LoginViewModel)main.CurrentPageViewModel).SignUpCommand.Execute(null);

        Assert.IsType<TermConditionsViewModel>(main.CurrentPageViewModel);
    }

    [Fact]
    public async Task SavedProxyComesBackAndCarriesTheRequests()
    {
        TcpListener proxy = new TcpListener(IPAddress.Loopback, 0);
        proxy.Start();
        // The view model is built with no main window, since only its proxy fields and Save are
        // used.
        ProxySettingViewModel setting = new ProxySettingViewModel(null)
        {
            proxyHost = "localhost", proxyPort = ((IPEndPoint)proxy.LocalEndpoint).Port, proxyUse = true
        };
        // Saving writes the setting file and then shows a message box.
        Assert.True(MessageShown(() => setting.SaveCommand.Execute(null)));
        try
        {
            // A fresh instance reads the file back, so matching values prove the round trip.
            ProxySettingViewModel saved = new ProxySettingViewModel(null);
            Assert.Equal((setting.proxyHost, setting.proxyPort, true), (saved.proxyHost, saved.proxyPort, saved.proxyUse));

            // Acts as the proxy. It reads the request line, skips headers up to the blank line,
            // sends a fixed reply with the body "ok", and returns the request line.
            Task<string> requestLine = Task.Run(() =>
            {
                using (TcpClient client = proxy.AcceptTcpClient())
                {
                    StreamReader reader = new StreamReader(client.GetStream());
                    string line = reader.ReadLine();
                    while (reader.ReadLine() != "") { }
                    byte[] reply = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok");
                    client.GetStream().Write(reply, 0, reply.Length);
                    return line;
                }
            });
            // The host member.example is only a name in the URL. The request can only reach the
            // local listener through the saved proxy.
            string answer = WebController.POST(new Dictionary<string, string> { { "dbControl", "checkedId" } },
                "http://member.example/controller.siso", null, null, Encoding.UTF8);

            Assert.Equal("ok", answer);
            // A request to a proxy carries the absolute URL in its request line. That is what
            // shows it went through the proxy.
            Assert.StartsWith("POST http://member.example/controller.siso", await requestLine);
        }
        finally
        {
            // Removes the saved setting so that a later ProxySettingViewModel starts without a
            // proxy.
            File.Delete(ProxySettingViewModel.SettingFile);
            proxy.Stop();
        }
    }
}
