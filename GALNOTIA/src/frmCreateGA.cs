/*
 * Starts a genetic optimisation: the user writes one condition per line with gene placeholders
 * ($OHLC1 price field, $EOP1 comparison, $AOP1 arithmetic, $MA1 moving average, $COMP1 logic, $N1 number)
 * and picks a population size. Each genome gets a pair of chromosomes per line (TradeScriptGA reads the
 * first of each pair) whose genes start at random values within their placeholder's range.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Modulus.Evo2;

namespace GALNOTIA
{
    public class frmCreateGA : Form
    {
        static readonly Dictionary<string, int> Max = new Dictionary<string, int> { { "$OHLC", 4 }, { "$EOP", 6 }, { "$AOP", 5 }, { "$MA", 6 }, { "$COMP", 3 }, { "$N", 100 } };
        readonly TextBox _statements;
        readonly NumericUpDown _population;

        frmCreateGA()
        {
            Text = "Create Genetic Algorithm";
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(480, 320);
            _statements = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical,
                Text = "$OHLC1 $EOP1 $MA1($OHLC2, $N1)" };
            _population = new NumericUpDown { Minimum = 2, Maximum = 500, Value = 20 };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34 };
            bar.Controls.AddRange(new Control[] { new Label { Text = "Population", AutoSize = true, Padding = new Padding(0, 6, 0, 0) }, _population, ok });
            Controls.AddRange(new Control[] { _statements, bar });
            AcceptButton = ok;
        }

        /// <summary>The starting population, or null when the dialog is cancelled.</summary>
        public static List<Genome> ShowAndReturnGenome()
        {
            using (var f = new frmCreateGA())
            {
                if (f.ShowDialog() != DialogResult.OK) return null;
                var lines = f._statements.Lines.Select(l => l.Trim()).Where(l => l.Length > 0).ToList();
                var random = new Random();
                var genomes = new List<Genome>();
                for (int g = 0; g < f._population.Value; g++)
                {
                    var genome = new Genome();
                    foreach (var line in lines)
                        for (int pair = 0; pair < 2; pair++)
                        {
                            var chromosome = new Chromosome { Tag = "S:" + line };
                            foreach (var tag in Regex.Matches(line, @"\$(OHLC|EOP|AOP|MA|COMP|N)\d*").Cast<Match>().Select(m => m.Value).Distinct())
                            {
                                int max = Max["$" + Regex.Match(tag, @"[A-Z]+").Value];
                                chromosome.Genes.Add(new Gene { Tag = tag, Min = 1, Max = max, Value = random.Next(1, max + 1) });
                            }
                            genome.Chromosomes.Add(chromosome);
                        }
                    genomes.Add(genome);
                }
                return genomes;
            }
        }
    }
}
