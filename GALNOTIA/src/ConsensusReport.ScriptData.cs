/*
 * Feeds the chart's bars to the advisor's buy and sell scripts for the consensus report: on the first
 * call of a run the bars before the report window only prime the scripts, then each call appends one
 * bar of the window, and alerts raised by it are counted through OnBuyAlert and OnSellAlert.
 */
using System;

namespace GALNOTIA
{
    internal partial class ConsensusReport
    {
        void AppendScriptData(ExpertAdvisor expertAdvisor, int n, int periods)
        {
            var records = _chart.StockChartX1.Records;
            int start = Math.Max(0, records.Count - 1 - periods);
            string symbol = _chart.StockChartX1.Symbol;
            if (n == 0)
            {
                _buyAlert = ScriptRunner.NewAlert(expertAdvisor.Name, expertAdvisor.BuyScript, symbol);
                _sellAlert = ScriptRunner.NewAlert(expertAdvisor.Name, expertAdvisor.SellScript, symbol);
                for (int i = 0; i < start; i++) Append(i);
                _buyAlert.OnAlert += OnBuyAlert;
                _sellAlert.OnAlert += OnSellAlert;
            }
            if (start + n < records.Count) Append(start + n);
        }

        void Append(int index)
        {
            var r = _chart.StockChartX1.Records[index];
            var bar = new DataManager.BarData { TradeDate = r.Date, OpenPrice = r.Open, HighPrice = r.High, LowPrice = r.Low, ClosePrice = r.Close, Volume = (long)r.Volume };
            ScriptRunner.Append(_buyAlert, bar);
            ScriptRunner.Append(_sellAlert, bar);
        }
    }
}
