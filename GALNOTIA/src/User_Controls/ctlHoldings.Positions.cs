/*
 * The positions view ("Admin Positions"): net-wise or day-wise positions from v2/positions, kept in
 * PositionsMap and, per trading symbol, in _openPositionsList (side, close and average of the
 * carried position) for PiBridge; Convert opens ConvertPosition for the selected row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GALNOTIA.DataFeed;
using GALNOTIA.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using Ray;

namespace GALNOTIA.User_Controls
{
    public partial class ctlHoldings
    {
        private static ctlHoldings _instance;
        private readonly frmMain _main;
        private readonly ctlData _ctlData;
        private readonly RadioButton rboNetWise = new RadioButton { Text = "Net wise", Checked = true, AutoSize = true };
        private readonly RadioButton rboDayWise = new RadioButton { Text = "Day wise", AutoSize = true };
        public readonly Button btnPosition = new Button { Text = "Refresh", AutoSize = true };
        private readonly Button btnConvert = new Button { Text = "Convert", AutoSize = true };
        public readonly ctlDataGridView AdminPositionDataGridView = new ctlDataGridView(new[]
        {
            "ExchangeSeg:Exchange:exchange", "accountId:Account:client_id", "EntityName:Symbol:trd_symbol", "productType:Product:product",
            "tradingSymbol:Trading Symbol:trd_symbol", "NetBuyQty:Net Buy Qty:tot_buy_qty", "overallBuyAvgPrice:Buy Avg:avg_buy_price",
            "NetSellQty:Net Sell Qty:tot_sell_qty", "overallSellAvgPrice:Sell Avg:avg_sell_price", "NetQty:Net Qty:net_qty",
            "LastTradedPrice:LTP:ltp", "PreviousClose:Prev Close:close_price", "MarkToMarket:MTM:mtm", "NetBuyValue:Net Buy Value:buy_amt",
            "NetSellValue:Net Sell Value:sell_amt", "NetValue:Net Value:net_amt", "UnRealizedM2M:Unrealised M2M:unrealised_pnl",
            "BuyQty:Buy Qty:buy_qty", "BuyValue:Buy Value (MTM):buy_amt_mtm", "SellQty:Sell Qty:sell_qty", "SellValue:Sell Value (MTM):sell_amt_mtm",
            "CfBuyQty:CF Buy Qty:cf_buy_qty", "CfSellQty:CF Sell Qty:cf_sell_qty", "CfBuyAmount:CF Buy Avg:cf_avg_buy_price_mtm",
            "CfSellAmount:CF Sell Avg:cf_avg_sell_price_mtm", "RealizedM2M:Realised M2M:realised_pnl", "PosHoldType:Type:day_or_cf"
        });
        /// <summary>The positions reply's rows are the Position fields in snake_case.</summary>
        private static readonly JsonSerializer SnakeCase = JsonSerializer.Create(new JsonSerializerSettings
        {
            ContractResolver = new DefaultContractResolver { NamingStrategy = new SnakeCaseNamingStrategy() }
        });
        internal readonly Dictionary<string, QOpenpositions> _openPositionsList = new Dictionary<string, QOpenpositions>();

        public static ctlHoldings GetInstance(frmMain main, ctlData ctlData)
        {
            if (_instance == null || _instance.IsDisposed)
                _instance = new ctlHoldings(main, ctlData);
            return _instance;
        }

        private ctlHoldings(frmMain main, ctlData ctlData)
        {
            _main = main;
            _ctlData = ctlData;
            Name = "ctlHoldings";
            var header = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            header.Controls.AddRange(new Control[] { rboNetWise, rboDayWise, btnPosition, btnConvert });
            Controls.Add(AdminPositionDataGridView);
            Controls.Add(header);
            btnPosition.Click += (s, e) => GetPositions();
            rboDayWise.CheckedChanged += (s, e) => GetPositions();
            btnConvert.Click += btnConvert_Click;
            Load += (s, e) => GetPositions();
        }

        public async void GetPositions()
        {
            try
            {
            JToken data = await ctlDataGridView.GetData(RayApi.Instance(Global.data_server, Global.feed_server).PositionsAsync(rboDayWise.Checked ? "daywise" : "netwise"));
            if (!(data is JArray rows))
                return;
            AdminPositionDataGridView.Fill(rows);
            PositionsMap.Clear();
            _openPositionsList.Clear();
            for (int i = 0; i < rows.Count; i++)
            {
                var position = rows[i].ToObject<Position>(SnakeCase);
                AdminPositionDataGridView.Rows[i].Tag = position;
                PositionsMap[position.Exchange + "_" + position.Token + "_" + position.Product] = position;
                bool carriedBuy = position.CfBuyQty >= position.CfSellQty;
                _openPositionsList[position.TrdSymbol] = new QOpenpositions
                {
                    Symbol = position.TrdSymbol, Exchange = position.Exchange, TradeType = carriedBuy ? "B" : "S", ClosingPrice = position.ClosePrice,
                    Quantity = position.CfBuyQty - position.CfSellQty,
                    AvgPrice = carriedBuy ? position.CfAvgBuyPriceMtm : position.CfAvgSellPriceMtm
                };
            }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error occurred: " + ex.Message, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnConvert_Click(object sender, EventArgs e)
        {
            var position = AdminPositionDataGridView.SelectedRows.Cast<DataGridViewRow>().Select(row => row.Tag as Position).FirstOrDefault();
            Contract contract = position == null ? null : _ctlData.ReturnContractGivenExchangeAndToken(position.Exchange, position.Token);
            if (contract == null || position.NetQty == 0)
            {
                MessageBox.Show("Select an open position to convert.", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            using (var form = ConvertPosition.GetInstance(this, contract, rboDayWise.Checked ? "daywise" : "netwise", position.Product,
                position.NetQty > 0 ? "BUY" : "SELL", Math.Abs(position.NetQty)))
                form.ShowDialog(this);
        }
    }
}
