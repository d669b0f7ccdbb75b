/*
 * Base of the program's small dialogs: notes and captioned text boxes stacked top-down, with an
 * OK and a Cancel button under them. OnOK/OnCancel are the button actions; SubmitAsync sends a REST
 * request, shows the reply's message and closes with OK when the reply reports success.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace GALNOTIA
{
    public class InputDialog : Form
    {
        private const int DialogWidth = 320;
        protected readonly Button cmdOK = new Button { Text = "OK" };
        protected readonly Button cmdCancel = new Button { Text = "Cancel" };
        private int _top = 12;

        public InputDialog(string title)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            if (File.Exists(Global.IconPath))
                Icon = Icon.ExtractAssociatedIcon(Global.IconPath);
            cmdOK.Click += (sender, e) => OnOK();
            cmdCancel.Click += (sender, e) => OnCancel();
            AcceptButton = cmdOK;
            CancelButton = cmdCancel;
            Controls.Add(cmdOK);
            Controls.Add(cmdCancel);
            Place(new Control[0], 0);
        }

        protected Label AddNote(string text)
        {
            var note = new Label { Text = text, Location = new Point(12, _top), AutoSize = false };
            note.Size = new Size(DialogWidth - 24, note.GetPreferredSize(new Size(DialogWidth - 24, 0)).Height);
            Place(new Control[] { note }, note.Height + 8);
            return note;
        }

        protected TextBox AddField(string caption, bool secret = false, int height = 23)
        {
            AddNote(caption);
            var box = new TextBox { Multiline = height > 23, Location = new Point(12, _top - 6), Size = new Size(DialogWidth - 24, height), UseSystemPasswordChar = secret };
            Place(new Control[] { box }, height + 6);
            return box;
        }

        private void Place(Control[] controls, int height)
        {
            Controls.AddRange(controls);
            _top += height;
            cmdOK.Location = new Point(DialogWidth - 168, _top);
            cmdCancel.Location = new Point(DialogWidth - 87, _top);
            ClientSize = new Size(DialogWidth, _top + 36);
        }

        /// <summary>Shows a message and returns false when one of the boxes is empty.</summary>
        protected bool Filled(params TextBox[] boxes)
        {
            if (boxes.All(box => box.Text.Trim() != ""))
                return true;
            MessageBox.Show(this, "Please fill in all the fields.", Global.AppName);
            return false;
        }

        protected async Task<bool> SubmitAsync(Task<string> request)
        {
            string message;
            bool succeeded = Utils.ReplySucceeded(await request, out message);
            MessageBox.Show(this, message, Global.AppName);
            if (succeeded)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            return succeeded;
        }

        protected virtual void OnOK()
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        protected virtual void OnCancel()
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
