/*
 * Handles mouse and context-menu events for the pending and completed order grids. A left
 * double-click on a row, or the history-detail menu item, reads the first selected row's order ID,
 * trading symbol, exchange, rejection reason and update time. It then resolves a contract through
 * _ctlData and passes all of these to PopulateOrderHistory. A right-click on a cell selects its
 * row and opens that grid's context menu. A right-click on a column header stores the grid and its
 * column visibility in the shared fields dataGrid and _columnVisibility, which the column chooser
 * dialog reads later.
 */
using GALNOTIA.ExpandableDataGridView;
using GALNOTIA.Forms;
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using GALNOTIA.DataFeed;

namespace GALNOTIA.User_Controls
{
    public partial class OrderBook : UserControl
    {
        #region Order Book Tab

        private void dgvPending_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a left double-click opens history.
            if (e.Button != MouseButtons.Left) return;
            // HitTest gives a RowIndex of -1 over the column header or empty space below the rows,
            // so those clicks are ignored.
            if (this.dgvPending.HitTest(e.X, e.Y).RowIndex < 0) return;

            var selRows = dgvPending.SelectedRows;
            if (selRows != null && selRows.Count > 0)
            {
                var row =  selRows[0];
                string orderID =(string)row.Cells["POmsOrderID"].Value;
                var tradesymbol =(string)row.Cells["PTradingSymbol"].Value;
                var exchange = (string)row.Cells["PExchange"].Value;
                var reason= (string)row.Cells["PRejectionReason"].Value;
                // The update time is passed on as text, so PopulateOrderHistory gets whatever
                // string form the cell value produces.
                var updtTime = row.Cells["PUpdateTime"].Value.ToString();

                var contractVal = _ctlData.ReturnContractGivenExcgAndTrdSymbol(exchange, tradesymbol);
                // If no contract matches the exchange and symbol pair, nothing is shown.
                if (contractVal == null) return;
                PopulateOrderHistory(orderID, contractVal, reason, updtTime);
                return;
            }
            // With no selected row, the click is routed through the history menu item, which
            // reruns the selection check and adds an empty-exchange guard.
            this.ctmOrderBookHistoryDetail.PerformClick();
        }
        
        /// <summary>
        /// Mirrors the pending handler, but the completed grid's column names have no "P" prefix.
        /// </summary>
        private void dgvCompleted_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            if (this.dgvCompleted.HitTest(e.X, e.Y).RowIndex < 0) return;

            var selRows = dgvCompleted.SelectedRows;
            if (selRows != null && selRows.Count > 0)
            {
                var row = selRows[0];
                string orderID = (string)row.Cells["OmsOrderID"].Value;
                var tradesymbol = (string)row.Cells["TradingSymbol"].Value;
                var exchange = (string)row.Cells["Exchange"].Value;
                var reason = (string)row.Cells["RejectionReason"].Value;
                var updtTime = row.Cells["UpdateTime"].Value.ToString();

                var contractVal = _ctlData.ReturnContractGivenExcgAndTrdSymbol(exchange, tradesymbol);
                if (contractVal == null) return;
                PopulateOrderHistory(orderID, contractVal, reason, updtTime);
                return;
            }
            this.compOrderCtmHistoryDetail.PerformClick();
        }
        /// <summary>
        /// Serves both grids, because the completed grid's handler forwards here.
        /// </summary>
        private void dgvPending_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var gridView = sender as DataGridView;

            if (gridView != null)
            {
                int columnscount = gridView.Columns.Count;
                // Clearing first makes the map describe only the grid just clicked. Entries are
                // keyed by header text, so two columns with the same header share one entry and
                // the later column wins. The UserId column is left out, so the chooser never sees
                // it.
                _columnVisibility.Clear();
                for (int k = 0; k < columnscount; k++)
                {
                    string headerText = gridView.Columns[k].HeaderText;
                    if(headerText!="UserId")
                        _columnVisibility[headerText] = gridView.Columns[k].Visible;
                }
            }

            // This is set on every header click, including left clicks, so the chooser always
            // works on the grid whose header was clicked last.
            dataGrid = gridView;

            if (e.Button == MouseButtons.Right)
            {
                if (gridView != null && gridView.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.ColumnHeader)
                {
                    this.ctmChooseColumn.Show(Cursor.Position);
                }
            }
        }

        private void dgvCompleted_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            dgvPending_ColumnHeaderMouseClick(sender,  e);
        }

        /// <summary>
        /// The modal dialog edits the grid and visibility map saved by the last header click, and
        /// is disposed as soon as it closes.
        /// </summary>
        private void chooseColumns_ItemClicked(object sender, EventArgs e)
        {
            using (var x = new frmColumnProfile(dataGrid, _columnVisibility))
            {
                x.TopMost = true;
                x.ShowDialog();
            }
        }

        /// <summary>
        /// Selecting the row under a right-click makes SelectedRows hold it, so the history menu
        /// handler acts on the clicked row.
        /// </summary>
        private void dgvPending_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;
            // RowIndex -1 means the header row was clicked, which is handled by the column-header
            // handler instead.
            if (dgvPending.Rows.Count <= 0 || e.RowIndex == -1) return;
            // A ColumnIndex of -1 is the row header cell, so only the row is selected and the
            // current cell is left alone.
            if (e.ColumnIndex >= 0)
                dgvPending.CurrentCell = this.dgvPending.Rows[e.RowIndex].Cells[e.ColumnIndex];
            dgvPending.Rows[e.RowIndex].Selected = true;
            this.dgvPending.Focus();

            ctmOrderBookWriteToExcel.Enabled = true;
            ctmOrderBookHistoryDetail.Enabled = true;

            // The menu items are enabled just before the menu opens, so they are active only after
            // a right-click on a real row.
            pendOrderCTMS.Show(dgvPending, Cursor.Position);
        }

        /// <summary>
        /// Same flow as the pending grid, using the completed grid's own menu and items.
        /// </summary>
        private void dgvCompleted_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;
            if (dgvCompleted.Rows.Count <= 0 || e.RowIndex == -1) return;
            if (e.ColumnIndex >= 0)
                dgvCompleted.CurrentCell = this.dgvCompleted.Rows[e.RowIndex].Cells[e.ColumnIndex];
            dgvCompleted.Rows[e.RowIndex].Selected = true;
            this.dgvCompleted.Focus();

            compOrderCtmWriteToExcel.Enabled = true;
            compOrderCtmHistoryDetail.Enabled = true;

            orderBookCompOrdersCTMS.Show(dgvCompleted, Cursor.Position);
        }

        private void compOrderCtmWriteToExcel_Click(object sender, EventArgs e)
        {
            dgvCompleted.WriteToExcel();
        }

        private void ctmWriteToExcelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dgvPending.WriteToExcel();
        }

        private void ctmOrderBookHistoryDetail_Click(object sender, EventArgs e)
        {
            var selRows = dgvPending.SelectedRows;
            // Only the first selected row is used when several are selected.
            if (selRows == null || selRows.Count <= 0) return;

            var row = selRows[0];
            string orderID = (string)row.Cells["POmsOrderID"].Value;
            var tradesymbol = (string)row.Cells["PTradingSymbol"].Value;
            var exchange = (string)row.Cells["PExchange"].Value;
            var reason = (string)row.Cells["PRejectionReason"].Value;
            var updtTime = row.Cells["PUpdateTime"].Value.ToString();

            // An empty exchange stops the handler before the contract lookup is attempted.
            if (string.IsNullOrEmpty(exchange)) return;

            var contractVal = _ctlData.ReturnContractGivenExcgAndTrdSymbol(exchange, tradesymbol);
            if (contractVal == null) return;
            PopulateOrderHistory(orderID, contractVal,  reason,updtTime);
        }

        private void compOrderCtmHistoryDetail_Click(object sender, EventArgs e)
        {
            var selRows = dgvCompleted.SelectedRows;
            if (selRows == null || selRows.Count <= 0) return;

            var row = selRows[0];
            string orderID = (string)row.Cells["OmsOrderID"].Value;
            var tradesymbol = (string)row.Cells["TradingSymbol"].Value;
            var exchange = (string)row.Cells["Exchange"].Value;
            var reason = (string)row.Cells["RejectionReason"].Value;
            var updtTime = row.Cells["UpdateTime"].Value.ToString();

            if (string.IsNullOrEmpty(exchange)) return;

            var contractVal = _ctlData.ReturnContractGivenExcgAndTrdSymbol(exchange, tradesymbol);
            if (contractVal == null) return;
            PopulateOrderHistory(orderID, contractVal, reason, updtTime);
        }
        protected override void Dispose(bool disposing)
        {
            // The order update handler is detached from the data API first, so later order updates
            // no longer call into this control. Removal matches the delegate by target and method,
            // so building a new delegate here is enough.
            _main.DataApi.OrdUpdtEvent -= new OrdUpdtEventHandler(DataApi_OrdUpdtEvent);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
	    
    }
    
}
