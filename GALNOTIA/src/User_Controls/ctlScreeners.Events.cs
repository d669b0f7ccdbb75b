/*
 * Shows the screener grid and lets the user act on its rows. A timer tick refreshes the list only
 * inside the exchange session window: it moves the current results aside, then fetches new ones.
 * Keystrokes are caught in ProcessKeyPreview before child controls see them, and sent to
 * TrappedKeyDown, which opens an order form or a snap quote for the selected row. Opening any
 * filter drop-down stops the timer, and closing it starts the timer again.
 */
namespace GALNOTIA.User_Controls {
    #region Using...

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using GALNOTIA.DataFeed;
    using GALNOTIA.Forms;
    using M4.Properties;
    using Nevron.UI.WinForm.Controls;

    #endregion Using...

    public partial class ctlScreeners : UserControl {
        #region User Controls..

        private void timer1_Tick(object sender, EventArgs e) {
            // Stopping first means no further tick fires during the refresh. Within this file, the
            // timer is started again only when a filter drop-down closes.
            timer1.Stop();
            DateTime startTime = Convert.ToDateTime(_main.DataApi._nsebseStartTime);
            DateTime endTime = Convert.ToDateTime(_main.DataApi._nsebseEndTime);

            // The start bound is exclusive and the end bound inclusive. With a 09:15 start, a tick
            // at exactly 09:15 does nothing, while a tick at the end time still refreshes.
            if (Global.LatestCurrentTime > startTime &&
                Global.LatestCurrentTime <= endTime) {
                // Keep the previous list and start a new one
                ListUpdate();
                // Update the list of screen
                FetchScreeners();
            }
        }


        protected override bool ProcessKeyPreview(ref Message m) {
            KeyEventArgs e = null;
            if (m.Msg == 0x0100 || m.Msg == 0x0104) { // WM_KEYDOWN, WM_SYSKEYDOWN
                // The raw key code is ORed with the modifiers held now. F2 with Shift gives
                // F2|Shift, but KeyCode stays F2, so the F1, F2 and F6 checks match whatever
                // modifiers are held.
                e = new KeyEventArgs((Keys)(int)(long)m.WParam | ModifierKeys);
                TrappedKeyDown(e);

                // If a key combination was trapped, it means the user pressed
                // a key combination that should only be seen by us to the exclusion
                // of the main form or any other object possibly interested in only
                // their own WM_KEYDWN message and not ours. Remove all pending
                // messages from Windows queues for those cases, except WM_KEYDOWN.
                if (e.SuppressKeyPress) {
                    RemovePendingMessages(0x0102, 0x0102); // WM_CHAR
                    RemovePendingMessages(0x0106, 0x0106); // WM_SYSCHAR
                    RemovePendingMessages(0x0286, 0x0286); // WM_IME_CHAR
                }

                // Since we removed all pending messages for the combination above,
                // but we're still in the real pipeline and haven't gotten to the
                // message loop for this one yet, we allow that message to be processed
                // since message loop will interpret the handled flag as a command to
                // abort normal processing it would otherwise do and go back to start
                // processing next message.
                if (e.Handled) {
                    // Returning true consumes the message, so the base preview and the child
                    // control never receive it.
                    return e.Handled;
                }
            }

            // Call default handlers
            return base.ProcessKeyPreview(ref m);
        }

        private void RemovePendingMessages(int msgMin, int msgMax) {
            // Reading Handle on a disposed control would fail, so it returns early.
            if (IsDisposed) {
                return;
            }

            MSG msg = new MSG();
            // Each PeekMessage call with the remove flag takes one matching message off the queue.
            // The empty loop repeats until none in the range remain.
            IntPtr hwnd = Handle;
            while (PeekMessage(ref msg, new HandleRef(this, hwnd), msgMin, msgMax, 1)) ; // PM_REMOVE
        }

        private void
            TrappedKeyDown(KeyEventArgs e)
        {
            /*BUY WITH F1*/
            if (e.KeyCode == Keys.F1 || e.KeyCode == Keys.F2) {
                var status = "BUY";
                if (e.KeyCode == Keys.F2) {
                    status = "SELL";
                }
                frmOrder order = frmOrder.GetInstance(_ctlData, _main);
                var selectedRow = ScreenersDataGridView.SelectedRows;
                // With no selected row, nothing happens, even though the order form instance has
                // already been fetched.
                if (selectedRow == null || selectedRow.Count <= 0) {
                    return;
                }
                DataGridViewRow row = selectedRow[0];
                String tradingSymbol = row.Cells["dgvSymbol"].Value.ToString();
                var exchange = row.Cells["dgvExchange"].Value.ToString();
                var token = row.Cells["dgvToken"].Value.ToString();
                // The token and exchange together identify the contract. An empty token, or a
                // lookup that finds nothing, ends the handler silently.
                if (string.IsNullOrEmpty(token)) {
                    return;
                }
                var contractData = _ctlData.ReturnContractGivenExchangeAndToken(exchange, token);
                if (contractData == null) {
                    return;
                }
                // Spread contracts never open an order form from this hotkey. Every other market
                // type opens one with the chosen BUY or SELL side, product type 1 and "CNC".
                if (contractData != null && contractData.MarketType != "SPREAD") {
                    var productType = 1;
                    order.FrmNewOrder((contractData.StrTrdSymbol == null ? null : contractData), status, productType, "CNC",false);
                }
            }
            else if (e.KeyCode == Keys.F6) {
                var selectedRow = ScreenersDataGridView.SelectedRows;
                if (selectedRow == null || selectedRow.Count <= 0) {
                    return;
                }
                DataGridViewRow row = selectedRow[0];
                String symbol = row.Cells["dgvSymbol"].Value.ToString();
                string exchange = row.Cells["dgvExchange"].Value.ToString();

                var token = row.Cells["dgvToken"].Value.ToString();

                if (string.IsNullOrEmpty(token)) {
                    return;
                }
                var contractData = _ctlData.ReturnContractGivenExchangeAndToken(exchange, token);
                if (contractData == null) {
                    return;
                }
                // The title joins the display name mapped from the contract's exchange with the
                // symbol from the grid row, not with the contract's own symbol.
                frmSnapQuote snapquote = new frmSnapQuote(_ctlData, contractData, _main) {
                    Text = "SnapQuote: " + Global.ExchangeMap[contractData.Exchange] + ", " + symbol,
                    ContractData = contractData
                };
                // A saved position is applied only when it is non-empty. Otherwise the form keeps
                // its default start position.
                if (!Settings.Default.LastPositionSnapQuote.IsEmpty) {
                    snapquote.StartPosition = FormStartPosition.Manual;
                    snapquote.Location = Settings.Default.LastPositionSnapQuote;
                }
                snapquote.Show();
                // Focus is set after Show because a form that is not yet visible cannot take
                // focus.
                snapquote.cboSymbol.Focus();
            }
        }

        #endregion User Controls..

        #region Combobox Section on BSE/NSE..

        /// <summary>
        /// Each drop-down's AfterDrop stops the timer and its CloseDrop starts it again. Start may
        /// run outside exchange hours, because the tick checks the session window itself.
        /// </summary>
        private void cboGainerLoser_AfterDrop(object sender, EventArgs e) {
            timer1.Stop();
        }

        private void cboPredefinedIndex_AfterDrop(object sender, EventArgs e) {
            timer1.Stop();
        }

        private void cboDays_AfterDrop(object sender, EventArgs e) {
            timer1.Stop();
        }

        private void cboGainerLoser_CloseDrop(object sender, EventArgs e) {
            timer1.Start();
        }

        private void cboPredefinedIndex_CloseDrop(object sender, EventArgs e) {
            timer1.Start();
        }

        private void cboDays_CloseDrop(object sender, EventArgs e) {
            timer1.Start();
        }

        #endregion Combobox Section on BSE/NSE..

        private void ListUpdate() {
            // After this line OldScreenerList refers to the same list object as the previous
            // NewScreenersList, not to a copy. The list created here is replaced at once.
            OldScreenerList = new List<Screeners>();
            OldScreenerList = NewScreenersList;
            NewScreenersList = new List<Screeners>();
        }

        protected override void Dispose(bool disposing) {
            // Owned components are released only on an explicit dispose, not on a finalizer call.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
