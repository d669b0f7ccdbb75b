/*
 * Keeps one shared market-data feed for the process. Instance builds the Broadcaster once under a
 * lock, and its constructor creates a MarketTicker for the feed URL and connects it at once.
 * GetWebSocketSource instead builds and connects a separate ticker on every call, apart from the
 * shared one.
 */
using Newtonsoft.Json;

namespace Ray
{
    public class Broadcaster
    {
        private static readonly object _lock = new object();
        /// <summary>
        /// Set only inside Instance while _lock is held.
        /// </summary>
        public static Broadcaster _instance = null;

        public MarketTicker MarketDataSource { get; set; }

        private Broadcaster(string authToken, string loginId, string feedurl)
        {
            MarketDataSource = new MarketTicker(feedurl, true, 5, 5000, false);
            MarketDataSource.Connect();
        }

        // Create a new socket source with this api call
        public MarketTicker GetWebSocketSource(string authToken,string loginId,string feedurl)
        {
            // Gets the same settings as the shared ticker, but each call opens a new, independent
            // connection.
            MarketTicker newsource = new MarketTicker(feedurl, true, 5, 5000, false);
            newsource.Connect();
            return newsource;
        }

        public static Broadcaster Instance(string authToken, string loginId, string feedurl)
        {
            lock (_lock)
            {
                // Once built, later calls return the first instance and ignore their own
                // arguments.
                if (_instance == null)
                    _instance = new Broadcaster(authToken,loginId,feedurl);
                return _instance;
            }
        }
    }
}
