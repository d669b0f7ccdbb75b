// Stand-in for the Nevron UI library: palettes, appearance settings (kept as plain values), list items.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;
using Nevron.GraphicsCore;

namespace Nevron.UI
{
    public class NPadding
    {
        public NPadding(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public int Left { get; } public int Top { get; } public int Right { get; } public int Bottom { get; }
    }

    public class NPopupAnimationInfo
    {
        public NPopupAnimationInfo(int interval, int steps, bool fade, bool slide) { Interval = interval; Steps = steps; Fade = fade; Slide = slide; }
        public int Interval { get; } public int Steps { get; } public bool Fade { get; } public bool Slide { get; }
    }

    public class NThemeFontInfo
    {
        public NThemeFontInfo(string name, float size, FontStyleEx style) { Name = name; Size = size; Style = style; }
        public string Name { get; } public float Size { get; } public FontStyleEx Style { get; }
    }
}

namespace Nevron.UI.WinForm.Controls
{
    using Nevron.UI;

    public class NSize
    {
        public NSize(int width, int height) { Width = width; Height = height; }
        public int Width { get; } public int Height { get; }
    }

    /// <summary>Colour set of a control; kept as values, the controls draw with their own colours.</summary>
    public class NPalette
    {
        public BlendStyle BlendStyle { get; set; }
        public ColorScheme Scheme { get; set; }
        public Color Border { get; set; }
        public Color Caption { get; set; }
        public Color CaptionText { get; set; }
        public Color CheckedDark { get; set; }
        public Color CheckedLight { get; set; }
        public Color Control { get; set; }
        public Color ControlBorder { get; set; }
        public Color ControlDark { get; set; }
        public Color ControlLight { get; set; }
        public Color ControlText { get; set; }
        public Color Highlight { get; set; }
        public Color HighlightDark { get; set; }
        public Color HighlightLight { get; set; }
        public Color HighlightText { get; set; }
        public Color Menu { get; set; }
        public Color MenuText { get; set; }
        public Color PressedDark { get; set; }
        public Color PressedLight { get; set; }
        public Color SelectedBorder { get; set; }
        public Color Window { get; set; }
        public Color WindowText { get; set; }

        public void Copy(NPalette source)
        {
            foreach (var p in typeof(NPalette).GetProperties())
                p.SetValue(this, p.GetValue(source));
        }

        /// <summary>Reads a palette of the given type from an XML file whose elements are named after its properties.</summary>
        public static NPalette FromFile(string path, Type type)
        {
            var palette = (NPalette)Activator.CreateInstance(type);
            foreach (var e in XDocument.Load(path).Descendants())
            {
                var p = type.GetProperty(e.Name.LocalName);
                if (p != null && p.CanWrite && !e.HasElements)
                    p.SetValue(palette, TypeDescriptor.GetConverter(p.PropertyType).ConvertFromInvariantString(e.Value.Trim()));
            }
            return palette;
        }
    }

    public static class NUIManager
    {
        static PredefinedFrame frame;
        public static NPalette Palette { get; set; } = new NPalette();
        public static void SetPredefinedFrame(PredefinedFrame predefinedFrame) => frame = predefinedFrame;
        public static void ApplyPalette(Control control, NPalette palette) => (control as NForm)?.ApplyPalette(palette);

        public static void ApplyPalette()
        {
            foreach (Form form in Application.OpenForms)
                ApplyPalette(form, Palette);
        }
    }

    public class NBorder { public BorderStyle3D Style { get; set; } }
    public class NButtonProperties { public int BorderOffset { get; set; } }
    public class NDrawInfo { public bool Draw { get; set; } = true; }
    public class NFillInfo : NDrawInfo { public Color Color { get; set; } public FillStyle FillStyle { get; set; } public Color Gradient1 { get; set; } }
    public class NStrokeInfo : NDrawInfo { public int PenWidth { get; set; } = 1; public int Rounding { get; set; } }
    public class NItemStyle { public NThemeFontInfo FontInfo { get; set; } }
    public class NTooltipInfo { public NPopupAnimationInfo AnimationInfo { get; set; } public TooltipTriggerEvent TirggerEvent { get; set; } }
    public class NListProperties { public string CheckBoxDataMember { get; set; } public object DataSource { get; set; } public string DisplayMember { get; set; } public bool Sorted { get; set; } }
    public class NMenuOptions { public Font Font { get; set; } public Size ImageSize { get; set; } public bool ColumnOnLeft { get; set; } public bool ImageSpace { get; set; } = true; }

    /// <summary>A text (and image) part of a control: a header, footer, label content or popup content.</summary>
    public class NImageAndTextItem
    {
        readonly Action changed;
        string text;
        bool visible = true;

        public NImageAndTextItem() { }
        internal NImageAndTextItem(Action changed) => this.changed = changed;

        public event EventHandler Click;
        public string Text { get => text; set { text = value; changed?.Invoke(); } }
        public bool Visible { get => visible; set { visible = value; changed?.Invoke(); } }
        public Image Image { get; set; }
        public NPadding TextMargins { get; set; }
        public ContentAlignment ContentAlign { get; set; }
        public ContentAlignment TextAlign { get; set; }
        public AutoSizeMask AutoSizeMask { get; set; }
        public NItemStyle Style { get; } = new NItemStyle();
        public bool Enabled { get; set; } = true;
        public bool AllowCapture { get; set; }
        public bool AllowFocus { get; set; }
        public bool AutoPaintImage { get; set; } = true;
        public bool AutoPaintText { get; set; } = true;
        internal void PerformClick() => Click?.Invoke(this, EventArgs.Empty);
    }

    public class NListBoxItem
    {
        internal IList Owner;
        public NListBoxItem(string text) => Text = text;
        // The combos show the text only; image index, check, indent and size are not drawn.
        public NListBoxItem(string text, int imageIndex, bool isChecked, int indent, Size size) : this(text) { }
        public string Text { get; set; }
        public int Index => Owner?.IndexOf(this) ?? -1;
        public override string ToString() => Text;
    }

    /// <summary>The item list of a combo; list items learn their index from it.</summary>
    public class NListItemCollection : IEnumerable
    {
        readonly IList list;
        internal NListItemCollection(IList list) => this.list = list;
        public int Count => list.Count;
        public void Clear() => list.Clear();
        public IEnumerator GetEnumerator() => list.GetEnumerator();

        public void Add(object item)
        {
            if (item is NListBoxItem listItem)
                listItem.Owner = list;
            list.Add(item);
        }

        public void AddRange(object[] items)
        {
            foreach (var item in items)
                Add(item);
        }
    }

    /// <summary>A list that tells its owner about each item added.</summary>
    public class NCollection<T> : Collection<T>
    {
        readonly Action<T> added;
        internal NCollection(Action<T> added) => this.added = added;

        public void AddRange(T[] items)
        {
            foreach (var item in items)
                Add(item);
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            added?.Invoke(item);
        }
    }

    public class NHyperLinkEventArgs : EventArgs
    {
        public NHyperLinkEventArgs(string url) => Url = url;
        public string Url { get; }
    }
}
