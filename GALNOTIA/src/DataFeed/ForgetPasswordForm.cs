/*
 * Forgot password, from the login window: client ID, e-mail and PAN go to v2/forgotpassword and
 * the server's answer is shown.
 */
using System.Windows.Forms;
using Ray;

namespace GALNOTIA.DataFeed
{
    public class ForgetPasswordForm : InputDialog
    {
        private readonly RayApi _api;
        private readonly TextBox _loginId;
        private readonly TextBox _email;
        private readonly TextBox _pan;

        public ForgetPasswordForm(RayApi api) : base("Forgot Password")
        {
            _api = api ?? RayApi.Instance(Global.data_server, Global.feed_server);
            _loginId = AddField("Client ID");
            _loginId.CharacterCasing = CharacterCasing.Upper;
            _email = AddField("E-mail");
            _pan = AddField("PAN");
            _pan.CharacterCasing = CharacterCasing.Upper;
            cmdOK.Text = "Submit";
        }

        protected override async void OnOK()
        {
            try
            {
            if (Filled(_loginId, _email, _pan))
                await SubmitAsync(_api.ForgotPassword(_email.Text.Trim(), _loginId.Text.Trim(), _pan.Text.Trim()));
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Error occurred: " + ex.Message, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
