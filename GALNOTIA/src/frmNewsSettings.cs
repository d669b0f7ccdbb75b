/*
 * News reader settings: the RSS feeds (one URL a line), days of news kept and refresh minutes,
 * saved in the application settings; the open news reader reloads its feed list.
 */
using System.Windows.Forms;

namespace GALNOTIA
{
    public class frmNewsSettings : InputDialog
    {
        private readonly TextBox _feeds;
        private readonly TextBox _history;
        private readonly TextBox _refresh;

        public frmNewsSettings() : base("News Settings")
        {
            _feeds = AddField("Feeds (one URL a line)", false, 120);
            _feeds.ScrollBars = ScrollBars.Both;
            _feeds.WordWrap = false;
            _history = AddField("Keep news for (days)");
            _refresh = AddField("Refresh every (minutes)");
            _feeds.Text = Properties.Settings.Default.ActiveFeeds;
            _history.Text = Properties.Settings.Default.History.ToString();
            _refresh.Text = Properties.Settings.Default.Refresh.ToString();
        }

        protected override void OnOK()
        {
            int history, refresh;
            if (!int.TryParse(_history.Text, out history) || !int.TryParse(_refresh.Text, out refresh) || history < 1 || refresh < 1)
            {
                MessageBox.Show(this, "Days and minutes must be whole numbers above zero.", Global.AppName);
                return;
            }
            Properties.Settings.Default.ActiveFeeds = _feeds.Text;
            Properties.Settings.Default.History = history;
            Properties.Settings.Default.Refresh = refresh;
            Properties.Settings.Default.Save();
            if (NewsReader.GInstance != null)
            {
                NewsReader.GInstance.ReloadFeeds();
                NewsReader.GInstance._autoRefreshTimer.Interval = refresh * 60000;
            }
            base.OnOK();
        }
    }
}
