/*
 * Named by an alias in frmMain.UserSettings.cs; nothing uses a member of it.
 */
namespace GALNOTIA.User_Controls.NewToken_Management
{
    public class FeedLister
    {
    }
}
