// Stand-in for the Nevron UI library: its controls, each the Windows Forms control it is used as,
// with the Nevron appearance settings kept as plain values.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nevron.UI;

namespace Nevron.UI.WinForm.Controls
{
    public class NForm : Form
    {
        internal NCommandBarsManager CommandBars;
        public NPalette Palette { get; } = new NPalette();
        public void ApplyPalette(NPalette palette) => Palette.Copy(palette);

        public bool Sizable
        {
            get => FormBorderStyle == FormBorderStyle.Sizable;
            set => FormBorderStyle = value ? FormBorderStyle.Sizable : FormBorderStyle == FormBorderStyle.Sizable ? FormBorderStyle.FixedSingle : FormBorderStyle;
        }

        // Command shortcuts act before the focused control sees the key, as menu shortcuts do.
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) =>
            CommandBars != null && CommandBars.ProcessShortcut(keyData) || base.ProcessCmdKey(ref msg, keyData);
    }

    public class NButton : Button
    {
        public NBorder Border { get; } = new NBorder();
        public NButtonProperties ButtonProperties { get; } = new NButtonProperties();
        public float ButtonRoundedEdgeValue { get; set; }
        public NPalette Palette { get; } = new NPalette();
        // Drawn with the palette's colours where the code set them.
        public override Color BackColor { get => Palette.Control.IsEmpty ? base.BackColor : Palette.Control; set => base.BackColor = value; }
        public override Color ForeColor { get => Palette.ControlText.IsEmpty ? base.ForeColor : Palette.ControlText; set => base.ForeColor = value; }
    }

    public class NCheckBox : CheckBox
    {
        public NButtonProperties ButtonProperties { get; } = new NButtonProperties();
    }

    public class NRadioButton : RadioButton
    {
        public NButtonProperties ButtonProperties { get; } = new NButtonProperties();
        public NPalette Palette { get; } = new NPalette();
    }

    /// <summary>A button that shows a colour swatch and lets the user pick the colour.</summary>
    public class NColorButton : Button
    {
        Color color = Color.Black;
        public event EventHandler ColorChanged;
        public bool ArrowClickOptions { get; set; }
        public int ArrowWidth { get; set; }
        public float ButtonRoundedEdgeValue { get; set; }

        public Color Color
        {
            get => color;
            set
            {
                if (color == value) return;
                color = value;
                Invalidate();
                ColorChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (var dialog = new ColorDialog { Color = color })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    Color = dialog.Color;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var swatch = Rectangle.Inflate(ClientRectangle, -5, -5);
            using (var brush = new SolidBrush(color))
                e.Graphics.FillRectangle(brush, swatch);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, swatch);
        }
    }

    public class NTextBox : TextBox
    {
        public NBorder Border { get; } = new NBorder();
        public NPalette Palette { get; } = new NPalette();
    }

    public class NGroupBox : GroupBox
    {
        public NPalette Palette { get; } = new NPalette();
        public GroupBoxStyle Style { get; set; }
    }

    /// <summary>A framed container with a header strip showing HeaderItem's text; its own Text is not shown.</summary>
    public class NGrouper : Panel, ISupportInitialize
    {
        public NGrouper()
        {
            HeaderItem = new NImageAndTextItem(UpdateHeader);
            UpdateHeader();
        }

        public NImageAndTextItem HeaderItem { get; }
        public NImageAndTextItem FooterItem { get; } = new NImageAndTextItem();
        public NFillInfo HeaderFillInfo { get; } = new NFillInfo();
        public NFillInfo FooterFillInfo { get; } = new NFillInfo();
        public NStrokeInfo FooterStrokeInfo { get; } = new NStrokeInfo();
        public NStrokeInfo StrokeInfo { get; } = new NStrokeInfo();
        public NDrawInfo ShadowInfo { get; } = new NDrawInfo();
        public NPalette Palette { get; } = new NPalette();
        public void BeginInit() { }
        public void EndInit() { }

        void UpdateHeader()
        {
            Padding = new Padding(1, HeaderItem.Visible ? Font.Height + 6 : 1, 1, 1);
            Invalidate();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            UpdateHeader();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            if (HeaderItem.Visible)
                TextRenderer.DrawText(e.Graphics, HeaderItem.Text, Font, new Rectangle(4, 0, Width - 8, Padding.Top), ForeColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }

    public class NGroupBoxEx : NGrouper
    {
        public NTooltipInfo TooltipInfo { get; } = new NTooltipInfo();
    }

    public class NUIPanel : Panel
    {
        public NFillInfo FillInfo { get; } = new NFillInfo();
        public NPalette Palette { get; } = new NPalette();
        public new NScrollInfo VScroll { get; } = new NScrollInfo();
    }

    public class NScrollInfo { public bool Visible { get; set; } = true; }

    public class NRichTextLabel : Label, ISupportInitialize
    {
        public NFillInfo FillInfo { get; } = new NFillInfo();
        public NImageAndTextItem Item { get; } = new NImageAndTextItem();
        public NPalette Palette { get; } = new NPalette();
        public NDrawInfo ShadowInfo { get; } = new NDrawInfo();
        public NStrokeInfo StrokeInfo { get; } = new NStrokeInfo();
        public NTooltipInfo TooltipInfo { get; } = new NTooltipInfo();
        public bool SizeToContent { get => AutoSize; set => AutoSize = value; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class NControlBase : Control
    {
        public NPalette Palette { get; } = new NPalette();
    }

    /// <summary>A control hosting a drop-down ComboBox.</summary>
    public class NComboBox : NControlBase
    {
        readonly ComboBox box = new ComboBox { Dock = DockStyle.Fill };

        public NComboBox()
        {
            Controls.Add(box);
            Items = new NListItemCollection(box.Items);
            box.SelectedIndexChanged += (s, e) => SelectedIndexChanged?.Invoke(this, e);
            box.TextChanged += (s, e) => OnTextChanged(e);
            box.DropDown += (s, e) => AfterDrop?.Invoke(this, e);
            box.DropDownClosed += (s, e) => CloseDrop?.Invoke(this, e);
        }

        public event EventHandler SelectedIndexChanged;
        /// <summary>The list has dropped down.</summary>
        public event EventHandler AfterDrop;
        /// <summary>The list has closed.</summary>
        public event EventHandler CloseDrop;
        public NListItemCollection Items { get; }
        public NListProperties ListProperties { get; } = new NListProperties();
        public int SelectedIndex { get => box.SelectedIndex; set => box.SelectedIndex = value; }
        public object SelectedItem { get => box.SelectedItem; set => box.SelectedItem = value; }
        public override string Text { get => box.Text; set => box.Text = value; }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            box.Focus();
        }
    }

    public class NDataGridView : DataGridView
    {
        public NPalette Palette { get; set; } = new NPalette();
        public bool UseColumnContextMenu { get; set; }
        public bool UseCustomScrollbars { get; set; }
    }

    public class NDataGrid : DataGrid { }
    public class NTreeView : TreeView { }
    public class NTabPage : TabPage { }

    public class NTabControl : TabControl
    {
        public bool Selectable { get; set; }
        public TabFitMode TabFitMode { get; set; }
        public new NTabPage SelectedTab { get => base.SelectedTab as NTabPage; set => base.SelectedTab = value; }
        // The content padding (TabControl's own Padding is the tab text padding).
        public new Padding Padding { get => ((Control)this).Padding; set => ((Control)this).Padding = value; }
    }

    public class NStatusBar : StatusBar
    {
        public NStatusBar() => Panels = new NStatusBarPanelCollection(base.Panels);
        public new NStatusBarPanelCollection Panels { get; }
        public NPalette Palette { get; } = new NPalette();
        public PaletteInheritance PaletteInheritance { get; set; }

        // Panels given a ForeColor are owner-drawn in that colour.
        protected override void OnDrawItem(StatusBarDrawItemEventArgs e)
        {
            TextRenderer.DrawText(e.Graphics, e.Panel.Text, Font, e.Bounds, ((NStatusBarPanel)e.Panel).ForeColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            base.OnDrawItem(e);
        }
    }

    public class NStatusBarPanelCollection
    {
        readonly StatusBar.StatusBarPanelCollection panels;
        internal NStatusBarPanelCollection(StatusBar.StatusBarPanelCollection panels) => this.panels = panels;
        public NStatusBarPanel this[int index] => (NStatusBarPanel)panels[index];
        public void AddRange(NStatusBarPanel[] items) => panels.AddRange(items);
        public void Insert(int index, NStatusBarPanel panel) => panels.Insert(index, panel);
    }

    public class NStatusBarPanel : StatusBarPanel
    {
        Color foreColor;
        public new BorderStyle3D BorderStyle { get; set; }
        public NPadding Padding { get; set; }
        // The program inserts a panel into the bar when it shows it.
        public bool Visible { get; set; } = true;

        public Color ForeColor
        {
            get => foreColor;
            set
            {
                foreColor = value;
                Style = StatusBarPanelStyle.OwnerDraw;
                Parent?.Invalidate();
            }
        }
    }
}
