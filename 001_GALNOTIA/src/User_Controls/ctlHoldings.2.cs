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
using Newtonsoft.Json.Linq;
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
            "ExchangeSeg:Exchange:exchange", "accountId:Account:client_id", "EntityName:Symbol:symbol", "productType:Product:product",
            "tradingSymbol:Trading Symbol:trading_symbol", "NetBuyQty:Net Buy Qty:total_buy_quantity", "overallBuyAvgPrice:Buy Avg:average_buy_price",
            "NetSellQty:Net Sell Qty:total_sell_quantity", "overallSellAvgPrice:Sell Avg:average_sell_price", "NetQty:Net Qty:net_quantity",
            "LastTradedPrice:LTP:ltp", "PreviousClose:Prev Close:close_price", "MarkToMarket:MTM:mtm", "NetBuyValue:Net Buy Value:buy_amount",
            "NetSellValue:Net Sell Value:sell_amount", "NetValue:Net Value:net_amount", "UnRealizedM2M:Unrealised M2M:unrealised_pnl",
            "BuyQty:Buy Qty:buy_quantity", "BuyValue:Buy Value:buy_value", "SellQty:Sell Qty:sell_quantity", "SellValue:Sell Value:sell_value",
            "CfBuyQty:CF Buy Qty:cf_buy_quantity", "CfSellQty:CF Sell Qty:cf_sell_quantity", "CfBuyAmount:CF Buy Amount:cf_buy_amount",
            "CfSellAmount:CF Sell Amount:cf_sell_amount", "RealizedM2M:Realised M2M:realised_pnl", "PosHoldType:Type:day_or_cf"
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
            JToken data = await ctlDataGridView.GetData(RayApi.Instance(Global.data_server, Global.feed_server).PositionsAsync(rboDayWise.Checked ? "daywise" : "netwise"));
            if (!(data is JArray rows))
                return;
            AdminPositionDataGridView.Fill(rows);
            PositionsMap.Clear();
            _openPositionsList.Clear();
            for (int i = 0; i < rows.Count; i++)
            {
                JToken r = rows[i];
                var position = new Position
                {
                    Exchange = (string)r["exchange"], Token = (string)r["instrument_token"], TrdSymbol = (string)r["trading_symbol"],
                    Product = (string)r["product"], ClientId = (string)r["client_id"],
                    BuyQty = (int?)r["buy_quantity"] ?? 0, SellQty = (int?)r["sell_quantity"] ?? 0,
                    TotBuyQty = (int?)r["total_buy_quantity"] ?? 0, TotSellQty = (int?)r["total_sell_quantity"] ?? 0, NetQty = (int?)r["net_quantity"] ?? 0,
                    BuyAmt = (double?)r["buy_amount"] ?? 0, SellAmt = (double?)r["sell_amount"] ?? 0, NetAmt = (double?)r["net_amount"] ?? 0,
                    AvgBuyPrice = (double?)r["average_buy_price"] ?? 0, AvgSellPrice = (double?)r["average_sell_price"] ?? 0,
                    CfBuyQty = (int?)r["cf_buy_quantity"] ?? 0, CfSellQty = (int?)r["cf_sell_quantity"] ?? 0,
                    Ltp = (double?)r["ltp"] ?? 0, ClosePrice = (double?)r["close_price"] ?? 0, Mtm = (double?)r["mtm"] ?? 0,
                    RealisedPnl = (double?)r["realised_pnl"] ?? 0, UnrealisedPnl = (double?)r["unrealised_pnl"] ?? 0
                };
                AdminPositionDataGridView.Rows[i].Tag = position;
                PositionsMap[position.Exchange + "_" + position.Token + "_" + position.Product] = position;
                bool carriedBuy = position.CfBuyQty >= position.CfSellQty;
                _openPositionsList[position.TrdSymbol] = new QOpenpositions
                {
                    Symbol = position.TrdSymbol, Exchange = position.Exchange, TradeType = carriedBuy ? "B" : "S", ClosingPrice = position.ClosePrice,
                    Quantity = position.CfBuyQty - position.CfSellQty,
                    AvgPrice = carriedBuy ? Average((double?)r["cf_buy_amount"], position.CfBuyQty) : Average((double?)r["cf_sell_amount"], position.CfSellQty)
                };
            }
        }

        private static double Average(double? amount, int quantity)
        {
            return quantity == 0 ? 0 : (amount ?? 0) / quantity;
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
            ConvertPosition.GetInstance(this, contract, rboDayWise.Checked ? "daywise" : "netwise", position.Product,
                position.NetQty > 0 ? "BUY" : "SELL", Math.Abs(position.NetQty)).ShowDialog(this);
        }
    }
}
