/*
 * MarketTicker: one websocket to the market feed. Subscriptions go out as JSON text frames
 * {"a":"subscribe"|"unsubscribe","v":[[exchange,token],...],"m":mode} and are remembered, so a
 * reconnect sends them again. Each binary frame is one Mode byte followed by the Pack=1 bytes of a
 * FullMarketTick (marketdata) or a SnapQuote (snapquote), raised as PriceUpdateEvent or
 * SnapQuoteDataUpdateEvent. With reconnect set, a closed connection is opened again after
 * reconnectInterval ms, at most reconnectTries times in a row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Newtonsoft.Json;
using WebSocketSharp;

namespace Ray
{
    public delegate void FeedConnectionUpdateDelegate(bool isConnected, string message);
    public delegate void ContractStartEndDelegate(string exchange, string action);
    public delegate void ContractScripDelegate(string data);

    public class MarketTicker
    {
        private readonly string _url;
        private readonly bool _reconnect;
        private readonly int _reconnectTries;
        private readonly int _reconnectInterval;
        private readonly bool _debug;
        private int _retries;
        private WebSocket _ws;
        /// <summary>Tokens to send again after a reconnect, by mode.</summary>
        private readonly Dictionary<Mode, HashSet<Tuple<int, int>>> _subscriptions = new Dictionary<Mode, HashSet<Tuple<int, int>>>
        {
            { Mode.marketdata, new HashSet<Tuple<int, int>>() },
            { Mode.snapquote, new HashSet<Tuple<int, int>>() },
        };

        public event PriceUpdateDelegate PriceUpdateEvent;
        public event FeedConnectionUpdateDelegate ConnectionUpdateEvent;
        public event SnapQouteDataDelegate SnapQuoteDataUpdateEvent;
        public event ContractStartEndDelegate ContractStartEndEvent;
        public event ContractScripDelegate ContractNewScripEvent;
        public event ContractScripDelegate ContractRemoveScripEvent;

        public MarketTicker(string feedurl, bool reconnect, int reconnectTries, int reconnectInterval, bool debug)
        {
            _url = feedurl.Contains("://") ? feedurl : "wss://" + feedurl;
            _reconnect = reconnect;
            _reconnectTries = reconnectTries;
            _reconnectInterval = reconnectInterval;
            _debug = debug;
        }

        public void Connect()
        {
            var ws = new WebSocket(_url);
            if (_debug) ws.Log.Level = LogLevel.Trace;
            else ws.Log.Output = (data, file) => { };
            ws.OnOpen += (s, e) =>
            {
                _retries = 0;
                ConnectionUpdateEvent?.Invoke(true, "Socket Connected");
                lock (_subscriptions)
                    foreach (var mode in _subscriptions.Keys)
                        Send(ws, "subscribe", mode, _subscriptions[mode]);
            };
            ws.OnMessage += (s, e) => { if (e.IsBinary) Decode(e.RawData); };
            ws.OnClose += (s, e) =>
            {
                ConnectionUpdateEvent?.Invoke(false, "Socket Closed: " + e.Reason);
                if (_reconnect && _retries++ < _reconnectTries)
                {
                    Thread.Sleep(_reconnectInterval);
                    Connect();
                }
            };
            _ws = ws;
            ws.ConnectAsync();
        }

        public void SubscribeMktPriceFeed(List<Tuple<int, int>> tokens, bool resubscribeOnReconnect = true) => Change("subscribe", Mode.marketdata, tokens, resubscribeOnReconnect);
        public void SubscribeSnapQuoteFeed(List<Tuple<int, int>> tokens) => Change("subscribe", Mode.snapquote, tokens, true);
        public void UnSubMktPriceFeed(List<Tuple<int, int>> tokens) => Change("unsubscribe", Mode.marketdata, tokens, true);
        public void UnSubSnapQuoteFeed(List<Tuple<int, int>> tokens) => Change("unsubscribe", Mode.snapquote, tokens, true);

        private void Change(string action, Mode mode, List<Tuple<int, int>> tokens, bool remember)
        {
            lock (_subscriptions)
            {
                if (action == "unsubscribe") _subscriptions[mode].ExceptWith(tokens);
                else if (remember) _subscriptions[mode].UnionWith(tokens);
            }
            Send(_ws, action, mode, tokens);
        }

        /// <summary>Tokens asked for while the connection is down go out on the next open, if remembered.</summary>
        private static void Send(WebSocket ws, string action, Mode mode, IEnumerable<Tuple<int, int>> tokens)
        {
            if (ws == null || ws.ReadyState != WebSocketState.Open || !tokens.Any()) return;
            ws.Send(JsonConvert.SerializeObject(new { a = action, v = tokens.Select(t => new[] { t.Item1, t.Item2 }), m = mode.ToString() }));
        }

        private void Decode(byte[] data)
        {
            if (data.Length == 0) return;
            var mode = (Mode)data[0];
            var type = mode == Mode.marketdata ? typeof(FullMarketTick) : mode == Mode.snapquote ? typeof(SnapQuote) : null;
            if (type == null || data.Length - 1 < Marshal.SizeOf(type)) return;
            var handle = GCHandle.Alloc(data, GCHandleType.Pinned);
            try
            {
                var value = Marshal.PtrToStructure(handle.AddrOfPinnedObject() + 1, type);
                if (mode == Mode.marketdata) PriceUpdateEvent?.Invoke((FullMarketTick)value);
                else SnapQuoteDataUpdateEvent?.Invoke((SnapQuote)value);
            }
            finally
            {
                handle.Free();
            }
        }
    }
}
