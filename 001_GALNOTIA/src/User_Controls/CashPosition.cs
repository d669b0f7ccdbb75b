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
            "fv_LedgerBal:Ledger Balance:ledger_balance", "fv_CollVal:Collateral Value:collateral_value", "fv_Payin:Pay In:payin_amount",
            "fv_Payout:Pay Out:payout_amount", "fv_DirectColl:Direct Collateral:direct_collateral", "fv_Adhoc:Adhoc:adhoc",
            "fv_SpanMrgn:SPAN Margin:span_margin", "fv_ExposureMrgn:Exposure Margin:exposure_margin", "fv_FnoSpreadbenefit:F&O Spread Benefit:nfo_spread_benefit",
            "fv_CurrSpreadBenefit:Currency Spread Benefit:cds_spread_benefit", "fv_NetOptPremium:Net Option Premium:net_option_premium",
            "fv_CncMrgn:CNC Margin:cnc_margin", "fv_NrmlMisSplMrgn:NRML/MIS Margin:nrml_mis_margin", "fv_COMrgn:CO Margin:co_margin",
            "fv_BOMrgn:BO Margin:bo_margin", "fv_RealisedMtm:Realised MTM:realised_mtm", "fv_UnrealisedLoss:Unrealised MTM:unrealised_mtm",
            "fv_OtherMrgn:Other Margin:other_margin", "fv_MtfMrgn:MTF Margin:mtf_margin"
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
            RayApi api = RayApi.Instance(Global.data_server, Global.feed_server);
            var cash = await ctlDataGridView.GetData(api.CashAsync()) as JObject;
            var limits = await ctlDataGridView.GetData(api.LimitsAsync("ALL")) as JObject;
            if (cash == null || limits == null)
                return;
            cash.Merge(limits);
            dataGridView1.Fill(new[] { cash });
        }
    }
}
