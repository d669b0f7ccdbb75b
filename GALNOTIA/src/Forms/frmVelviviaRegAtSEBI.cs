/*
 * Registration details window (client.ini [REGISTRATION DETAILS] and [BROKER ID]); one instance.
 */
namespace GALNOTIA.Forms
{
    public class frmVelviviaRegAtSEBI : InputDialog
    {
        private static frmVelviviaRegAtSEBI _instance;

        private frmVelviviaRegAtSEBI() : base("Registration details")
        {
            AddNote(Global._registrationDetail ?? "");
            AddNote("Broker ID: " + Global._brokerId);
            cmdCancel.Visible = false;
        }

        public static frmVelviviaRegAtSEBI GetInstance()
        {
            if (_instance == null || _instance.IsDisposed)
                _instance = new frmVelviviaRegAtSEBI();
            return _instance;
        }
    }
}
