// Stand-in for the Nevron UI library: the popup notification and the task dialog, shown as plain windows.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Nevron.UI;

namespace Nevron.UI.WinForm.Controls
{
    public class NPopupCaption
    {
        public NSize ButtonSize { get; set; }
        public NPadding ButtonsMargins { get; set; }
        public NImageAndTextItem Content { get; } = new NImageAndTextItem();
    }

    public class NImageSet { public Image NormalImage { get; set; } }

    /// <summary>A small topmost window (caption and content) near the screen's bottom right; it closes after VisibleSpan ms when AutoHide.</summary>
    public class NPopupNotify
    {
        public PopupAnimation Animation { get; set; }
        public PopupAnimationDirection AnimationDirection { get; set; }
        public int AnimationInterval { get; set; }
        public int AnimationSteps { get; set; }
        public bool AutoHide { get; set; } = true;
        public NPopupCaption Caption { get; } = new NPopupCaption();
        public Rectangle CaptionBounds { get; set; }
        public NImageSet CloseButtonImageSet { get; } = new NImageSet();
        public NImageAndTextItem Content { get; } = new NImageAndTextItem();
        public Rectangle ContentBounds { get; set; }
        public bool FullOpacityOnMouseOver { get; set; }
        public Rectangle MoveableBounds { get; set; }
        public int Opacity { get; set; } = 255;
        public NCollection<NCommand> OptionsCommands { get; } = new NCollection<NCommand>(null);
        public NPalette Palette { get; } = new NPalette();
        public PredefinedPopupStyle PredefinedStyle { get; set; }
        public Rectangle PreferredBounds { get; set; }
        public Bitmap Shape { get; set; }
        public Color ShapeTransparentColor { get; set; }
        public bool VisibleOnMouseOver { get; set; }
        public int VisibleSpan { get; set; } = 5000;

        public void Show()
        {
            var area = Screen.PrimaryScreen.WorkingArea;
            var bounds = PreferredBounds.IsEmpty ? new Rectangle(area.Right - 260, area.Bottom - 135, 250, 125) : PreferredBounds;
            var form = new Form
            {
                Text = Caption.Content.Text, FormBorderStyle = FormBorderStyle.FixedToolWindow, TopMost = true,
                ShowInTaskbar = false, StartPosition = FormStartPosition.Manual, Bounds = bounds
            };
            var content = new Label { Dock = DockStyle.Fill, Text = Content.Text, Image = Content.Image, TextAlign = ContentAlignment.MiddleCenter, Padding = new Padding(4) };
            content.Click += (s, e) => Content.PerformClick();
            form.Controls.Add(content);
            if (AutoHide)
            {
                var timer = new Timer { Interval = Math.Max(VisibleSpan, 1) };
                timer.Tick += (s, e) => { timer.Dispose(); if (!form.IsDisposed) form.Close(); };
                timer.Start();
            }
            form.Show();
        }
    }

    /// <summary>The task dialog's text; &lt;a href='url'&gt;text&lt;/a&gt; in it become links raising HyperLinkClick.</summary>
    public class NTaskDialogContent : LinkLabel
    {
        public NTaskDialogContent() => LinkClicked += (s, e) => HyperLinkClick?.Invoke(this, new NHyperLinkEventArgs((string)e.Link.LinkData));

        public event EventHandler<NHyperLinkEventArgs> HyperLinkClick;
        public new NSystemImages Image { get; set; }

        public override string Text
        {
            get => base.Text;
            set
            {
                var text = new StringBuilder();
                var links = new List<Link>();
                int at = 0;
                foreach (Match m in Regex.Matches(value ?? "", "<a href='([^']*)'>(.*?)</a>"))
                {
                    text.Append(value, at, m.Index - at);
                    links.Add(new Link(text.Length, m.Groups[2].Length, m.Groups[1].Value));
                    text.Append(m.Groups[2].Value);
                    at = m.Index + m.Length;
                }
                base.Text = text.Append((value ?? "").Substring(at)).ToString();
                Links.Clear();
                links.ForEach(link => Links.Add(link));
            }
        }
    }

    /// <summary>A modal dialog with an icon, the content text and an OK button.</summary>
    public class NTaskDialog : IDisposable
    {
        public NTaskDialogContent Content { get; } = new NTaskDialogContent { Dock = DockStyle.Fill };
        public TaskDialogDisplayPosition DisplayPosition { get; set; }
        public NPalette Palette { get; } = new NPalette();
        public string Title { get; set; }

        public void Show()
        {
            var size = Content.Size;
            using (var form = new Form { Text = Title, FormBorderStyle = FormBorderStyle.FixedDialog, MaximizeBox = false, MinimizeBox = false, TopMost = true, ShowInTaskbar = false })
            {
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                form.Controls.Add(Content);
                form.Controls.Add(new PictureBox { Image = SystemIcons.Information.ToBitmap(), Dock = DockStyle.Left, Width = 48, SizeMode = PictureBoxSizeMode.CenterImage });
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                form.ClientSize = new Size(size.Width + 48, size.Height + ok.Height);
                var area = Screen.PrimaryScreen.WorkingArea;
                form.StartPosition = DisplayPosition == TaskDialogDisplayPosition.BottomRight ? FormStartPosition.Manual : FormStartPosition.CenterScreen;
                form.Location = new Point(area.Right - form.Width, area.Bottom - form.Height);
                form.ShowDialog();
                form.Controls.Remove(Content);
            }
        }

        public void Dispose() => Content.Dispose();
    }
}
