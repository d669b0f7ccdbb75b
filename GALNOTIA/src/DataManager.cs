/*
 * Base of the market watch (ctlData), the live feed (DataFeed) and the history client (DataClient):
 * bar and periodicity types, the watch list of chart and alert subscribers, tick volume taken from
 * the feed's cumulative volume, and the category log files under Logs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace GALNOTIA
{
    public class DataManager : UserControl
    {
        public enum Periodicity
        {
            Secondly,
            Minutely,
            Hourly,
            Daily,
            Weekly,
            Monthly,
            Yearly
        }

        public class BarData
        {
            public DateTime TradeDate;
            public double OpenPrice;
            public double HighPrice;
            public double LowPrice;
            public double ClosePrice;
            public long Volume;
        }

        /// <summary>A subscriber's bars of one symbol at one bar size, kept up to date from the feed.</summary>
        public class WatchItem
        {
            public string Symbol;
            public Periodicity BarType;
            public int BarSize;
            public IDataSubscriber Subscriber;
            public List<BarData> Bars;
            public bool IsNewBar;
            public DateTime RTLastTradeTime;
        }

        protected readonly List<WatchItem> m_WatchList = new List<WatchItem>();

        private readonly Dictionary<string, long> _lastVolume = new Dictionary<string, long>();
        private static readonly object _logLock = new object();

        /// <summary>The volume traded since the symbol's previous tick (0 on its first tick); a lower total starts a new day.</summary>
        protected long GetTickVolume(string symbol, long volume)
        {
            long last;
            bool seen = _lastVolume.TryGetValue(symbol, out last);
            _lastVolume[symbol] = volume;
            if (!seen)
                return 0;
            return volume >= last ? volume - last : volume;
        }

        /// <summary>Appends a line to Logs\{category}_{yyyyMMdd}.log.</summary>
        public static void LogFile(string message, string category)
        {
            try
            {
                lock (_logLock)
                {
                    Directory.CreateDirectory("Logs");
                    File.AppendAllText(Path.Combine("Logs", category + "_" + DateTime.Now.ToString("yyyyMMdd") + ".log"), message + Environment.NewLine);
                }
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }
}
