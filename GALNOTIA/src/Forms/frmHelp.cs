/*
 * About box: program name, version and broker.
 */
namespace GALNOTIA.Forms
{
    public class frmHelp : InputDialog
    {
        public frmHelp() : base("About " + Global.AppName)
        {
            AddNote(Global.AppName);
            AddNote("Version " + Global.AboutText + (Global.versiondate != "" ? " (" + Global.versiondate + ")" : ""));
            AddNote(Global.REG_DETAILS);
            cmdCancel.Visible = false;
        }
    }
}
