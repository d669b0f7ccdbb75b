/*
 * Asks before an order in a contract that carries an asset code (a surveillance or special flag):
 * OK goes on with the order, Cancel drops it.
 */
using System.Drawing;
using System.Windows.Forms;
using GALNOTIA.DataFeed;

namespace GALNOTIA.Forms
{
    public class NewMessageBox : Form
    {
        public NewMessageBox(Contract contract)
        {
            var message = new Label
            {
                Text = contract.StrTrdSymbol + " (" + contract.Exchange + ") is marked " + contract.StrAssetCode + ".\r\nDo you want to continue with the order?",
                Dock = DockStyle.Fill,
                Padding = new Padding(12),
                TextAlign = ContentAlignment.MiddleLeft
            };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            Controls.Add(message);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            Text = Global.AppName;
            ClientSize = new Size(380, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
