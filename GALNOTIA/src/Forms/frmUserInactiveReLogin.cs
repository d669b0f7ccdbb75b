/*
 * Lock window (Pi lock, or after the idle time-out): the password the user logged in with unlocks
 * the main window. Three wrong passwords set the main window's Status to "Logged-Out"; Exit or
 * closing the window sets "Exit". The main window's timer acts on Status.
 */
using System.Windows.Forms;

namespace GALNOTIA.Forms
{
    public class frmUserInactiveReLogin : InputDialog
    {
        private const int MaxAttempts = 3;
        private readonly frmMain _main;
        private readonly TextBox _password;
        private int _attempts;
        private bool _unlocked;

        public frmUserInactiveReLogin(frmMain main, uint idleTime) : base(Global.AppName + " locked")
        {
            _main = main;
            AddNote("Client ID " + UserProfile.LoginId + (idleTime >= 60000 ? ", idle for " + idleTime / 60000 + " min." : "."));
            _password = AddField("Password", true);
            cmdOK.Text = "Unlock";
            cmdCancel.Text = "Exit";
            FormClosed += (sender, e) =>
            {
                if (!_unlocked && _main.Status == null)
                    _main.Status = "Exit";
                _main.Enabled = true;
            };
        }

        protected override void OnOK()
        {
            if (_password.Text == _main.Password)
            {
                _unlocked = true;
                _main.reLogin = null;
                base.OnOK();
            }
            else if (++_attempts < MaxAttempts)
            {
                MessageBox.Show(this, "Wrong password.", Global.AppName);
                _password.Clear();
            }
            else
            {
                _main.Status = "Logged-Out";
                Close();
            }
        }
    }
}
