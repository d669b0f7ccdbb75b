/*
 * Change password (v2/changepassword): from the File menu, or forced when the login reply says
 * reset_password. A forced reset ends the program when the dialog closes, so the user logs in
 * again (with the new password) instead of going on with the old session.
 */
using System;
using System.Windows.Forms;
using Ray;

namespace GALNOTIA.DataFeed
{
    public class ResetPasswordLogin : InputDialog
    {
        private readonly TextBox _old;
        private readonly TextBox _new;
        private readonly TextBox _confirm;

        public ResetPasswordLogin(bool changeFromMenu) : base(changeFromMenu ? "Change Password" : "Reset Password")
        {
            if (!changeFromMenu)
            {
                AddNote("Your password must be changed. After the change, log in again with the new password.");
                FormClosed += (sender, e) => Environment.Exit(0);
            }
            _old = AddField("Current password", true);
            _new = AddField("New password", true);
            _confirm = AddField("Confirm new password", true);
        }

        protected override async void OnOK()
        {
            if (!Filled(_old, _new, _confirm))
                return;
            if (_new.Text != _confirm.Text)
            {
                MessageBox.Show(this, "The new passwords do not match.", Global.AppName);
                return;
            }
            string password = _new.Text;
            try
            {
            if (await SubmitAsync(RayApi.Instance(Global.data_server, Global.feed_server).ChangePassword(password, null, _old.Text, null)) && frmMain.GInstance != null)
                frmMain.GInstance.Password = password;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error occurred: " + ex.Message, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
