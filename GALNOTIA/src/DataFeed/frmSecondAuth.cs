/*
 * Second login factor: one box for a TOTP or e-mail OTP code, otherwise the first two security
 * questions of Global.IdAndQuestionDic. OK puts the answers in Global.TwoFAns1/TwoFAns2, which
 * the login window sends.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ray;

namespace GALNOTIA.DataFeed
{
    public class frmSecondAuth : InputDialog
    {
        private readonly List<TextBox> _answers = new List<TextBox>();

        public frmSecondAuth(RayApi api, Zenberix.frmDataZenberixLogin login) : base(Global.AppName + " - Second factor")
        {
            if (login.type == "totp" || login.type == "TOTP")
                _answers.Add(AddField("Code from your authenticator app", true));
            else if (login.type == "email_otp")
                _answers.Add(AddField("OTP sent to your e-mail", true));
            else
                _answers.AddRange(Global.IdAndQuestionDic.Values.Take(2).Select(question => AddField(question, true)));
        }

        protected override void OnOK()
        {
            if (!Filled(_answers.ToArray()))
                return;
            Global.TwoFAns1 = _answers[0].Text.Trim();
            Global.TwoFAns2 = _answers.Count > 1 ? _answers[1].Text.Trim() : "";
            base.OnOK();
        }
    }
}
