/*
 * TOTP set-up prompt shown after load to a user without TOTP: v3/user/totp gives the key for the
 * authenticator app (data.secret); the code the app then shows is checked with v3/user/validatetotp.
 */
using Newtonsoft.Json.Linq;
using Ray;
using System.Windows.Forms;

namespace GALNOTIA
{
    public class FormTOTP : InputDialog
    {
        private readonly RayApi _api;
        private readonly TextBox _secret;
        private readonly TextBox _code;
        private string _token;

        public FormTOTP(RayApi api, string authToken, frmMain main) : base("Set up TOTP")
        {
            _api = api;
            _token = authToken;
            _secret = AddField("Add this key to your authenticator app");
            _secret.ReadOnly = true;
            _code = AddField("Then enter the code the app shows");
            cmdOK.Text = "Enable";
            cmdCancel.Text = "Later";
            Load += FormTOTP_Load;
        }

        private async void FormTOTP_Load(object sender, System.EventArgs e)
        {
            try
            {
            string reply = await _api.SetupTOTP(UserProfile.LoginId);
            string message;
            if (!Utils.ReplySucceeded(reply, out message))
            {
                _secret.Text = message;
                return;
            }
            JToken data = JObject.Parse(reply)["data"];
            _secret.Text = (string)data["secret"];
            _token = (string)data["twofa_token"] ?? _token;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Error occurred: " + ex.Message, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override async void OnOK()
        {
            try
            {
            if (Filled(_code) && await SubmitAsync(_api.ActivateTotp(UserProfile.LoginId, _code.Text.Trim(), _token)))
                Global.TOTP = true;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Error occurred: " + ex.Message, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
