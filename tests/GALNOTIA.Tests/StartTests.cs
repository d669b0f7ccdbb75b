/*
 * Start and session: login through the login window (second factor, refusals), the security-question
 * reset, forgot password, and the licence check that ends every start. Each test uses its own login window and
 * puts back what a login changes, so the fixture's NUSER session stays as it was.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GALNOTIA;
using GALNOTIA.DataFeed;
using GALNOTIA.Forms;
using GALNOTIA.Properties;
using GALNOTIA.User_Controls;
using GALNOTIA.Zenberix;
using Xunit;

[Collection("Main")]
public class StartTests
{
    private static readonly Dictionary<int, string> QuserAnswers = new Dictionary<int, string> { { 1, "blue" }, { 2, "pune" }, { 3, "tommy" }, { 4, "sharma" }, { 5, "cricket" } };
    private readonly MainSession _s;

    public StartTests(MainSession session)
    {
        _s = session;
    }

    [Fact]
    public void MainWindowLoadsTheDefaultMarketWatch()
    {
        Assert.True(_s.OnUi(() => _s.Main.ContractDictionary.Values.Sum(c => c.Count)) > 0);
        Assert.NotNull(_s.OnUi(() => _s.Main.m_DocMan.GetDocumentByText("Default MW")));
    }

    [Fact]
    public void LoginWithQuestionsRefusesWrongAnswersAndAsksAgain()
    {
        LoginWindow(login =>
        {
            _s.LogIn(login, "QUSER", "Quser@123");
            var from = _s.MessageCount;
            AnswerSecondFactor(id => "wrong");
            Assert.Equal("\"Incorrect answers, please try again\"", _s.MessagesFrom(from).Single());
            AnswerSecondFactor(id => QuserAnswers[id]);
            MainSession.WaitFor(() => _s.OnUi(() => login.DialogResult == DialogResult.OK));
        });
    }

    [Fact]
    public void LoginWithTotpTakesTheAppsCode()
    {
        LoginWindow(login =>
        {
            _s.LogIn(login, "UUSER", "Uuser@123");
            AnswerSecondFactor(id => RayTests.Totp("GEZDGNBVGY3TQOJQGEZDGNBVGY3TQOJQ"));
            MainSession.WaitFor(() => _s.OnUi(() => login.DialogResult == DialogResult.OK));
        });
    }

    [Fact]
    public void LoginThatSaysResetPasswordLeavesTheResetForTheMainWindow()
    {
        var answers = new Dictionary<int, string> { { 1, "green" }, { 2, "delhi" }, { 3, "bruno" }, { 4, "verma" }, { 5, "hockey" } };
        LoginWindow(login =>
        {
            _s.LogIn(login, "PUSER", "Puser@123");
            AnswerSecondFactor(id => answers[id]);
            MainSession.WaitFor(() => _s.OnUi(() => login.DialogResult == DialogResult.OK));
            Assert.True(UserProfile.Reset_password);
        });
    }

    [Fact]
    public void WrongPasswordIsRefusedWithTheServersText()
    {
        LoginWindow(login =>
        {
            var from = _s.MessageCount;
            _s.LogIn(login, "NUSER", "wrong");
            Assert.Equal("\"Invalid login id or password\"", _s.MessagesFrom(from).Single());
            Assert.True(_s.OnUi(() => login.Visible && login.DialogResult == DialogResult.None));
        });
    }

    [Fact]
    public void LoginStaysDisabledUntilAUserIsGiven()
    {
        LoginWindow(login =>
        {
            MainSession.WaitFor(() => _s.OnUi(() => login.Visible));
            Assert.False(_s.OnUi(() => login.cmdOK.Enabled));
            Assert.False(_s.OnUi(() => LeaveUser(login, "  ")));
            Assert.True(_s.OnUi(() => LeaveUser(login, "NUSER")));
        }, rememberedUser: "");
    }

    [Fact]
    public void QuestionResetNeedsFiveAnswersThenTheLoginGoesOn()
    {
        LoginWindow(login =>
        {
            _s.LogIn(login, "RUSER", "Ruser@123");
            var form = _s.WaitForForm<frmModity2FaQuestions>();
            var rows = (ctlQuestionAnswer[])MainSession.Get(form, "_mCtlQuestionAnswer");
            var from = _s.MessageCount;
            TickAndSave(form, rows.Take(3));
            Assert.Equal("You need to select at-least 5 questions.", _s.MessagesFrom(from).Single());
            Assert.True(_s.OnUi(() => form.Visible));
            TickAndSave(form, rows.Skip(3).Take(2));
            Assert.Equal("twofa successfully updated", _s.MessagesFrom(from + 1).Single());
            AnswerSecondFactor(id => "answer " + id);
            MainSession.WaitFor(() => _s.OnUi(() => login.DialogResult == DialogResult.OK));
        });
        LoginWindow(login =>
        {
            _s.LogIn(login, "KUSER", "Kuser@123");
            var form = _s.WaitForForm<frmModity2FaQuestions>();
            TickAndSave(form, ((ctlQuestionAnswer[])MainSession.Get(form, "_mCtlQuestionAnswer")).Take(5));
            AnswerSecondFactor(id => "answer " + id);
            MainSession.WaitFor(() => _s.OnUi(() => login.DialogResult == DialogResult.OK));
        });
    }

    [Fact]
    public void ForgotPasswordChecksTheIdentityAndSendsANewPassword()
    {
        LoginWindow(login =>
        {
            MainSession.WaitFor(() => _s.OnUi(() => login.Visible));
            _s.Post(() => MainSession.Call(login, "forgetPasswordLinkLabel_LinkClicked", login, null));
            var form = _s.WaitForForm<ForgetPasswordForm>();
            var from = _s.MessageCount;
            Submit(form, "FUSER", "fuser@example.com", "ABCDE1234F");
            Assert.Equal("Login id, e-mail and PAN do not match", _s.MessagesFrom(from).Single());
            Assert.True(_s.OnUi(() => form.Visible));
            var line = _s.Server.LineCount;
            Submit(form, "fuser", "FUSER@example.com", "ghjkl7890m");
            Assert.Equal("A new password has been sent to your registered e-mail", _s.MessagesFrom(from + 1).Single());
            MainSession.WaitFor(() => _s.OnUi(() => !form.Visible));
            _s.LogIn(login, "FUSER", _s.Server.Line("new password for FUSER: ", line).Split(' ').Last());
            MainSession.WaitFor(() => _s.OnUi(() => login.DialogResult == DialogResult.OK));
        });
    }

    [Fact]
    public void LicenceServiceRefusesSoCheckLicenseFails()
    {
        var service = new GALNOTIA.modulusfe.platform.Service();
        Assert.Equal("", service.ValidateLicenseKey(frmMain.ClientID, frmMain.ClientPassword, "NUSER", "NUSER"));
        Assert.False(service.ActivateLicenseKey(frmMain.ClientID, frmMain.ClientPassword, "NUSER", "NUSER"));
    }

    /// <summary>Shows a new login window to drive, then closes it and puts back what a login changes.</summary>
    private void LoginWindow(Action<frmDataZenberixLogin> drive, string rememberedUser = null)
    {
        var saved = (Settings.Default.Username, Settings.Default.Password, UserProfile.LoginId, UserProfile.Exchanges, UserProfile.Reset_password, Global.AuthToken, Global.TOTP);
        Settings.Default.Username = rememberedUser ?? saved.Username;
        var login = _s.NewLogin();
        _s.Post(() => login.ShowDialog());
        try
        {
            drive(login);
        }
        finally
        {
            _s.CloseForms(f => f is InputDialog || f is frmModity2FaQuestions);
            _s.DropLogin(login);
            (Settings.Default.Username, Settings.Default.Password, UserProfile.LoginId, UserProfile.Exchanges, UserProfile.Reset_password, Global.AuthToken, Global.TOTP) = saved;
        }
    }

    private static bool LeaveUser(frmDataZenberixLogin login, string user)
    {
        login.txtUsername.Text = user;
        MainSession.Call(login, "txtUsername_Leave", login, EventArgs.Empty);
        return login.cmdOK.Enabled;
    }

    /// <summary>Answers the questions frmSecondAuth shows (the first ones of Global.IdAndQuestionDic; id 0 for a code) and clicks OK.</summary>
    private void AnswerSecondFactor(Func<int, string> answer)
    {
        var form = _s.WaitForForm<frmSecondAuth>();
        _s.OnUi(() =>
        {
            var boxes = (List<TextBox>)MainSession.Get(form, "_answers");
            var ids = Global.IdAndQuestionDic.Keys.ToList();
            for (var i = 0; i < boxes.Count; i++)
                boxes[i].Text = answer(ids.ElementAtOrDefault(i));
            ((Button)MainSession.Get(form, "cmdOK")).PerformClick();
        });
    }

    private void TickAndSave(frmModity2FaQuestions form, IEnumerable<ctlQuestionAnswer> rows) => _s.OnUi(() =>
    {
        foreach (var row in rows)
        {
            var box = (CheckBox)MainSession.Get(row, "questionChb");
            box.Checked = true;
            MainSession.Call(row, "questionChb_Click", box, EventArgs.Empty);
            ((Control)MainSession.Get(row, "txtAnswer")).Text = "answer " + row.QuesIndex;
        }
        ((Button)MainSession.Get(form, "saveButton")).PerformClick();
    });

    private void Submit(ForgetPasswordForm form, string id, string email, string pan) => _s.OnUi(() =>
    {
        ((TextBox)MainSession.Get(form, "_loginId")).Text = id;
        ((TextBox)MainSession.Get(form, "_email")).Text = email;
        ((TextBox)MainSession.Get(form, "_pan")).Text = pan;
        ((Button)MainSession.Get(form, "cmdOK")).PerformClick();
    });
}
