/*
 * The holdings view: the demat holdings of v2/holdings (data, rows of DematHoldings in snake_case)
 * with their valuations at the NSE and BSE prices, fetched when the view loads and on Refresh.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Ray;

namespace GALNOTIA.User_Controls
{
    public class ctlDematHoldings : UserControl
    {
        private static ctlDematHoldings _instance;
        private readonly Button btnRefresh = new Button { Text = "Refresh", AutoSize = true };
        public readonly ctlDataGridView DematHoldingDataGridView = new ctlDataGridView(new[]
        {
            "ob_Exchange:Exchange:exchange", "ob_symbol:Symbol:trd_symbol", "ob_clientid:Client Id:client_id", "ob_productcode:Product:product",
            "ob_collateraltype:Collateral Type:collateral_type", "ob_Qty:Qty:qty", "ob_usedqty:Used Qty:used_qty", "ob_t1qty:T1 Qty:t1_qty",
            "ob_price:Buy Avg:buy_avg", "ob_haircut:Haircut:haircut", "ob_targetproduct:Target Product:target_product", "ob_LastTradedPrice:LTP:nse_ltp",
            "ob_nsevaluation:NSE Valuation:nse_valuation", "ob_TotalPnlNse:Total P&L (NSE):nse_pnl", "ob_collateralQty:Collateral Qty:collateral_qty",
            "ob_collateralupdateqty:Collateral Update Qty:collateral_update_qty", "ob_holdingupdateqty:Holding Update Qty:holding_update_qty",
            "ob_withheldholdingqty:Withheld Holding Qty:withheld_qty", "ob_withheldcollateralqty:Withheld Collateral Qty:withheld_collateral_qty",
            "ob_bseltp:BSE LTP:bse_ltp", "ob_bseltpvaluation:BSE Valuation:bse_valuation", "ob_scriptcode:Scrip Code:instru_token",
            "ob_nsedaymtm:NSE Day MTM:nse_day_mtm", "ob_bsedaymtm:BSE Day MTM:bse_day_mtm", "ob_nsepercentchange:NSE % Change:nse_percent_change",
            "ob_bsepercentchange:BSE % Change:bse_percent_change", "ob_nsenetchange:NSE Net Change:nse_net_change", "ob_bsenetchange:BSE Net Change:bse_net_change"
        });

        /// <summary>The holdings view; an open one fetches again unless refresh is false.</summary>
        public static ctlDematHoldings GetInstance(frmMain main, ctlData ctlData, bool refresh = true)
        {
            if (_instance == null || _instance.IsDisposed)
                _instance = new ctlDematHoldings();
            else if (refresh)
                _instance.GetHoldings();
            return _instance;
        }

        private ctlDematHoldings()
        {
            Name = "ctlDematHoldings";
            var header = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            header.Controls.Add(btnRefresh);
            Controls.Add(DematHoldingDataGridView);
            Controls.Add(header);
            btnRefresh.Click += (s, e) => GetHoldings();
            Load += (s, e) => GetHoldings();
        }

        private async void GetHoldings()
        {
            try
            {
            JToken data = await ctlDataGridView.GetData(RayApi.Instance(Global.data_server, Global.feed_server).HoldingsAsync());
            if (!(data is JArray rows))
                return;
            foreach (JToken r in rows)
            {
                double qty = (double)r["holding_update_qty"];
                r["nse_valuation"] = Math.Round(qty * (double)r["nse_ltp"], 2);
                r["bse_valuation"] = Math.Round(qty * (double)r["bse_ltp"], 2);
                r["nse_pnl"] = Math.Round(qty * ((double)r["nse_ltp"] - (double)r["buy_avg"]), 2);
            }
            DematHoldingDataGridView.Fill(rows);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error occurred: " + ex.Message, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
