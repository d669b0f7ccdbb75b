/*
 * What the user picked for a new chart: symbol and exchange, bar periodicity and size, the days (or
 * months for daily bars) to load and the bar count a reused chart must hold at least.
 */
namespace GALNOTIA
{
    public class ChartSelection
    {
        public string Symbol;
        public string Exchange;
        public DataManager.Periodicity Periodicity = DataManager.Periodicity.Minutely;
        public int Interval = 1;
        public int Days;
        public int Bars;
    }
}
