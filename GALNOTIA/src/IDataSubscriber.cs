/*
 * Declares a subscriber contract: a window handle, bar updates flagged by IsNewBar, price ticks
 * with volume, and timestamps.
 */
using System;

namespace GALNOTIA
{
    public interface IDataSubscriber
    {
        IntPtr GetHandle();
        void BarUpdate(string Symbol, DataManager.Periodicity BarType, int BarSize, DataManager.BarData Bar, bool IsNewBar);
        void PriceUpdate(string Symbol, DateTime TradeDate, double LastPrice, long Volume);
        void NewTimeStamp(DateTime TimeStamp);
    }
}
