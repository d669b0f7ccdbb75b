/*
 * Runs each registered expert advisor over a chart's recent bars, records the date of every
 * bullish or bearish alert it raises, and turns the tallies into a rich-text report and a ranking
 * between -1 and 1. RunConsensusReport resets the shared state and calls AppendScriptData for each
 * advisor. Alerts come back through OnBuyAlert and OnSellAlert into AddAlert, which files dates
 * under that advisor's consensus entry. When every advisor has run, or the progress callback asks
 * to stop, GenerateReport builds the output from whatever was collected. AddAlert reads _buyAlert,
 * _sellAlert and _chart, so these must be set before any alert arrives.
 */
using System;
using System.Collections.Generic;

namespace GALNOTIA
{
    internal partial class ConsensusReport : IExpertAdvisorClient
    {
        private static readonly System.Globalization.CultureInfo usCulture = new System.Globalization.CultureInfo("en-US");

        /// <summary>
        /// AddAlert matches incoming alert names against each advisor's Name, so that name is what
        /// ties a signal to its advisor.
        /// </summary>
        public List<ExpertAdvisor> _expertAdvisors = new System.Collections.Generic.List<ExpertAdvisor>();

        /// <summary>
        /// Holds one advisor's tally for the current run, with dates kept as chart-formatted
        /// strings in the order the alerts arrived.
        /// </summary>
        private class ExpertAdvisorConsensus
        {
            public ExpertAdvisor expertAdvisor;
            public int periods;

            public System.Collections.Generic.List<string> buyDates = new System.Collections.Generic.List<string>();
            public System.Collections.Generic.List<string> sellDates = new System.Collections.Generic.List<string>();
        }

        public class ConsensusReportResults
        {
            /// <summary>
            /// Holds the average of the per-advisor scores, each of which lies between -1 and 1.
            /// </summary>
            public double Ranking = 0.0;
            public string Report = "";
        }

        public enum Side
        {
            None,
            Buy,
            Sell
        }

        private System.Collections.Generic.List<ExpertAdvisorConsensus> _consensus = new System.Collections.Generic.List<ExpertAdvisorConsensus>();

        public ProgressCallbackHandler ProgressCallback;
        /// <summary>
        /// totalPoints is the advisor count and currentPoint the number of advisors finished.
        /// Setting initiateStop to true sets _cancel, which ends the loop before the next advisor
        /// and makes AddAlert drop any further alerts.
        /// </summary>
        public delegate void ProgressCallbackHandler(object sender, int totalPoints, int currentPoint, ref bool initiateStop);

        private int _periods = 0;
        private ctlChart _chart;
        private TradeScriptLib.Alert _buyAlert;
        private TradeScriptLib.Alert _sellAlert;
        /// <summary>
        /// Counts every alert recorded across all advisors in the current run.
        /// </summary>
        private int _signals = 0;
        private bool _cancel = false;

        public int ResultCount
        {
            get
            {
                return _signals;
            }
        }

        void GenerateReport(int periods, ref string report, ref double ranking)
        {
            // The color table makes \cf1 red for bearish lines, \cf2 green for bullish lines and
            // \cf4 gray for headings. This string grows into the whole document and is closed with
            // a brace at the end.
            string reportHeader = @"{\rtf1\ansi {\colortbl ;\red255\green0\blue0;\red0\green128\blue0;\red0\green0\blue0;\red95\green95\blue95;}";

            if (_consensus.Count == 0)
            {
                report = reportHeader + @"\b The selected expert advisors generated no signals within the past " + periods.ToString() + @" bars. \b0 }";
                ranking = 0.0;
                return;
            }

            ranking = 0;

            foreach (ExpertAdvisorConsensus consensus in _consensus)
            {
                if (consensus.buyDates.Count == 0 && consensus.sellDates.Count == 0)
                {
                    reportHeader = reportHeader + @"\b \cf4 The '" + consensus.expertAdvisor.Name + "' expert advisor generated no signals within the previous " + periods.ToString() + @" bars. \cf0 \b0 \par \par";
                }
                else
                {
                    // The division is done in floating point, so the score is 1 minus the ratio of
                    // the smaller count to the larger. For example, 3 buys and 1 sell give 1 - 1/3,
                    // while 2 and 2 give 0. Max is nonzero here because at least one list has
                    // entries.
                    double temp = (1 - (double)Math.Min(consensus.buyDates.Count, consensus.sellDates.Count) / Math.Max(consensus.buyDates.Count, consensus.sellDates.Count));
                    // The score turns negative when sells outnumber buys, so 1 buy and 4 sells
                    // contribute -0.75.
                    if (consensus.buyDates.Count < consensus.sellDates.Count)
                    {
                        temp *= -1.0;
                    }
                    ranking += temp;

                    if (consensus.buyDates.Count == 1)
                    {
                        reportHeader = reportHeader + @"\b \cf4 The '" + consensus.expertAdvisor.Name + "' expert advisor generated " + consensus.buyDates.Count + " bullish signal";
                    }
                    else
                    {
                        reportHeader = reportHeader + @"\b \cf4 The '" + consensus.expertAdvisor.Name + "' expert advisor generated " + consensus.buyDates.Count + " bullish signals";
                    }

                    if (consensus.sellDates.Count == 1)
                    {
                        reportHeader = reportHeader + " and " + consensus.sellDates.Count + " bearish signal within the previous " + periods.ToString() + @" bars: \cf0 \b0 \par \par";
                    }
                    else
                    {
                        reportHeader = reportHeader + " and " + consensus.sellDates.Count + " bearish signals within the previous " + periods.ToString() + @" bars: \cf0 \b0 \par \par";
                    }

                    foreach (string date in consensus.buyDates)
                    {
                        reportHeader = reportHeader + @"\cf2 \b Bullish Signal \b0 \cf0 " + date + @" \par";
                    }

                    foreach (string date in consensus.sellDates)
                    {
                        reportHeader = reportHeader + @"\cf1 \b Bearish Signal \b0 \cf0 " + date + @" \par"; ;
                    }

                    reportHeader = reportHeader + @"_______________________________________________________ \par \par";
                }
            }
            reportHeader = reportHeader + "}";
            // Dividing by the number of entries means two advisors scoring 1 and 0 give 0.5, which
            // keeps the ranking within -1 to 1.
            ranking = ranking / _consensus.Count;
            report = reportHeader;
        }

        public ConsensusReportResults RunConsensusReport(ctlChart chart, int periods)
        {
            // A null chart returns null instead of empty results, so callers must check for it.
            if (chart == null)
                return null;

            _chart = chart;
            _cancel = false;
            _periods = periods;
            // Everything gathered by the previous run is cleared, so its signals and counts don't
            // mix into this one.
            _consensus.Clear();
            _signals = 0;
            int expertAdvisorIndex = 0;

            foreach (ExpertAdvisor expertAdvisor in _expertAdvisors)
            {
                if (_cancel)
                    break;

                // n runs from 0 through periods inclusive, so each advisor gets periods + 1 calls;
                // with periods at 50 that is 51 calls.
                for (int n = 0; n < periods + 1; n++)
                {
                    AppendScriptData(expertAdvisor, n, periods);
                }

                ++expertAdvisorIndex;
                // Progress is reported after each advisor, and the callback may set _cancel
                // through the ref argument.
                if (ProgressCallback != null)
                    ProgressCallback(this, _expertAdvisors.Count, expertAdvisorIndex, ref _cancel);
            }

            ConsensusReportResults results = new ConsensusReportResults();
            double ranking = 0;
            string report = "";
            // The report is still built after a cancel, using only the advisors that finished.
            GenerateReport(periods, ref report, ref ranking);

            results.Ranking = ranking;
            results.Report = report;
            return results;
        }

        void OnBuyAlert(string symbol, string alertName)
        {
            AddAlert(alertName, Side.Buy);
        }

        void OnSellAlert(string symbol, string alertName)
        {
            AddAlert(alertName, Side.Sell);
        }

        void AddAlert(string alertName, Side buySell)
        {
            if (_cancel)
                return;

            // Alerts whose name matches no registered advisor are ignored, and the match uses
            // exact string equality.
            ExpertAdvisor expertAdvisor = _expertAdvisors.Find(temp => temp.Name == alertName);        // find the expert advisor
            if (expertAdvisor == null)
                return;

            ExpertAdvisorConsensus consensus = _consensus.Find(temp => temp.expertAdvisor.Name == alertName);      // find the consensus
            // An entry is created only when an advisor's first alert arrives, so advisors that
            // never fire are left out of _consensus and of the ranking average.
            if (consensus == null)
            {
                if (buySell == Side.Buy)
                {
                    consensus = new ExpertAdvisorConsensus() { expertAdvisor = expertAdvisor, periods = _periods };
                    _consensus.Add(consensus);
                }
                else if (buySell == Side.Sell)
                {
                    consensus = new ExpertAdvisorConsensus() { expertAdvisor = expertAdvisor, periods = _periods };
                    _consensus.Add(consensus);
                }
            }

            double julianDate = 0.0;
            double entry = 0.0;
            double risk = 0.0;
            double target = 0.0;
            double potential = 0.0;
            int score = 0;

            if (buySell == Side.Buy)
            {
                // Reads the record at index RecordCount from the matching alert and turns its
                // Julian date into a display string through the chart.
                _buyAlert.GetRecordByIndex(_buyAlert.RecordCount, ref julianDate, ref entry, ref risk, ref target, ref potential, ref score);
                consensus.buyDates.Add(_chart.StockChartX1.FromJulianDate(julianDate));
            }
            else if (buySell == Side.Sell)
            {
                _sellAlert.GetRecordByIndex(_sellAlert.RecordCount, ref julianDate, ref entry, ref risk, ref target, ref potential, ref score);
                consensus.sellDates.Add(_chart.StockChartX1.FromJulianDate(julianDate));
            }
            // Every stored alert adds to the total reported by ResultCount.
            ++_signals;
        }

        public void ClearExpertAdvisors()
        {
            _expertAdvisors.Clear();
        }

        public void AddExpertAdvisor(ExpertAdvisor ea)
        {
            // Removing before adding keeps at most one equal instance and moves a re-added advisor
            // to the end, which changes the order advisors run in.
            _expertAdvisors.Remove(ea);
            _expertAdvisors.Add(ea);
        }

        public bool FindExpertAdvisor(string name)
        {
            // Returns true when any registered advisor has exactly this name.
            return _expertAdvisors.Find(temp => temp.Name == name) != null;
        }

    }
}
