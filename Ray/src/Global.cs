/*
 * Shared JSON helper, the Unix epoch as a DateTime, and plain data classes for market status and
 * exchange messages.
 */
using System;
using Newtonsoft.Json;

namespace Ray
{
    static class Global
    {
        public static T JsonDeserialize<T>(string response)
        {
            return JsonConvert.DeserializeObject<T>(response);
        }

        /// <summary>
        /// Midnight on 1970-01-01 with unspecified DateTimeKind, the base that Unix timestamps are
        /// added to.
        /// </summary>
        public static DateTime UnixTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
    }

    public class MarketStatus
    {
        public Exchange Exchange;
        public string MarketType;
        public string Status;
        public int ExchangeTimeStamp;
    }

    public class ExchangeMessage
    {
        public Exchange Exchange;
        public string Message;
        public int ExchangeTimeStamp;
    }
}
