/*
 * Makes the client's own order ids: time of day to the millisecond and a running number, 12 characters.
 */
using System;
using System.Threading;

namespace GALNOTIA
{
    internal static class ctlPortfolio
    {
        private static int _sequence;

        public static string CreateOrderId()
        {
            return DateTime.Now.ToString("HHmmssfff") + (Interlocked.Increment(ref _sequence) % 1000).ToString("D3");
        }
    }
}
