/*
 * Stands in for the genetic-algorithm library (namespace Modulus.Evo2) that TradeScriptGA derives from.
 * A genome is a list of chromosomes, each a list of genes holding whole numbers between Min and Max.
 * The subclass supplies the first genomes (CreateGenomes/Add) and scores each one (Evaluate sets
 * Error, lower is fitter). Evolve() runs one generation: tournament selection, uniform crossover,
 * mutation, and the fittest of parents and children survive at the same population size.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Modulus.Evo2
{
    public class Gene
    {
        public string Tag { get; set; }
        public double Value { get; set; }
        public double Min { get; set; }
        public double Max { get; set; }
    }

    public class Chromosome
    {
        public string Tag { get; set; }
        public List<Gene> Genes { get; } = new List<Gene>();
    }

    public class Genome
    {
        public List<Chromosome> Chromosomes { get; } = new List<Chromosome>();
        /// <summary>Set by Evaluate; lower is fitter.</summary>
        public double Error { get; set; } = double.MaxValue;
        internal bool Evaluated;

        internal Genome Clone()
        {
            var copy = new Genome();
            foreach (var c in Chromosomes)
            {
                var chromosome = new Chromosome { Tag = c.Tag };
                chromosome.Genes.AddRange(c.Genes.Select(g => new Gene { Tag = g.Tag, Value = g.Value, Min = g.Min, Max = g.Max }));
                copy.Chromosomes.Add(chromosome);
            }
            return copy;
        }
    }

    public abstract class GeneticAlgorithm
    {
        const int TournamentSize = 3;
        static readonly Random _random = new Random();

        public List<Genome> Genomes { get; } = new List<Genome>();
        /// <summary>Set to end Evolve before its next evaluation.</summary>
        public bool Stop { get; set; }

        public abstract void CreateGenomes();
        public abstract void Run();
        public abstract void Evaluate(Genome genome);

        public void Add(Genome genome) => Genomes.Add(genome);

        public List<Genome> FittestGenomes(int count) => Genomes.OrderBy(g => g.Error).Take(count).ToList();

        /// <summary>One generation: scores genomes not yet scored, breeds as many children and keeps the fittest.</summary>
        public void Evolve()
        {
            if (Genomes.Count == 0 || !Score(Genomes)) return;
            var children = Genomes.Select(_ => Mutate(Cross(Pick(), Pick()))).ToList();
            if (!Score(children)) return;
            var survivors = Genomes.Concat(children).OrderBy(g => g.Error).Take(Genomes.Count).ToList();
            Genomes.Clear();
            Genomes.AddRange(survivors);
        }

        bool Score(List<Genome> genomes)
        {
            foreach (var genome in genomes.Where(g => !g.Evaluated).ToList())
            {
                if (Stop) return false;
                Evaluate(genome);
                genome.Evaluated = true;
            }
            return true;
        }

        Genome Pick()
        {
            Genome best = null;
            for (int i = 0; i < TournamentSize; i++)
            {
                var g = Genomes[_random.Next(Genomes.Count)];
                if (best == null || g.Error < best.Error) best = g;
            }
            return best;
        }

        static Genome Cross(Genome a, Genome b)
        {
            var child = a.Clone();
            for (int c = 0; c < child.Chromosomes.Count && c < b.Chromosomes.Count; c++)
                for (int i = 0; i < child.Chromosomes[c].Genes.Count && i < b.Chromosomes[c].Genes.Count; i++)
                    if (_random.Next(2) == 1) child.Chromosomes[c].Genes[i].Value = b.Chromosomes[c].Genes[i].Value;
            return child;
        }

        /// <summary>Gives each gene a new random value with probability 1/(number of genes).</summary>
        static Genome Mutate(Genome genome)
        {
            var genes = genome.Chromosomes.SelectMany(c => c.Genes).ToList();
            foreach (var gene in genes)
                if (_random.NextDouble() * genes.Count < 1)
                    gene.Value = _random.Next((int)gene.Min, (int)gene.Max + 1);
            return genome;
        }
    }
}
