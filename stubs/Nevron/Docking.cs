// Stand-in for the Nevron UI library: the docking framework, reduced to documents shown as the tabs of a
// TabControl that fills the dock manager's form; the layout file lists the documents' titles.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Nevron.UI;
using Nevron.UI.WinForm.Docking;

namespace Nevron.UI.WinForm.Controls
{
    /// <summary>A document: a tab page holding the client control.</summary>
    public class NUIDocument
    {
        internal readonly TabPage Page = new TabPage();
        Control client;

        public NUIDocument(string text, int imageIndex, Control client)
        {
            Page.Tag = this;
            Text = text;
            Client = client;
        }

        public string Text { get => Page.Text; set => Page.Text = value; }

        public Control Client
        {
            get => client;
            set
            {
                if (client != null && client.Parent == Page)
                    Page.Controls.Remove(client);
                client = value;
                if (value == null) return;
                value.Dock = DockStyle.Fill;
                Page.Controls.Add(value);
            }
        }
    }

    public class DocumentEventArgs : EventArgs
    {
        public DocumentEventArgs(NUIDocument document) => Document = document;
        public NUIDocument Document { get; }
    }

    public class DocumentCancelEventArgs : CancelEventArgs
    {
        public DocumentCancelEventArgs(NUIDocument document) => Document = document;
        public NUIDocument Document { get; }
    }

    /// <summary>Saves and loads the documents' titles, one a line; loaded documents have no client yet.</summary>
    public class NDockingFrameworkState
    {
        readonly NDockManager manager;
        public NDockingFrameworkState(NDockManager manager) => this.manager = manager;
        public PersistencyFormat Format { get; set; }
        public void Save(string path) => File.WriteAllLines(path, manager.DocumentManager.Documents.Select(d => d.Text));
        public void Load(string path) => manager.DocumentManager.Restore(File.ReadAllLines(path));
    }
}

namespace Nevron.UI.WinForm.Docking
{
    using Nevron.UI.WinForm.Controls;

    public class NTabStyle { public Font Font { get; set; } }

    public class NDocumentStyle : NTabStyle
    {
        public BorderStyle3D DocumentBorderStyle { get; set; }
        public BorderStyle3D DocumentViewBorderStyle { get; set; }
        public Font SelectedDocumentFont { get; set; }
        public TabAlign TabAlign { get; set; }
        public DocumentStripButtons StripButtons { get; set; }
        public DocumentViewStyle DocumentViewStyle { get; set; }
    }

    public class NDockZone { public Orientation Orientation { get; set; } }
    public class NDockingContainer { public NDockZone RootZone { get; } = new NDockZone(); }

    public class NDockManager : Component, ISupportInitialize
    {
        Form form;
        public NDockManager(IContainer container) => container.Add(this);

        public NDocumentManager DocumentManager { get; } = new NDocumentManager();
        public NTabStyle AutoHideTabStyle { get; } = new NTabStyle();
        public NTabStyle CaptionStyle { get; } = new NTabStyle();
        public NTabStyle TabStyle { get; } = new NTabStyle();
        public NDocumentStyle DocumentStyle { get; } = new NDocumentStyle();
        public BorderStyle3D GroupBorderStyle { get; set; }
        public NPalette Palette { get; } = new NPalette();
        public NDockingContainer RootContainer { get; } = new NDockingContainer();
        public int RootContainerZIndex { get; set; }
        public int UndockToleranceSize { get; set; }
        public void ApplyPalette(NPalette palette) => Palette.Copy(palette);
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>The form whose remaining space the documents fill.</summary>
        public Form Form
        {
            get => form;
            set
            {
                form = value;
                value.Controls.Add(DocumentManager.Host);
                DocumentManager.Host.BringToFront();
            }
        }
    }

    /// <summary>The documents, as tabs; the button at the strip's right closes the active one.</summary>
    public class NDocumentManager
    {
        readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        readonly Button close = new Button { Text = "x", FlatStyle = FlatStyle.Flat, Size = new Size(22, 22), Anchor = AnchorStyles.Top | AnchorStyles.Right, Visible = false };
        internal readonly Panel Host = new Panel { Dock = DockStyle.Fill };
        NUIDocument active;
        bool showClose, adding;

        internal NDocumentManager()
        {
            close.Location = new Point(Host.Width - close.Width - 2, 1);
            Host.Controls.Add(close);
            Host.Controls.Add(tabs);
            close.Click += (s, e) => { if (ActiveDocument != null) RemoveDocument(ActiveDocument); };
            tabs.SelectedIndexChanged += (s, e) => OnActiveChanged();
        }

        public event EventHandler<DocumentEventArgs> ActiveDocumentChanged;
        public event EventHandler<DocumentEventArgs> DocumentActivated;
        public event EventHandler<DocumentEventArgs> DocumentInserted;
        public event EventHandler<DocumentCancelEventArgs> DocumentClosing;

        public NUIDocument[] Documents => tabs.TabPages.Cast<TabPage>().Select(p => (NUIDocument)p.Tag).ToArray();
        public bool ShowCloseOnEachTab { get => showClose; set => close.Visible = showClose = value; }

        public NUIDocument ActiveDocument
        {
            get => (NUIDocument)tabs.SelectedTab?.Tag;
            set
            {
                if (value == null) return;
                tabs.SelectedTab = value.Page;
                OnActiveChanged();
            }
        }

        public NUIDocument GetDocumentByText(string text) => Documents.FirstOrDefault(d => d.Text == text);

        public void AddDocument(NUIDocument document)
        {
            adding = true; // a first tab selects itself; it is activated after DocumentInserted
            tabs.TabPages.Add(document.Page);
            adding = false;
            DocumentInserted?.Invoke(this, new DocumentEventArgs(document));
            ActiveDocument = document;
        }

        /// <summary>Closes the document unless a DocumentClosing handler cancels.</summary>
        public void RemoveDocument(NUIDocument document)
        {
            var e = new DocumentCancelEventArgs(document);
            DocumentClosing?.Invoke(this, e);
            if (e.Cancel) return;
            tabs.TabPages.Remove(document.Page);
            OnActiveChanged();
        }

        internal void Restore(string[] titles)
        {
            tabs.TabPages.Clear();
            foreach (var title in titles)
                tabs.TabPages.Add(new NUIDocument(title, -1, null).Page);
        }

        void OnActiveChanged()
        {
            var document = ActiveDocument;
            if (adding || document == active) return;
            active = document;
            if (document == null) return;
            ActiveDocumentChanged?.Invoke(this, new DocumentEventArgs(document));
            DocumentActivated?.Invoke(this, new DocumentEventArgs(document));
        }
    }
}
