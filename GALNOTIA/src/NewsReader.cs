/*
 * Loads news items from RSS or Atom feeds and shows them in a virtual list with a story pane below
 * it. A master list, _news, holds every item; each filter builds _newsFiltered from it, and the
 * list view asks for rows by index into _newsFiltered. Fetching runs on worker threads, and the
 * results are merged into _news on the UI thread through Invoke on GInstance. Selecting a row
 * shows its description and marks it read after one second. Menu actions find the matching _news
 * entry by EventId and change its flags. Items are saved to and loaded from news.xml between runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel.Syndication;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace GALNOTIA
{
    public partial class NewsReader : UserControl
    {
        /// <summary>
        /// Set in NewsReader_Load; worker threads call Invoke on it to run UI and list updates on
        /// the UI thread, so no worker may start before it is assigned.
        /// </summary>
        public static NewsReader GInstance;

        /// <summary>
        /// Visible means "not deleted": deletion only clears IsVisible, so Deleted shows items
        /// whose IsVisible is false.
        /// </summary>
        public enum FilterType
        {
            Read,
            Unread,
            Favorite,
            Visible,
            Deleted,
            SearchResults,
        };
        /// <summary>
        /// Master list of every known item; flag changes are written here and filters copy
        /// references out of it.
        /// </summary>
        private List<NewsEvent> _news = new List<NewsEvent>();
        /// <summary>
        /// The current view; row indexes in listView1, including SelectedIndices, index into this
        /// list, so it must be replaced only together with VirtualListSize.
        /// </summary>
        private List<NewsEvent> _newsFiltered = new List<NewsEvent>();
        private FilterType _currentFilter = FilterType.Visible;
        private Timer _markAsReadTimer = new Timer();
        /// <summary>
        /// EventId of the row selected when the one-second timer started; the tick marks the item
        /// read only if that same item is still selected.
        /// </summary>
        private string _markAsReadID = "";
        System.Resources.ResourceManager _locRM = new System.Resources.ResourceManager("GALNOTIA.NewsReader.Globalization.Language", typeof(NewsReader).Assembly);
        
        /// <summary>
        /// Interval comes from the Refresh setting in minutes, e.g. 15 gives 900000 ms;
        /// Timer.Interval rejects values below 1, so the setting must be at least 1.
        /// </summary>
        public Timer _autoRefreshTimer = new Timer();

        List<string> _feeds = new List<string>();
        /// <summary>
        /// Number of days of news kept; items older than this are dropped after each fetch.
        /// </summary>
        private int _history = 7;

        public NewsReader()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Starts the first load on a worker thread, then sizes the splitter and starts the timers
        /// on the UI thread while that load runs.
        /// </summary>
        private void NewsReader_Load(object sender, EventArgs e)
        {
            GInstance = this;
            ApplyLanguage();

            WaitCursor(true);
            var t1 = new System.Threading.Thread(InitializeNews);
            t1.Start();

            // Splitter is saved as a fraction of the control height, e.g. 0.8 of a 349-pixel
            // control gives 279; with no saved value the story pane gets the bottom 75 pixels (349
            // - 75 = 274).
            if(Properties.Settings.Default.Splitter != 0)
            {
                splitContainer1.SplitterDistance = (int)(this.Height * Properties.Settings.Default.Splitter);
            }
            else
            {
                splitContainer1.SplitterDistance = this.Height - 75;
            }

            _markAsReadTimer.Interval = 1000;
            _markAsReadTimer.Tick += new EventHandler(_markAsReadTimer_Tick);

            _autoRefreshTimer.Interval = Properties.Settings.Default.Refresh * 60000;
            _autoRefreshTimer.Tick += new EventHandler(_autoRefreshTimer_Tick);
            _autoRefreshTimer.Start();

            this.Text = "Financial News Reader";
        }
        private void ApplyLanguage()
        {
            cmdSettings.Text = _locRM.GetString("Settings");
            lblSearch.Text = _locRM.GetString("Search");
            cmdSearch.Text = _locRM.GetString("Search");
            cmdFilter.Text = _locRM.GetString("Filter");
            cmdRefresh.Text = _locRM.GetString("Refresh");
            mnuUnDelete.Text = _locRM.GetString("UnDelete"); ;
            mnuSearchResultsFilter.Text = _locRM.GetString("SearchResults");
            mnuNoFilterFilter.Text = _locRM.GetString("NoFilter");
            mnuUnreadFilter.Text = _locRM.GetString("Unread");
            mnuReadFilter.Text = _locRM.GetString("Read");
            mnuFavoriteFilter.Text = _locRM.GetString("Favorite");
            mnuDeletedFilter.Text = _locRM.GetString("Deleted");
            mnuMarkRead.Text = _locRM.GetString("MarkRead");
            mnuMarkUnread.Text = _locRM.GetString("MarkUnread");
            mnuDeleteStory.Text = _locRM.GetString("DeleteStory");
            mnuViewFullStory.Text = _locRM.GetString("ViewFullStory");
            mnuCopyStory.Text = _locRM.GetString("CopyStory");
            mnuToggleFavorite.Text = _locRM.GetString("ToggleFavorite");
            columnHeaderTitle.Text = _locRM.GetString("Title");
            columnHeaderDateTime.Text = _locRM.GetString("Date");
            this.Text = _locRM.GetString("RSSReader");
        }
        /// <summary>
        /// Each tick fetches on a new thread so the UI thread is not blocked by the network
        /// requests.
        /// </summary>
        private void _autoRefreshTimer_Tick(object sender, EventArgs e)
        {
            var t1 = new System.Threading.Thread(UpdateNewsThread);
            t1.Start();
        }
        /// <summary>
        /// Fires once, one second after DoSelect; if the selection moved to another item in the
        /// meantime, nothing is marked, and the timer stops either way.
        /// </summary>
        void _markAsReadTimer_Tick(object sender, EventArgs e)
        {
            if (listView1.SelectedIndices != null && listView1.SelectedIndices.Count > 0 && _newsFiltered[listView1.SelectedIndices[0]].EventId == _markAsReadID)
            {
                _newsFiltered[listView1.SelectedIndices[0]].IsRead = true;
                listView1.Invalidate();
            }
            _markAsReadTimer.Stop();
        }
        /// <summary>
        /// First load, run on a worker thread: controls are disabled, saved items are read from
        /// news.xml, feeds are fetched, and then controls, the story label and the cursor are
        /// restored through Invoke.
        /// </summary>
        private void InitializeNews()
        {
            GInstance.Invoke(new MethodInvoker(() => EnableControls(false)));
            GInstance.Invoke(new MethodInvoker(() => lblStory.Text = _locRM.GetString("Loading")));

            LoadNews("news.xml");
            lock (listView1)
            {
                // Column 1 (title) fills spare width; column 2 (date) sizes to its content but
                // never below 110 pixels.
                listView1.AdvancedColumnManagementUnsafe.Add(1, new VirtualListViewEx.ColumnManagementInfo { FillWhiteSpace = true });
                listView1.AdvancedColumnManagementUnsafe.Add(2, new VirtualListViewEx.ColumnManagementInfo { MinWidth = 110, AutoResizeMode = ColumnHeaderAutoResizeStyle.ColumnContent });
            }

            UpdateNewsThread();
            
            // The control can be disposed while the fetch runs; Invoke on a disposed control
            // throws, so the restore steps are skipped.
            if (IsDisposed) return;
            GInstance.Invoke(new MethodInvoker(() => listView1.UpdateColumnWidths()));
            GInstance.Invoke(new MethodInvoker(() => EnableControls(true)));
            GInstance.Invoke(new MethodInvoker(() => lblStory.Text = ""));
            GInstance.Invoke(new MethodInvoker(() => WaitCursor(false)));
        }
        /// <summary>
        /// Rebuilds the feed list from the ActiveFeeds setting, one URL per line, and rereads
        /// History so settings changes take effect on the next fetch.
        /// </summary>
        public void ReloadFeeds()
        {
            _feeds.Clear();
            _history = Properties.Settings.Default.History;

            string f1 = GALNOTIA.Properties.Settings.Default.ActiveFeeds;
            // Every space is removed, so URLs cannot contain spaces; "a.example/rss
            // \r\n\r\nb.example/x" becomes two entries, because empty lines are dropped by
            // RemoveEmptyEntries.
            f1 = f1.Replace(" ", "");
            _feeds = f1.Split(new[] { "\n", "\r\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        /// <summary>
        /// Rebuilds _newsFiltered from _news for the chosen filter and resizes the virtual list to
        /// match.
        /// </summary>
        private void ApplyFilter(FilterType filter = FilterType.Visible)
        {
            _currentFilter = filter;
            // Context menus are cleared until a row is selected again;
            // listView1_ItemSelectionChanged picks the menu that suits the new filter.
            lblStory.ContextMenuStrip = listView1.ContextMenuStrip = null;

            List<NewsEvent> news = new List<NewsEvent>();
            if (filter == FilterType.Visible)
            {
                news = _news.Where(f => f.IsVisible == true).ToList();
            }
            else if (filter == FilterType.Deleted)
            {
                news = _news.Where(f => f.IsVisible == false).ToList();
            }
            else if (filter == FilterType.Read)
            {
                // Read, Unread and Favorite leave out deleted items, while SearchResults shows
                // matches whether or not they are deleted.
                news = _news.Where(f => f.IsRead == true && f.IsVisible == true).ToList();
            }
            else if (filter == FilterType.Unread)
            {
                news = _news.Where(f => f.IsRead == false && f.IsVisible == true).ToList();
            }
            else if (filter == FilterType.Favorite)
            {
                news = _news.Where(f => f.IsFavourite == true && f.IsVisible == true).ToList();
            }
            else if (filter == FilterType.SearchResults)
            {
                news = _news.Where(f => f.IsSearchResult == true).ToList();
            }

            // The old list is still in place while VirtualListSize changes, so rows it cannot
            // supply fall to the bounds check in objectListView_RetrieveVirtualItem; exceptions
            // from the resize are swallowed.
            try
            {
                if (_newsFiltered.Count == 0)
                {
                    _newsFiltered = news;
                }
                listView1.VirtualListSize = news.Count();
                _newsFiltered = news;
            }
            catch
            {
                // in case there is nothing to show
            }
            listView1.Invalidate();
        }
        /// <summary>
        /// Fetches one feed and turns its items into NewsEvents; any request or parse failure
        /// returns an empty list and appends a line to the ErrorLog setting.
        /// </summary>
        List<NewsEvent> RssFeedToNewsEvents(string url)
        {
            List<NewsEvent> nEvents = new List<NewsEvent>();

            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                // Two-second timeout per request; feeds are fetched one after another, so a slow
                // feed delays the whole refresh by at most this much per request.
                req.Timeout = 2000;
                req.UserAgent = "FeedClient/1.0 (info@feedclient.example http://www.feedclient.example/)";
                req.Credentials = CredentialCache.DefaultCredentials;
                req.Accept = "text/xml";
                using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
                using (Stream respStream = resp.GetResponseStream())
                using (XmlReader reader = new ExtXmlReader(respStream))
                {
                    SyndicationFeed feed = SyndicationFeed.Load(reader);

                    foreach (SyndicationItem item in feed.Items)
                    {
                        // An item without a title or summary throws here and is skipped alone, so
                        // one bad item does not lose the rest of the feed.
                        try
                        {
                            NewsEvent nEvent = new NewsEvent();
                            nEvent.Title = RemoveHTML(item.Title.Text);
                            nEvent.Description = RemoveHTML(item.Summary.Text);
                            nEvent.Link = item.Links.Count > 0 ? item.Links[0].Uri.ToString() : "";
                            nEvent.DateTime = item.LastUpdatedTime.DateTime;
                            // An unset LastUpdatedTime yields DateTime.MinValue, so the publish
                            // date is used instead.
                            if (nEvent.DateTime == DateTime.MinValue)
                            {
                                nEvent.DateTime = item.PublishDate.DateTime;
                            }
                            nEvent.EventId = nEvent.GetFullId();
                            // Keeps items with a title longer than 5 characters, a description
                            // longer than 10, and a date within the last year; shorter or older
                            // items are dropped.
                            if (nEvent.Title.Length > 5 && nEvent.Description.Length > 10 && nEvent.DateTime > DateTime.Now.AddYears(-1))
                            {
                                nEvents.Add(nEvent);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch (Exception)
            {
                Properties.Settings.Default.ErrorLog += _locRM.GetString("CouldNotRead") + " " + url + "\r\n";
                Properties.Settings.Default.Save();
            }
            return nEvents;
        }

        /// <summary>
        /// Fetches all feeds on the calling worker thread, then merges on the UI thread: new
        /// EventIds are added, items older than the history window are removed, the list is sorted
        /// newest first and the current filter is reapplied.
        /// </summary>
        private void UpdateNews()
        {
            if (this.Disposing || this.IsDisposed)
                return;
            
            if (GInstance != null)
            {
                GInstance.Invoke(new MethodInvoker(() => lblStory.Text = _locRM.GetString("Loading")));
            }

            ReloadFeeds();
            var fetched = new List<NewsEvent>();
            lock (_feeds)
            {
                foreach (var url in _feeds.ToArray())
                {
                    var nEvents = new List<NewsEvent>();
                    try
                    {
                        nEvents = RssFeedToNewsEvents(url);
                    }
                    catch
                    {
                        // A feed that fails or returns nothing is skipped, so one dead URL does
                        // not stop the others.
                        continue;
                    }
                    if (nEvents.Count == 0)
                    {
                        continue;
                    }
                    fetched.AddRange(nEvents);
                    if (IsDisposed)
                        return;
                }
            }

            if (IsDisposed)
                return;

            try
            {
                if (GInstance != null)
                {
                    GInstance.Invoke(new MethodInvoker(() =>
                    {
                        foreach (var nEvent in fetched)
                        {
                            // Items are matched by EventId, so a story fetched again keeps its
                            // existing read, favorite and deleted flags.
                            if (_news.Find(x => x.EventId == nEvent.EventId) == null)
                            {
                                _news.Add(nEvent);
                            }
                        }
                        // With History 7, everything dated before now minus 7 days is removed,
                        // including favorites.
                        RemoveOldNews(DateTime.Now.AddDays(-1 * _history));
                        _news = _news.OrderByDescending(x => x.DateTime).ToList();
                        ApplyFilter(_currentFilter);
                    }));
                }
                if (GInstance != null)
                {
                    GInstance.Invoke(new MethodInvoker(() => lblStory.Text = ""));
                }
            }
            catch (Exception)
            {
                // Invoke fails once the control is disposed during shutdown; that failure is
                // swallowed.
                if (IsDisposed)
                    return;
            }
        }
        /// <summary>
        /// Writes the master list as XML; write errors are ignored, so items may not be saved.
        /// </summary>
        private void SaveNews(string fileName)
        {
            try
            {
                XmlSerializer s = new XmlSerializer(typeof(List<NewsEvent>));
                using (TextWriter w = new StreamWriter(fileName))
                {
                    s.Serialize(w, _news);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// A missing or unreadable file leaves _news unchanged, which on first run is the empty
        /// list.
        /// </summary>
        private void LoadNews(string fileName)
        {
            try
            {
                lock (_news)
                {
                    XmlSerializer s = new XmlSerializer(typeof(List<NewsEvent>));
                    using (FileStream reader = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        _news = (List<NewsEvent>)s.Deserialize(reader);
                    }
                }
            }
            catch
            {
            }
        }
        private void listView1_Click(object sender, EventArgs e)
        {
            DoSelect();
        }
        /// <summary>
        /// Shows the selected item's description and arms the one-second mark-as-read timer;
        /// restarting the refresh timer delays the next automatic fetch by a full interval after
        /// each selection.
        /// </summary>
        private void DoSelect()
        {
            _markAsReadTimer.Stop();
            if (listView1.SelectedIndices.Count > 0)
            {
                lblStory.Text = _newsFiltered[listView1.SelectedIndices[0]].Description;
                _markAsReadID = _newsFiltered[listView1.SelectedIndices[0]].EventId;
                _markAsReadTimer.Start();
                _autoRefreshTimer.Stop();
                _autoRefreshTimer.Start();
            }
        }
        private void listView1_KeyUp(object sender, KeyEventArgs e)
        {
            DoSelect();
        }
        private void listView1_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete is ignored in the Deleted view, since those items are already deleted; Enter
            // opens every selected story link.
            if (e.KeyCode == Keys.Delete && _currentFilter != FilterType.Deleted)
            {
                DoDelete();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Enter)
            {
                for (int i = 0; i < listView1.SelectedIndices.Count; i++)
                {
                    ShowStoryLink(_newsFiltered[listView1.SelectedIndices[i]].Link);
                }
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.A && e.Control)
            {
                for (int i = 0; i < listView1.Items.Count; i++)
                {
                    listView1.Items[i].Selected = true;
                }
            }
        }
        /// <summary>
        /// Deleted items get only the un-delete menu, other views the full story menu, and with no
        /// selection neither has a menu.
        /// </summary>
        private void listView1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            lblStory.ContextMenuStrip = listView1.ContextMenuStrip = null;
            if (listView1.SelectedIndices.Count > 0)
            {
                if (_currentFilter == FilterType.Deleted)
                {
                    listView1.ContextMenuStrip = contextMenuStrip3;
                    lblStory.ContextMenuStrip = contextMenuStrip3;
                }
                else
                {
                    listView1.ContextMenuStrip = contextMenuStrip1;
                    lblStory.ContextMenuStrip = contextMenuStrip1;
                }
            }
        }
        /// <summary>
        /// Builds rows on demand for the virtual list; an index past the end of _newsFiltered gives
        /// a blank row and shrinks VirtualListSize to the real count.
        /// </summary>
        private void objectListView_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            if (_newsFiltered.Count <= e.ItemIndex)
            {
                listView1.VirtualListSize = _newsFiltered.Count;
                e.Item = new ListViewItem("");
                return;
            }
            NewsEvent item = _newsFiltered[e.ItemIndex];
            e.Item = new ListViewItem("");
            // Unread items are drawn bold, read items regular.
            if (item.IsRead)
            {
                e.Item.Font = new Font("Open Sans", 9.75F, FontStyle.Regular);
            }
            else
            {
                e.Item.Font = new Font("Open Sans", 9.75F, FontStyle.Bold);
            }
            // Icon indexes follow the image list order (0 read, 1 unread, 2 favorite, 3 deleted);
            // deleted wins over favorite, and favorite over read state.
            if (item.IsVisible == false)
            {
                e.Item.ImageIndex = 3; // deleted
            }
            else if (item.IsFavourite == true)
            {
                e.Item.ImageIndex = 2; // favourite
            }
            else if (item.IsRead == true)
            {
                e.Item.ImageIndex = 0; // read
            }
            else
            {
                e.Item.ImageIndex = 1;
            }

            e.Item.SubItems.Add(item.Title);
            // DateTime is nullable here, so an item without a date throws at Value; the format
            // gives for example "05 Mar 14:30".
            e.Item.SubItems.Add(item.DateTime.Value.ToString("dd MMM HH:mm"));
            if (item.IsSearchResult == true)
            {
                e.Item.BackColor = Color.MistyRose;
            }
        }

        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            if (listView1.SelectedIndices.Count > 0)
            {
                ShowStoryLink(_newsFiltered[listView1.SelectedIndices[0]].Link);
            }
        }

        /// <summary>
        /// Opens only absolute http or https links; an empty link or any other scheme is ignored
        /// without a message.
        /// </summary>
        private void ShowStoryLink(string link)
        {
            Uri uri;
            if (Uri.TryCreate(link, UriKind.Absolute, out uri) &&
                (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                Help.ShowHelp(this, uri.AbsoluteUri);
            }
        }

        /// <summary>
        /// Shared by the refresh timer, the refresh button and the first load; after the fetch it
        /// re-enables controls and clears the wait cursor that the callers may have set.
        /// </summary>
        private void UpdateNewsThread()
        {
            Application.DoEvents();
            UpdateNews();
            if (IsDisposed) return;
            if (GInstance != null)
            {
                GInstance.Invoke(new MethodInvoker(() => EnableControls(true)));
                GInstance.Invoke(new MethodInvoker(() => WaitCursor(false)));
            }
        }
        /// <summary>
        /// Only the direct children are disabled; WinForms treats controls inside a disabled
        /// container as disabled too.
        /// </summary>
        public void EnableControls(bool enable)
        {
            foreach (var c in Controls)
            {
                ((Control)c).Enabled = enable;
            }
        }
        /// <summary>
        /// Application.UseWaitCursor sets the wait cursor on every open form of the application,
        /// not just this control.
        /// </summary>
        public void WaitCursor(bool use)
        {
            Application.UseWaitCursor = use;
        }

        /// <summary>
        /// Flattens feed text to one plain line: newlines and asterisks are removed, three entities
        /// are decoded, the text is trimmed and everything from '&lt;' to the next '&gt;' is
        /// dropped.
        /// </summary>
        public static string RemoveHTML(string source)
        {
            // replace line endings
            source = source.Replace("\r\n", "").Replace("\n", "");
            
            // replace some crud RSS items
            source = source.Replace("*", "");

            // replace some elements
            source = source.Replace("&nbsp;", " ");
            // Entities are decoded before tags are stripped, so "&amp;lt;b&amp;gt;" turns into
            // "&lt;b&gt;" rather than into a tag; "<b>Rates</b> &amp; bonds" gives "Rates &
            // bonds".
            source = source.Replace("&amp;", "&");
            source = source.Replace("&copy;", "(c)");

            // trim start and end of string
            source = source.Trim();
            // The output is never longer than the input, so a buffer of the input length is
            // enough.
            char[] array = new char[source.Length];
            int arrayIndex = 0;
            bool inside = false;

            for (int i = 0; i < source.Length; i++)
            {
                char let = source[i];
                // A '<' with no closing '>' drops the rest of the text, e.g. "a < b" becomes "a ".
                if (let == '<')
                {
                    inside = true;
                    continue;
                }
                if (let == '>')
                {
                    inside = false;
                    continue;
                }
                if (!inside)
                {
                    array[arrayIndex] = let;
                    arrayIndex++;
                }
            }
            return new string(array, 0, arrayIndex);
        }
        /// <summary>
        /// Removes items dated before the cutoff; an item with a null DateTime compares false and
        /// is kept.
        /// </summary>
        private void RemoveOldNews(DateTime olderThan)
        {
            for (var i = 0; i < _news.Count; i++)
            {
                if (_news[i].DateTime < olderThan)
                {
                    _news.RemoveAt(i);
                    // RemoveAt shifts the next item into slot i, so i steps back to check that
                    // slot too.
                    i--;
                }
            }
        }
        /// <summary>
        /// Finds the _news entry with the same EventId; First throws if no entry matches.
        /// </summary>
        private NewsEvent GetMasterNewsEvent(NewsEvent ev)
        {
            return _news.First(f => f.EventId == ev.EventId);
        }
        /// <summary>
        /// Clears the search flag on every item, then flags only matches within the current view,
        /// comparing lower-cased text; empty search text matches every item in the view.
        /// </summary>
        private int DoSearch(string text)
        {
            foreach (var ev in _news)
            {
                ev.IsSearchResult = false;
            }
            var matches = _newsFiltered.Where(x => x.Title.ToLower().Contains(text.ToLower()) ||
                                                    x.Description.ToLower().Contains(text.ToLower()));
            foreach (var match in matches)
            {
                match.IsSearchResult = true;
            }
            listView1.Invalidate();
            // The query runs again here; since its predicate does not read IsSearchResult, the
            // count equals the number just flagged.
            return matches.ToList().Count;
        }
        /// <summary>
        /// Deletion only hides items by clearing IsVisible, so they stay saved and can be restored
        /// from the Deleted view.
        /// </summary>
        private void DoDelete()
        {
            for (int i = 0; i < listView1.SelectedIndices.Count; i++)
            {
                var match = GetMasterNewsEvent(_newsFiltered[listView1.SelectedIndices[i]]);
                match.IsVisible = false;
            }
            if (listView1.SelectedIndices != null && listView1.SelectedIndices.Count > 0)
            {
                listView1.SelectedIndices.Clear();
            }
            // The view always goes back to Visible after a delete, whatever filter was active.
            ApplyFilter(FilterType.Visible);
        }
        /// <summary>
        /// Stores the splitter as a fraction of height, e.g. 279 of 349 gives about 0.8, so it
        /// scales when the control is resized; news.xml is a relative path, resolved against the
        /// current directory.
        /// </summary>
        public void SaveSettings()
        {
            Properties.Settings.Default.Splitter = (double)splitContainer1.SplitterDistance / (double)Height;
            Properties.Settings.Default.Save();
            SaveNews("news.xml");
        }
        /// <summary>
        /// Flips each selected item on its own, so a mixed selection swaps states rather than all
        /// becoming favorites.
        /// </summary>
        private void addToFavoritesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listView1.SelectedIndices.Count; i++)
            {
                var match = GetMasterNewsEvent(_newsFiltered[listView1.SelectedIndices[i]]);
                match.IsFavourite = !match.IsFavourite;
            }
            listView1.Invalidate();
        }

        private void markAsUnreadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Stopping the pending timer keeps it from marking the just-selected item read again a
            // second later.
            _markAsReadTimer.Stop();
            for (int i = 0; i < listView1.SelectedIndices.Count; i++)
            {
                var match = GetMasterNewsEvent(_newsFiltered[listView1.SelectedIndices[i]]);
                match.IsRead = false;
            }
            listView1.Invalidate();
        }

        private void markAsReadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _markAsReadTimer.Stop();
            for (int i = 0; i < listView1.SelectedIndices.Count; i++)
            {
                var match = GetMasterNewsEvent(_newsFiltered[listView1.SelectedIndices[i]]);
                match.IsRead = true;
            }
            listView1.Invalidate();
        }

        private void viewFullStoryToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listView1.SelectedIndices.Count; i++)
            {
                ShowStoryLink(_newsFiltered[listView1.SelectedIndices[i]].Link);
            }
        }
        private void cmdSearch_Click(object sender, EventArgs e)
        {
            int matches = DoSearch(txtSearch.Text);
            lblStory.Text = matches.ToString() + " " + _locRM.GetString("SearchResultsFound");
        }

        private void cmdSettings_Click(object sender, EventArgs e)
        {
            using (var rssSettings = new frmNewsSettings())
            {
                rssSettings.TopMost = true;
                rssSettings.ShowDialog(this);
            }
        }

        private void cmdRefresh_MouseUp(object sender, MouseEventArgs e)
        {
            WaitCursor(true);
            EnableControls(false);
            cmdRefresh.BackColor = Color.FromKnownColor( KnownColor.Control);
            cmdRefresh.Enabled = false;
            cmdRefresh.Enabled = true;
            var t1 = new System.Threading.Thread(UpdateNewsThread);
            t1.Start();
        }

        /// <summary>
        /// Copies the date, title and link of each selected item; every 5 seconds of copying the
        /// user is asked whether to go on, and answering No leaves the clipboard unchanged.
        /// </summary>
        private void copyStoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DateTime date = DateTime.Now;
            string copyText = "";
            for (int i = 0; i < listView1.SelectedIndices.Count; i++)
            {
                if ((DateTime.Now - date).TotalSeconds >= 5)
                {
                    var ans = MessageBox.Show(_locRM.GetString("CopyProcess"), "Process", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    Application.DoEvents();
                    if (ans == DialogResult.No)
                    {
                        return;
                    }
                    date = DateTime.Now;
                }
                var ev = GetMasterNewsEvent(_newsFiltered[listView1.SelectedIndices[i]]);
                copyText += ev.DateTime.ToString() + ": " + ev.Title + "\r\n" + ev.Link + "\r\n";
                // With more than one item selected, each entry is followed by a "---" line; a
                // single item gets none.
                if (listView1.SelectedIndices.Count > 1)
                {
                    copyText += "---\r\n";
                }
            }
            Clipboard.Clear();
            Clipboard.SetText(copyText);
        }

        private void deletedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApplyFilter(FilterType.Deleted);
        }

        private void allToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApplyFilter(FilterType.Visible);
        }

        private void unreadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApplyFilter(FilterType.Unread);
        }

        private void readToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApplyFilter(FilterType.Read);
        }

        private void favoriteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApplyFilter(FilterType.Favorite);
        }

        private void onlyUndeletedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApplyFilter(FilterType.Visible);
        }

        /// <summary>
        /// Return runs the same search as the search button, and marking the key handled stops it
        /// being typed into the box.
        /// </summary>
        private void txtSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                int matches = DoSearch(txtSearch.Text);
                lblStory.Text = matches.ToString() + " " + _locRM.GetString("SearchResultsFound");
                e.Handled = true;
            }
        }

        /// <summary>
        /// Restored items leave the Deleted view at once, since the view is rebuilt with the same
        /// filter.
        /// </summary>
        private void undeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listView1.SelectedIndices.Count; i++)
            {
                var match = GetMasterNewsEvent(_newsFiltered[listView1.SelectedIndices[i]]);
                match.IsVisible = true;
            }
            ApplyFilter(FilterType.Deleted);
        }

        private void searchResultsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApplyFilter(FilterType.SearchResults);
        }

        private void deleteStoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DoDelete();
        }
        /// <summary>
        /// Unknown style names leave BackColor as it was.
        /// </summary>
        public void UpdateNewsColor(string style)
        {
            if (style == "Office2007Blue")
            {
                this.BackColor = Color.FromArgb(183, 215, 255);
            }
            else if (style == "Office2007Silver")
            {
                this.BackColor = Color.FromArgb(149, 147, 177);
            }
            else if (style == "WindowsDefault")
            {
                this.BackColor = Color.FromArgb(208, 208, 208);
            }
            else if (style == "WindowsVista")
            {
                this.BackColor = Color.FromArgb(158, 158, 158);
            }
            else if (style == "DarkTheme")
            {
                this.BackColor = Color.FromArgb(34, 34, 34);
            }
        }

        /// <summary>
        /// Unhooking the tick stops the refresh timer from starting a fetch on a disposed control;
        /// components also disposes the context menus and image list created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _autoRefreshTimer.Tick -= _autoRefreshTimer_Tick;
            
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
