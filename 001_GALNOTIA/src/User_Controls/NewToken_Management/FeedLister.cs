/*
 * Named by an alias in frmMain.7.cs; nothing uses a member of it.
 */
namespace GALNOTIA.User_Controls.NewToken_Management
{
    public class FeedLister
    {
    }
}
