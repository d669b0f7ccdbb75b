/*
 * Asks for a name for a new market watch and hands it to the main window. The name is accepted
 * through the Open button or Enter, stored trimmed in frmMain.ClientAddedMktWatchName, and the
 * dialog then closes. Escape closes without setting that property.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace GALNOTIA.Forms
{
    public class FrmNameYourMktWatch : NForm
    {
        /// <summary>
        /// The main window that receives the accepted name; it is set once in the constructor and
        /// never replaced.
        /// </summary>
        private readonly frmMain _main;
        private System.ComponentModel.IContainer components;
        private TextBox nameYourMWTextBox;
        private NButton openButton;

        public FrmNameYourMktWatch(frmMain main)
        {
            InitializeComponent();
            // The icon is loaded only when the file at Global.IconPath exists; otherwise the form
            // keeps its default icon.
            if (new System.IO.FileInfo(Global.IconPath).Exists)
            {
                Icon = System.Drawing.Icon.ExtractAssociatedIcon(Global.IconPath);
            }
            _main = main;
            // KeyPreview lets the form's KeyDown handler see Enter and Escape before the focused
            // text box does.
            KeyPreview = true;
            KeyDown += FrmNameYourMktWatch_KeyDown;
        }

        private void openButton_Click(object sender, EventArgs e)
        {
            // Trimming first means a name of only spaces counts as empty; the message is shown,
            // the text is left as typed and the dialog stays open.
            if (string.IsNullOrEmpty(nameYourMWTextBox.Text.Trim()))
            {
                MessageBox.Show(@"Please provide a name before opening a new market watch.",
                    Global.AppName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                return;
            }
            // Split with no arguments breaks on whitespace, so each word is checked on its own.
            // "My List 2" gives three words that all match and is accepted with its inner spaces,
            // while "ab-1" fails.
            var symbs = nameYourMWTextBox.Text.Split();

            // The * quantifier also matches empty pieces, which Split yields between repeated
            // spaces, so those never cause a rejection.
            var rgx = new Regex("^[0-9a-zA-Z]*$");

            // The name is rejected as soon as one word fails the pattern, so a single bad word
            // rejects the whole name.
            if (symbs.Select(symb => rgx.IsMatch(symb))
                .Select(match => !match).Any(match => match))
            {
                MessageBox.Show(@"Invalid name, please give another name to continue.",
                    Global.AppName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                // Clearing drops the whole entry, so the user types the name again from scratch.
                nameYourMWTextBox.Clear();
                nameYourMWTextBox.SelectAll();
                return;
            }
            // Only outer whitespace is trimmed: "  My List " is stored as "My List", keeping its
            // inner space.
            _main.ClientAddedMktWatchName = nameYourMWTextBox.Text.Trim();
            Close();
        }
        private void FrmNameYourMktWatch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    // Enter goes through the button's click, so it runs the same checks;
                    // SuppressKeyPress stops the key from also reaching the text box.
                    openButton.PerformClick();
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Escape:
                    // Escape closes the dialog without setting frmMain.ClientAddedMktWatchName.
                    Close();
                    e.SuppressKeyPress = true;
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// openButton.Location is assigned twice and the later (265, 17) wins, placing it beside
        /// the text box; equal MinimumSize and MaximumSize fix the dialog at 364 by 95.
        /// </summary>
        private void InitializeComponent()
        {
            nameYourMWTextBox = new TextBox();
            openButton = new NButton();
            SuspendLayout();
            // 
            // nameYourMWTextBox
            // 
            nameYourMWTextBox.Location = new Point(9, 19);
            nameYourMWTextBox.Name = "nameYourMWTextBox";
            nameYourMWTextBox.Size = new Size(241, 20);
            nameYourMWTextBox.TabIndex = 0;
            // 
            // openButton
            // 
            openButton.Font = new Font("Open Sans", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            openButton.Location = new Point(270, 49);
            openButton.Margin = new Padding(3, 4, 3, 4);
            openButton.Name = "openButton";
            openButton.Palette.Border = Color.FromArgb(51, 51, 51);
            openButton.Palette.Caption = Color.FromArgb(11, 11, 11);
            openButton.Palette.CaptionText = Color.FromArgb(204, 204, 204);
            openButton.Palette.CheckedDark = Color.FromArgb(58, 58, 58);
            openButton.Palette.CheckedLight = Color.FromArgb(80, 80, 80);
            openButton.Palette.Control = Color.FromArgb(68, 68, 68);
            openButton.Palette.ControlBorder = Color.FromArgb(51, 51, 51);
            openButton.Palette.ControlDark = Color.FromArgb(34, 34, 34);
            openButton.Palette.ControlLight = Color.FromArgb(68, 68, 68);
            openButton.Palette.ControlText = Color.FromArgb(204, 204, 204);
            openButton.Palette.Highlight = Color.FromArgb(80, 80, 80);
            openButton.Palette.HighlightDark = Color.FromArgb(68, 68, 68);
            openButton.Palette.HighlightLight = Color.FromArgb(80, 80, 80);
            openButton.Palette.HighlightText = Color.FromArgb(255, 255, 255);
            openButton.Palette.Menu = Color.FromArgb(51, 51, 51);
            openButton.Palette.MenuText = Color.FromArgb(204, 204, 204);
            openButton.Palette.PressedDark = Color.FromArgb(123, 123, 123);
            openButton.Palette.PressedLight = Color.FromArgb(34, 34, 34);
            openButton.Palette.SelectedBorder = Color.FromArgb(102, 102, 102);
            openButton.Palette.Window = Color.FromArgb(51, 51, 51);
            openButton.Palette.WindowText = Color.FromArgb(204, 204, 204);
            openButton.Size = new Size(74, 23);
            openButton.TabIndex = 1;
            openButton.Text = "Open MW";
            openButton.UseVisualStyleBackColor = true;
            openButton.Location = new Point(265, 17);
            openButton.Click += openButton_Click;
            // 
            // FrmNameYourMktWatch
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(348, 56);
            Controls.Add(openButton);
            Controls.Add(nameYourMWTextBox);
            MaximizeBox = false;
            MaximumSize = new Size(364, 95);
            MinimizeBox = false;
            MinimumSize = new Size(364, 95);
            Name = "FrmNameYourMktWatch";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Market Watch Name";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
