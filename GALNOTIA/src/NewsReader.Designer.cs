namespace GALNOTIA
{
    partial class NewsReader
    {
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewsReader));
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCopyStory = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuToggleFavorite = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMarkUnread = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMarkRead = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDeleteStory = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuViewFullStory = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.listView1 = new VirtualListViewEx();
            this.columnHeaderGeneral = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTitle = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDateTime = new System.Windows.Forms.ColumnHeader();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.cmdSettings = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.lblSearch = new System.Windows.Forms.ToolStripLabel();
            this.txtSearch = new System.Windows.Forms.ToolStripTextBox();
            this.cmdSearch = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdFilter = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnuSearchResultsFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNoFilterFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUnreadFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReadFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFavoriteFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDeletedFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdRefresh = new System.Windows.Forms.ToolStripButton();
            this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuUnDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.lblStory = new System.Windows.Forms.Label();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.contextMenuStrip3.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCopyStory,
            this.toolStripMenuItem3,
            this.mnuToggleFavorite,
            this.mnuMarkUnread,
            this.mnuMarkRead,
            this.toolStripMenuItem1,
            this.mnuDeleteStory,
            this.toolStripMenuItem2,
            this.mnuViewFullStory});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(157, 154);
            // 
            // mnuCopyStory
            // 
            this.mnuCopyStory.Image = global::GALNOTIA.Properties.Resources.Copy;
            this.mnuCopyStory.Name = "mnuCopyStory";
            this.mnuCopyStory.Size = new System.Drawing.Size(156, 22);
            this.mnuCopyStory.Text = "Copy Story";
            this.mnuCopyStory.Click += new System.EventHandler(this.copyStoryToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(153, 6);
            // 
            // mnuToggleFavorite
            // 
            this.mnuToggleFavorite.Image = global::GALNOTIA.Properties.Resources.Favorite;
            this.mnuToggleFavorite.Name = "mnuToggleFavorite";
            this.mnuToggleFavorite.Size = new System.Drawing.Size(156, 22);
            this.mnuToggleFavorite.Text = "Toggle Favorite";
            this.mnuToggleFavorite.Click += new System.EventHandler(this.addToFavoritesToolStripMenuItem_Click);
            // 
            // mnuMarkUnread
            // 
            this.mnuMarkUnread.Image = global::GALNOTIA.Properties.Resources.Green;
            this.mnuMarkUnread.Name = "mnuMarkUnread";
            this.mnuMarkUnread.Size = new System.Drawing.Size(156, 22);
            this.mnuMarkUnread.Text = "Mark as Unread";
            this.mnuMarkUnread.Click += new System.EventHandler(this.markAsUnreadToolStripMenuItem_Click);
            // 
            // mnuMarkRead
            // 
            this.mnuMarkRead.Image = global::GALNOTIA.Properties.Resources.Gray;
            this.mnuMarkRead.Name = "mnuMarkRead";
            this.mnuMarkRead.Size = new System.Drawing.Size(156, 22);
            this.mnuMarkRead.Text = "Mark as Read";
            this.mnuMarkRead.Click += new System.EventHandler(this.markAsReadToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(153, 6);
            // 
            // mnuDeleteStory
            // 
            this.mnuDeleteStory.Image = global::GALNOTIA.Properties.Resources.Delete;
            this.mnuDeleteStory.Name = "mnuDeleteStory";
            this.mnuDeleteStory.Size = new System.Drawing.Size(156, 22);
            this.mnuDeleteStory.Text = "Delete Story";
            this.mnuDeleteStory.Click += new System.EventHandler(this.deleteStoryToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(153, 6);
            // 
            // mnuViewFullStory
            // 
            this.mnuViewFullStory.Image = global::GALNOTIA.Properties.Resources.Web;
            this.mnuViewFullStory.Name = "mnuViewFullStory";
            this.mnuViewFullStory.Size = new System.Drawing.Size(156, 22);
            this.mnuViewFullStory.Text = "View Full Story";
            this.mnuViewFullStory.Click += new System.EventHandler(this.viewFullStoryToolStripMenuItem1_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.listView1);
            this.splitContainer1.Panel1.Controls.Add(this.toolStrip1);
            this.splitContainer1.Panel1MinSize = 100;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.lblStory);
            this.splitContainer1.Panel2MinSize = 50;
            this.splitContainer1.Size = new System.Drawing.Size(531, 349);
            this.splitContainer1.SplitterDistance = 294;
            this.splitContainer1.TabIndex = 3;
            // 
            // listView1
            // 
            this.listView1.AlternateRowColorBackColor = System.Drawing.Color.Empty;
            this.listView1.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderGeneral,
            this.columnHeaderTitle,
            this.columnHeaderDateTime});
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.Font = new System.Drawing.Font("Open Sans", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.listView1.ForeColor = System.Drawing.Color.MidnightBlue;
            this.listView1.FullRowSelect = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView1.Location = new System.Drawing.Point(0, 25);
            this.listView1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.listView1.Name = "listView1";
            this.listView1.ShowGroups = false;
            this.listView1.Size = new System.Drawing.Size(531, 269);
            this.listView1.SmallImageList = this.imageList;
            this.listView1.TabIndex = 22;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.VirtualMode = true;
            this.listView1.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView1_ItemSelectionChanged);
            this.listView1.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.objectListView_RetrieveVirtualItem);
            this.listView1.Click += new System.EventHandler(this.listView1_Click);
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            this.listView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView1_KeyDown);
            this.listView1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.listView1_KeyUp);
            // 
            // columnHeaderGeneral
            // 
            this.columnHeaderGeneral.Text = "";
            this.columnHeaderGeneral.Width = 20;
            // 
            // columnHeaderTitle
            // 
            this.columnHeaderTitle.Text = "Title";
            this.columnHeaderTitle.Width = 391;
            // 
            // columnHeaderDateTime
            // 
            this.columnHeaderDateTime.Text = "Date";
            this.columnHeaderDateTime.Width = 100;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "Gray.png");
            this.imageList.Images.SetKeyName(1, "Green.png");
            this.imageList.Images.SetKeyName(2, "Favorite.png");
            this.imageList.Images.SetKeyName(3, "Delete.png");
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdSettings,
            this.toolStripSeparator1,
            this.lblSearch,
            this.txtSearch,
            this.cmdSearch,
            this.toolStripSeparator2,
            this.cmdFilter,
            this.toolStripSeparator3,
            this.cmdRefresh});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(531, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // cmdSettings
            // 
            this.cmdSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdSettings.Image = global::GALNOTIA.Properties.Resources.Settings;
            this.cmdSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdSettings.Name = "cmdSettings";
            this.cmdSettings.Size = new System.Drawing.Size(23, 22);
            this.cmdSettings.Text = "Search";
            this.cmdSettings.Click += new System.EventHandler(this.cmdSettings_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // lblSearch
            // 
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(42, 22);
            this.lblSearch.Text = "Search";
            // 
            // txtSearch
            // 
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(200, 25);
            // 
            // cmdSearch
            // 
            this.cmdSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdSearch.Image = global::GALNOTIA.Properties.Resources.Search;
            this.cmdSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdSearch.Name = "cmdSearch";
            this.cmdSearch.Size = new System.Drawing.Size(23, 22);
            this.cmdSearch.Text = "Search";
            this.cmdSearch.Click += new System.EventHandler(this.cmdSearch_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // cmdFilter
            // 
            this.cmdFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdFilter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSearchResultsFilter,
            this.mnuNoFilterFilter,
            this.mnuUnreadFilter,
            this.mnuReadFilter,
            this.mnuFavoriteFilter,
            this.mnuDeletedFilter});
            this.cmdFilter.Image = global::GALNOTIA.Properties.Resources.Filter;
            this.cmdFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdFilter.Name = "cmdFilter";
            this.cmdFilter.Size = new System.Drawing.Size(29, 22);
            this.cmdFilter.Text = "Filter";
            // 
            // mnuSearchResultsFilter
            // 
            this.mnuSearchResultsFilter.Name = "mnuSearchResultsFilter";
            this.mnuSearchResultsFilter.Size = new System.Drawing.Size(149, 22);
            this.mnuSearchResultsFilter.Text = "Search Results";
            this.mnuSearchResultsFilter.Click += new System.EventHandler(this.searchResultsToolStripMenuItem_Click);
            // 
            // mnuNoFilterFilter
            // 
            this.mnuNoFilterFilter.Name = "mnuNoFilterFilter";
            this.mnuNoFilterFilter.Size = new System.Drawing.Size(149, 22);
            this.mnuNoFilterFilter.Text = "No Filter";
            this.mnuNoFilterFilter.Click += new System.EventHandler(this.allToolStripMenuItem_Click);
            // 
            // mnuUnreadFilter
            // 
            this.mnuUnreadFilter.Image = global::GALNOTIA.Properties.Resources.Green;
            this.mnuUnreadFilter.Name = "mnuUnreadFilter";
            this.mnuUnreadFilter.Size = new System.Drawing.Size(149, 22);
            this.mnuUnreadFilter.Text = "Unread";
            this.mnuUnreadFilter.Click += new System.EventHandler(this.unreadToolStripMenuItem_Click);
            // 
            // mnuReadFilter
            // 
            this.mnuReadFilter.Image = global::GALNOTIA.Properties.Resources.Gray;
            this.mnuReadFilter.Name = "mnuReadFilter";
            this.mnuReadFilter.Size = new System.Drawing.Size(149, 22);
            this.mnuReadFilter.Text = "Read";
            this.mnuReadFilter.Click += new System.EventHandler(this.readToolStripMenuItem_Click);
            // 
            // mnuFavoriteFilter
            // 
            this.mnuFavoriteFilter.Image = global::GALNOTIA.Properties.Resources.Favorite;
            this.mnuFavoriteFilter.Name = "mnuFavoriteFilter";
            this.mnuFavoriteFilter.Size = new System.Drawing.Size(149, 22);
            this.mnuFavoriteFilter.Text = "Favorite";
            this.mnuFavoriteFilter.Click += new System.EventHandler(this.favoriteToolStripMenuItem_Click);
            // 
            // mnuDeletedFilter
            // 
            this.mnuDeletedFilter.Image = global::GALNOTIA.Properties.Resources.Delete;
            this.mnuDeletedFilter.Name = "mnuDeletedFilter";
            this.mnuDeletedFilter.Size = new System.Drawing.Size(149, 22);
            this.mnuDeletedFilter.Text = "Deleted";
            this.mnuDeletedFilter.Click += new System.EventHandler(this.deletedToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // cmdRefresh
            // 
            this.cmdRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdRefresh.Image = global::GALNOTIA.Properties.Resources.Refresh;
            this.cmdRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Size = new System.Drawing.Size(23, 22);
            this.cmdRefresh.Text = "Refresh";
            this.cmdRefresh.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cmdRefresh_MouseUp);
            // 
            // contextMenuStrip3
            // 
            this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuUnDelete});
            this.contextMenuStrip3.Name = "contextMenuStrip3";
            this.contextMenuStrip3.Size = new System.Drawing.Size(127, 26);
            // 
            // mnuUnDelete
            // 
            this.mnuUnDelete.Name = "mnuUnDelete";
            this.mnuUnDelete.Size = new System.Drawing.Size(126, 22);
            this.mnuUnDelete.Text = "Un-delete";
            this.mnuUnDelete.Click += new System.EventHandler(this.undeleteToolStripMenuItem_Click);
            // 
            // lblStory
            // 
            this.lblStory.BackColor = System.Drawing.Color.Transparent;
            this.lblStory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStory.Font = new System.Drawing.Font("Open Sans", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStory.Location = new System.Drawing.Point(0, 0);
            this.lblStory.Name = "lblStory";
            this.lblStory.Size = new System.Drawing.Size(531, 51);
            this.lblStory.TabIndex = 50;
            // 
            // NewsReader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "NewsReader";
            this.Size = new System.Drawing.Size(531, 349);
            this.Load += new System.EventHandler(this.NewsReader_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.contextMenuStrip3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuCopyStory;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem mnuToggleFavorite;
        private System.Windows.Forms.ToolStripMenuItem mnuMarkUnread;
        private System.Windows.Forms.ToolStripMenuItem mnuMarkRead;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuDeleteStory;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mnuViewFullStory;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private VirtualListViewEx listView1;
        private System.Windows.Forms.ColumnHeader columnHeaderGeneral;
        private System.Windows.Forms.ColumnHeader columnHeaderTitle;
        private System.Windows.Forms.ColumnHeader columnHeaderDateTime;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton cmdSettings;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel lblSearch;
        private System.Windows.Forms.ToolStripTextBox txtSearch;
        private System.Windows.Forms.ToolStripButton cmdSearch;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripDropDownButton cmdFilter;
        private System.Windows.Forms.ToolStripMenuItem mnuSearchResultsFilter;
        private System.Windows.Forms.ToolStripMenuItem mnuNoFilterFilter;
        private System.Windows.Forms.ToolStripMenuItem mnuUnreadFilter;
        private System.Windows.Forms.ToolStripMenuItem mnuReadFilter;
        private System.Windows.Forms.ToolStripMenuItem mnuFavoriteFilter;
        private System.Windows.Forms.ToolStripMenuItem mnuDeletedFilter;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton cmdRefresh;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip3;
        private System.Windows.Forms.ToolStripMenuItem mnuUnDelete;
        private System.Windows.Forms.Label lblStory;
    }
}
