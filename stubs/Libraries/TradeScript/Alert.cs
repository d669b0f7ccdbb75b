/*
 * Stands in for the TradeScript engine's Alert (TradeScriptLib), which evaluates a TradeScript condition
 * on every bar appended and raises OnAlert when it holds. No served package runs TradeScript, so this
 * stand-in evaluates nothing: it keeps the bars appended (RecordCount, GetRecordByIndex) and never
 * raises OnAlert, so scans, back tests and consensus reports run and find no signals.
 */
using System.Collections.Generic;

namespace TradeScriptLib
{
    public delegate void AlertEventHandler(string Symbol, string AlertName);

    public class Alert
    {
        readonly List<double[]> _records = new List<double[]>();

        public string AlertName { get; set; }
        public string AlertScript { get; set; }
        public string Symbol { get; set; }
        public event AlertEventHandler OnAlert;

        public int RecordCount => _records.Count;

        public void AppendRecord(double JDate, double OpenPrice, double HighPrice, double LowPrice, double ClosePrice, double Volume)
        {
            _records.Add(new[] { JDate, ClosePrice });
        }

        /// <summary>The record at a 1-based index: its date and closing price as entry; no risk, target, potential or score.</summary>
        public void GetRecordByIndex(int Index, ref double JDate, ref double Entry, ref double Risk, ref double Target, ref double Potential, ref int Score)
        {
            var r = _records[Index - 1];
            JDate = r[0];
            Entry = r[1];
            Risk = Target = Potential = 0;
            Score = 0;
        }
    }
}
