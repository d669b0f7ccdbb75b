/*
 * Shows one post: the constructor fills the date and text labels with the given strings.
 */
namespace GALNOTIA
{
    using System.Windows.Forms;

    public partial class TwitterTimeline : UserControl
    {
        public TwitterTimeline(string timeStamp, string text)
        {
            this.InitializeComponent();
            DateLabel.Text = timeStamp;
            TextLabel.Text = text;
        }
    }
}
