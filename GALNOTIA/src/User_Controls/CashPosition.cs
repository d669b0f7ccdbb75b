/*
 * The funds view ("Cash Position"): one row joining the cash position (v2/cashposition) and the
 * risk limits of all segments (v2/rmslimits?segment=ALL), fetched when the view loads and on Refresh.
 */
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Ray;

namespace GALNOTIA.User_Controls
{
    public class CashPosition : UserControl
    {
        private static CashPosition _instance;
        private readonly Button btnRefresh = new Button { Text = "Refresh", AutoSize = true };
        public readonly ctlDataGridView dataGridView1 = new ctlDataGridView(new[]
        {
            "fv_LedgerBal:Opening Balance:opening_bal", "fv_CollVal:Stock Valuation:stk_valuation", "fv_Payin:Pay In:payin_amt",
            "fv_Payout:Pay Out:payout_amt", "fv_DirectColl:Direct Collateral:direct_coll_val", "fv_Adhoc:Adhoc:adhoc",
            "fv_SpanMrgn:SPAN Margin:span_mrgn", "fv_ExposureMrgn:Exposure Margin:exposure_mrgn", "fv_FnoSpreadbenefit:F&O Spread Benefit:nfo_spread_benefit",
            "fv_CurrSpreadBenefit:Currency Spread Benefit:cds_spread_benefit", "fv_NetOptPremium:Option Premium:premium_prsnt",
            "fv_CncMrgn:CNC Margin:cnc_mrgn_used", "fv_NrmlMisSplMrgn:Margin Utilised:utilized_amt", "fv_COMrgn:CO Margin:co_mrgn_req",
            "fv_BOMrgn:BO Margin:bo_mrgn_req", "fv_RealisedMtm:Realised MTM:booked_pnl", "fv_UnrealisedLoss:Unrealised MTM:unrealised_mtm",
            "fv_OtherMrgn:Available:notional_cash", "fv_MtfMrgn:CNC Sell Credit:cnc_sell_credit_prsnt"
        });

        public static CashPosition GetInstance(frmMain main, ctlData ctlData)
        {
            if (_instance == null || _instance.IsDisposed)
                _instance = new CashPosition();
            return _instance;
        }

        private CashPosition()
        {
            Name = "CashPosition";
            var header = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            header.Controls.Add(btnRefresh);
            Controls.Add(dataGridView1);
            Controls.Add(header);
            btnRefresh.Click += (s, e) => GetFunds();
            Load += (s, e) => GetFunds();
        }

        private async void GetFunds()
        {
            try
            {
            RayApi api = RayApi.Instance(Global.data_server, Global.feed_server);
            var cash = await ctlDataGridView.GetData(api.CashAsync()) as JObject;
            var limits = await ctlDataGridView.GetData(api.LimitsAsync("ALL")) as JObject;
            if (cash == null || limits == null)
                return;
            cash.Merge(limits);
            dataGridView1.Fill(new[] { cash });
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Error occurred: " + ex.Message, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
