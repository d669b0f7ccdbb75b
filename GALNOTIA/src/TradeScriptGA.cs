/*
 * Runs a genetic search for trading scripts. The genomes come from a dialog, and each one is
 * turned into a pair of script texts that the host control backtests and scores. Run resets the
 * best error and the stop flag, then calls Evolve repeatedly. Evaluate is called for each genome,
 * and it reports scripts, the best system and the error graph back to the same control. The
 * m_minError field is shared between the two: Run resets it, and Evaluate lowers it each time it
 * finds a better genome.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Modulus.Evo2;

namespace GALNOTIA
{
    internal class TradeScriptGA : GeneticAlgorithm
    {
        private ctlGeneticProgramming _gaCtl;
        private Random r = new Random();

        /// <summary>
        /// Lowest error seen since the last Run started; a genome that beats it is pushed to the
        /// control as the new best system.
        /// </summary>
        private double m_minError = double.MaxValue;
        private List<List<double>> m_values = new List<List<double>>();
        public TradeScriptGA(ctlGeneticProgramming gaCtl)
        {
            _gaCtl = gaCtl;
        }
        public override void CreateGenomes()
        {
            // The dialog supplies the starting population, and nothing is added when it returns
            // null or an empty list.
            List<Genome> genomes = frmCreateGA.ShowAndReturnGenome();
            Application.DoEvents();
            if (genomes != null && genomes.Count > 0)
            {
                foreach (Genome genome in genomes)
                {
                    this.Add(genome);
                }
            }

        }
        public override void Run()
        {
            // An empty population would leave nothing to evolve or rank, so the run ends at once.
            if (this.Genomes.Count == 0)
                return;
            _gaCtl.Stop = false;
            m_minError = double.MaxValue;

            // Stops after at most 50000 generations, or sooner once the control's Stop flag is
            // set, which is checked before each generation.
            for (int i = 0; i < 50000; i++)
            {
                if (_gaCtl.Stop)
                {
                    this.Stop = true;
                    return;
                }
                Evolve();
                // The graph shows the ten fittest errors, so it is only updated once more than ten
                // genomes exist.
                if (this.Genomes.Count > 10)
                {
                    List<Genome> genomes = FittestGenomes(10);
                    List<double> vals = new List<double>();
                    foreach (Genome genome in genomes)
                    {
                        vals.Add(genome.Error);
                    }
                    _gaCtl.errorGraph1.Values.Add(vals);
                    _gaCtl.errorGraph1.Invalidate();

                    Genome best = genomes[0];
                    _gaCtl.errorGraph1.Title = "RMSE = " + Math.Round(best.Error, 4);
                    if (best.Error < 0.01)
                    {
                        _gaCtl.errorGraph1.Title = "RMSE = " + Math.Round(best.Error, 4) + " solved in " + i + " generations.";
                    }
                }
            }
        }
        /// <summary>
        /// Maps a numeric gene to a script token, chosen by which placeholder the tag contains,
        /// checked in the order written. Values are compared exactly, so 2.5 under $EOP matches
        /// nothing and falls back to "="; a tag with no known placeholder yields "0".
        /// </summary>
        private string DecodeGene(string statement, double value)
        {
            //$OHLC
            if (statement.Contains("$OHLC"))
            {
                if (value == 1) return "OPEN";
                if (value == 2) return "HIGH";
                if (value == 3) return "LOW";
                if (value == 4) return "CLOSE";
                return "CLOSE";
            }
            if (statement.Contains("$EOP"))
            {
                if (value == 1) return "<";
                if (value == 2) return ">";
                if (value == 3) return "=";
                if (value == 4) return "<>";
                if (value == 5) return ">=";
                if (value == 6) return "<=";
                return "=";
            }

            //$AOP
            if (statement.Contains("$AOP"))
            {
                if (value == 1) return "+";
                if (value == 2) return "-";
                if (value == 3) return "*";
                if (value == 4) return "/";
                if (value == 5) return "XOR";
                return "+";
            }
            // $MA
            if (statement.Contains("$MA"))
            {
                if (value == 1) return "SMA";
                if (value == 2) return "EMA";
                if (value == 3) return "VMA";
                if (value == 4) return "WMA";
                if (value == 5) return "TMA";
                if (value == 6) return "TSMA";
                return "SMA";
            }
            if (statement.Contains("$COMP"))
            {
                if (value == 1) return "AND";
                if (value == 2) return "OR";
                if (value == 3) return "NOT";
                return "AND";
            }
            if (statement.Contains("$N"))
            {
                return value.ToString();
            }
            return "0";
        }
        public override void Evaluate(Genome genome)
        {
            string tsTest = "";
            string tsShow = "";
            // Only the even-indexed chromosomes are read, and each tag loses its first two
            // characters. Each gene's tag is replaced everywhere in the text built so far.
            for (int i = 0; i < genome.Chromosomes.Count; i += 2)
            {
                tsTest += genome.Chromosomes[i].Tag.Substring(2) + " ";
                foreach (var gene in genome.Chromosomes[i].Genes)
                {
                    tsTest = tsTest.Replace(gene.Tag, DecodeGene(gene.Tag, gene.Value));
                }
                tsShow += genome.Chromosomes[i].Tag.Substring(2) + " ";
                foreach (var gene in genome.Chromosomes[i].Genes)
                {
                    tsShow = tsShow.Replace(gene.Tag, DecodeGene(gene.Tag, gene.Value));
                }
            }
            // Builds the mirrored script by swapping < with > and HIGH with LOW through temporary
            // markers, so that, for example, "HIGH >= 5" becomes "LOW <= 5". "<>" is parked as
            // "@@" first so it does not turn into "><".
            tsShow = tsShow.Replace("<>", "@@");
            tsShow = tsShow.Replace("<", "!!");
            tsShow = tsShow.Replace(">", "??");
            tsShow = tsShow.Replace("!!", ">");
            tsShow = tsShow.Replace("??", "<");
            tsShow = tsShow.Replace("HIGH", "<<");
            tsShow = tsShow.Replace("LOW", ">>");
            tsShow = tsShow.Replace("<<", "LOW");
            tsShow = tsShow.Replace(">>", "HIGH");
            tsShow = tsShow.Replace("@@", "<>");
            _gaCtl.ShowScripts(tsTest, tsShow);

            int tradeCount = 0;
            double netProfit = 0;
            double maxDradown = 0;
            _gaCtl.RunBacktest(out tradeCount, out netProfit, out maxDradown, tsTest, tsShow);

            // Profit counts only when the trade count falls between 5% and 30% of the records;
            // with 1000 records that means 50 to 300 trades.
            if (tradeCount < _gaCtl.RecordCount * 0.05 || tradeCount > _gaCtl.RecordCount * 0.30)
            {
                netProfit = 0;
            }

            if (netProfit < 0) netProfit = 0;
            // Lower error is better. For example, netProfit 0.4 and drawdown 10 give 1 - (0.4 +
            // 0.1) / 2 = 0.75.
            genome.Error = 1 - ((netProfit + maxDradown*0.01) / 2.0);

            if (genome.Error < m_minError)
            {
                m_minError = genome.Error;
                _gaCtl.UpdateBestSystem(tsTest, tsShow);
            }

            List<Genome> genomes = FittestGenomes(10);
            List<double> vals = new List<double>();
            foreach (Genome item in genomes)
            {
                vals.Add(item.Error);
            }
            _gaCtl.errorGraph1.Values.Add(vals);
            _gaCtl.errorGraph1.Invalidate();
            _gaCtl.karyogram1.Invalidate();

            Genome best = genomes[0];
            _gaCtl.errorGraph1.Title = "RMSE = " + Math.Round(best.Error, 4);
            // Lets the form repaint and handle a Stop click while evaluation keeps the UI thread
            // busy.
            Application.DoEvents();
            return;
        }
        private double Normalize(double value, double max, double min)
        {
            // Equal bounds return 0 instead of dividing by zero; otherwise, for example, 5 within
            // 0..10 gives 0.5.
            if (max == min) return 0;
            return (value - min) / (max - min);
        }
    }
}
