/*
 * Runs a TradeScript condition over a series of bars through the script engine (TradeScriptLib.Alert):
 * each bar is appended in turn and the bars on which the engine raised the alert are returned.
 */
using System.Collections.Generic;
using AxPiCHARTLib;

namespace GALNOTIA
{
    internal static class ScriptRunner
    {
        internal static TradeScriptLib.Alert NewAlert(string name, string script, string symbol)
        {
            return new TradeScriptLib.Alert { AlertName = name, AlertScript = script ?? "", Symbol = symbol ?? "" };
        }

        internal static void Append(TradeScriptLib.Alert alert, DataManager.BarData b)
        {
            alert.AppendRecord(AxStockChartX.ToJulianDate(b.TradeDate), b.OpenPrice, b.HighPrice, b.LowPrice, b.ClosePrice, b.Volume);
        }

        /// <summary>Indexes of the bars on which the script's condition holds; none for an empty script.</summary>
        internal static List<int> Signals(string name, string script, IList<DataManager.BarData> bars, string symbol)
        {
            var hits = new List<int>();
            if (string.IsNullOrWhiteSpace(script)) return hits;
            var alert = NewAlert(name, script, symbol);
            int current = 0;
            alert.OnAlert += (s, a) => hits.Add(current);
            for (; current < bars.Count; current++) Append(alert, bars[current]);
            return hits;
        }
    }
}
