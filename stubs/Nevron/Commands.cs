// Stand-in for the Nevron UI library: commands and command bars, built on ToolStrip (menu bar and toolbars)
// and ContextMenu. A command raises Click when its item is clicked, when PerformClick is called, or when its
// shortcut is pressed in the NForm that holds the bars.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Nevron.UI.WinForm.Controls
{
    public delegate void CommandEventHandler(object sender, CommandEventArgs e);

    public class CommandEventArgs : EventArgs
    {
        public CommandEventArgs(NCommand command) => Command = command;
        public NCommand Command { get; }
    }

    public class NShortcut
    {
        public NShortcut(Keys key, Keys modifiers) => Keys = key | modifiers;
        internal Keys Keys { get; }
    }

    public class NCommandProperties
    {
        readonly NCommand owner;
        string text, tooltipText;
        ImageList imageList;
        int imageIndex = -1;
        bool visible = true, beginGroup;
        NShortcut shortcut;
        CommandStyle style;

        internal NCommandProperties(NCommand owner) => this.owner = owner;

        public string Text { get => text; set { text = value; owner.Sync(); } }
        public string TooltipText { get => tooltipText; set { tooltipText = value; owner.Sync(); } }
        public ImageList ImageList { get => imageList; set { imageList = value; owner.Sync(); } }
        public int ImageIndex { get => imageIndex; set { imageIndex = value; owner.Sync(); } }
        public bool Visible { get => visible; set { visible = value; owner.Sync(); } }
        public bool BeginGroup { get => beginGroup; set { beginGroup = value; owner.Sync(); } }
        public NShortcut Shortcut { get => shortcut; set { shortcut = value; owner.Sync(); } }
        public CommandStyle Style { get => style; set { style = value; owner.Sync(); } }
        public bool Selectable { get; set; } = true;
        public ShowArrowStyle ShowArrowStyle { get; set; }
        public NMenuOptions MenuOptions { get; } = new NMenuOptions();
        public bool TooltipHeading { get; set; } = true;
        public bool TooltipImage { get; set; } = true;
        public bool TooltipShortcut { get; set; } = true;
    }

    /// <summary>A menu or toolbar command; its sub-commands make a drop-down menu.</summary>
    public class NCommand
    {
        bool isChecked, enabled = true, inMenu;
        ToolStripSeparator separator;
        internal ToolStripItem Item;

        public NCommand()
        {
            Properties = new NCommandProperties(this);
            Commands = new NCollection<NCommand>(c =>
            {
                if (Item is ToolStripDropDownItem dropDown)
                    dropDown.DropDownItems.AddRange(c.CreateItems(true));
            });
        }

        public event CommandEventHandler Click;
        public NCommandProperties Properties { get; }
        public NCollection<NCommand> Commands { get; }
        public bool Checked { get => isChecked; set { isChecked = value; Sync(); } }
        public bool Enabled { get => enabled; set { enabled = value; Sync(); } }

        public void PerformClick()
        {
            if (enabled)
                Click?.Invoke(this, new CommandEventArgs(this));
        }

        internal IEnumerable<NCommand> WithSubCommands() => Commands.SelectMany(c => c.WithSubCommands()).Prepend(this);

        /// <summary>Makes this command's tool strip item (and a separator shown when it begins a group).</summary>
        internal ToolStripItem[] CreateItems(bool inMenu)
        {
            this.inMenu = inMenu;
            Item = CreateItem(inMenu);
            if (Item is ToolStripDropDownItem dropDown)
                foreach (var c in Commands)
                    dropDown.DropDownItems.AddRange(c.CreateItems(true));
            separator = new ToolStripSeparator();
            Sync();
            return new[] { separator, Item };
        }

        internal virtual ToolStripItem CreateItem(bool inMenu)
        {
            ToolStripItem item = inMenu ? new ToolStripMenuItem()
                : Commands.Count > 0 ? new ToolStripDropDownButton()
                : Properties.Selectable ? new ToolStripButton()
                : new ToolStripLabel();
            item.Click += (s, e) => PerformClick();
            return item;
        }

        internal void Sync()
        {
            if (Item == null) return;
            var p = Properties;
            separator.Visible = p.BeginGroup && p.Visible;
            Item.Visible = p.Visible;
            Item.Enabled = enabled;
            Item.ToolTipText = p.TooltipText ?? p.Text;
            if (Item is ToolStripControlHost) return;
            Item.Text = p.Text;
            if (p.ImageList != null && p.ImageIndex >= 0 && p.ImageIndex < p.ImageList.Images.Count)
                Item.Image = p.ImageList.Images[p.ImageIndex];
            else if (p.ImageList == null && p.ImageIndex >= 0)
                Item.ImageIndex = p.ImageIndex; // from the bar's image list
            else
                Item.Image = null;
            Item.DisplayStyle = p.Style == CommandStyle.Image ? ToolStripItemDisplayStyle.Image
                : p.Style == CommandStyle.Text || !inMenu && p.ImageIndex < 0 ? ToolStripItemDisplayStyle.Text
                : inMenu ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;
            if (Item is ToolStripButton button)
                button.Checked = isChecked;
            if (Item is ToolStripMenuItem menuItem)
            {
                menuItem.Checked = isChecked;
                menuItem.ShortcutKeyDisplayString = p.Shortcut == null ? null : new KeysConverter().ConvertToString(p.Shortcut.Keys);
            }
        }

        internal void AddTo(Menu.MenuItemCollection items)
        {
            if (Properties.BeginGroup)
                items.Add("-");
            var item = items.Add(Properties.Text, (s, e) => PerformClick());
            item.Checked = isChecked;
            item.Enabled = enabled;
            item.Visible = Properties.Visible;
            foreach (var c in Commands)
                c.AddTo(item.MenuItems);
        }
    }

    /// <summary>A command shown as a combo box on a toolbar; choosing an item raises Click.</summary>
    public class NComboBoxCommand : NCommand
    {
        readonly ToolStripComboBox box = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

        public NComboBoxCommand()
        {
            Items = new NListItemCollection(box.Items);
            box.SelectedIndexChanged += (s, e) => PerformClick();
        }

        public string ControlText { get => box.Text; set => box.Text = value; }
        public NListItemCollection Items { get; }
        public NListProperties ListProperties { get; } = new NListProperties();
        public int PrefferedWidth { get => box.Width; set => box.Width = value; }
        internal override ToolStripItem CreateItem(bool inMenu) => box;
    }

    /// <summary>A toolbar; in an NCommandBarsManager it is placed in row RowIndex, ordered by DefaultLocation.X.</summary>
    public class NDockingToolbar : ToolStrip
    {
        internal bool Shown = true;
        bool placedInRows;

        public NDockingToolbar()
        {
            GripStyle = ToolStripGripStyle.Hidden;
            Commands = new NCollection<NCommand>(c =>
            {
                if (IsHandleCreated)
                    Items.AddRange(c.CreateItems(this is NMenuBar));
            });
        }

        public NCollection<NCommand> Commands { get; }
        public override DockStyle Dock { get => base.Dock; set { if (!placedInRows) base.Dock = value; } }
        public bool CanFloat { get; set; }
        public Point DefaultLocation { get; set; }
        public bool HasGripper { get => GripStyle == ToolStripGripStyle.Visible; set => GripStyle = value ? ToolStripGripStyle.Visible : ToolStripGripStyle.Hidden; }
        public bool HasPendantCommand { get; set; }
        public bool Moveable { get; set; }
        public NPalette Palette { get; } = new NPalette();
        public int PrefferedRowIndex { get; set; }
        public int RowIndex { get; set; }
        public bool ShowTooltips { get => ShowItemToolTips; set => ShowItemToolTips = value; }

        internal void PlaceInRows()
        {
            base.Dock = DockStyle.None;
            placedInRows = true;
        }

        protected override void SetVisibleCore(bool value)
        {
            Shown = value;
            base.SetVisibleCore(value);
        }

        // Items are made once the designer has set the commands up, when the bar is first shown.
        protected override void OnHandleCreated(EventArgs e)
        {
            foreach (var c in Commands)
                if (c.Item == null)
                    Items.AddRange(c.CreateItems(this is NMenuBar));
            base.OnHandleCreated(e);
        }
    }

    /// <summary>The menu bar: its commands are menu items whose sub-commands drop down.</summary>
    public class NMenuBar : NDockingToolbar
    {
        public bool AutoDropDownDelay { get; set; }
        public BackgroundType BackgroundType { get; set; }
        public CommandStyle DefaultCommandStyle { get; set; }
    }

    /// <summary>Places the menu bar and toolbars in a strip at the top of ParentControl and handles their shortcuts.</summary>
    public class NCommandBarsManager : Component, ISupportInitialize
    {
        readonly Panel host = new Panel { Dock = DockStyle.Top, Height = 0 };
        Control parentControl;

        public NCommandBarsManager(IContainer container)
        {
            container.Add(this);
            host.Layout += (s, e) => Arrange();
            Toolbars = new NCollection<NDockingToolbar>(bar =>
            {
                bar.PlaceInRows();
                host.Controls.Add(bar);
                bar.SizeChanged += (s, e) => host.PerformLayout();
                bar.VisibleChanged += (s, e) => host.PerformLayout();
            });
        }

        public bool AllowCustomize { get; set; }
        public bool ContextMenuEnabled { get; set; }
        public NPalette Palette { get; } = new NPalette();
        public NCollection<NDockingToolbar> Toolbars { get; }

        public Control ParentControl
        {
            get => parentControl;
            set
            {
                parentControl = value;
                value.Controls.Add(host);
                host.SendToBack();
                if (value is NForm form)
                    form.CommandBars = this;
            }
        }

        public void BeginInit() { }

        // Docked first (rearmost), so the bars take the top edge and controls added later may lie over them.
        public void EndInit() => host.SendToBack();

        void Arrange()
        {
            int y = 0;
            foreach (var row in Toolbars.Where(t => t.Shown).GroupBy(t => t.RowIndex).OrderBy(g => g.Key))
            {
                int x = 0, height = 0;
                foreach (var bar in row.OrderBy(t => t.DefaultLocation.X))
                {
                    bar.Location = new Point(x, y);
                    x += bar.Width;
                    height = Math.Max(height, bar.Height);
                }
                y += height;
            }
            host.Height = y;
        }

        internal bool ProcessShortcut(Keys keys)
        {
            var command = Toolbars.SelectMany(t => t.Commands).SelectMany(c => c.WithSubCommands())
                .FirstOrDefault(c => c.Enabled && c.Properties.Shortcut?.Keys == keys);
            command?.PerformClick();
            return command != null;
        }
    }

    /// <summary>A context menu showing its commands; Show takes screen coordinates.</summary>
    public class NContextMenu : ContextMenu
    {
        public NCollection<NCommand> Commands { get; } = new NCollection<NCommand>(null);
        public NMenuOptions MenuOptions { get; } = new NMenuOptions();

        public void Show(Point position)
        {
            var form = Form.ActiveForm;
            if (form != null)
                Show(form, position);
        }

        public new void Show(Control control, Point position)
        {
            MenuItems.Clear();
            foreach (var c in Commands)
                c.AddTo(MenuItems);
            base.Show(control, control.PointToClient(position));
        }
    }
}
