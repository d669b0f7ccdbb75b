/*
 * Stand-in for the Phoenix channels C# client library, as far as ComOrder uses it: a Socket over
 * websocket-sharp that speaks the Phoenix channels protocol (serializer 1.0.0: JSON objects with
 * topic, event, payload and ref; "/websocket" and vsn=1.0.0 added to the URL), channels that join,
 * push and dispatch events to their On handlers, replies matched to their push by ref, a heartbeat
 * every 30 s, and every raw text frame handed to OnMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WebSocketSharp;

namespace Phoenix
{
    public class WebsocketSharpFactory
    {
        public WebSocket Build(string url) => new WebSocket(url) { Log = { Output = (data, file) => { } } };
    }

    public class Message
    {
        public string topic;
        public string @event;
        public JObject payload;
        public string @ref;
    }

    public class Reply
    {
        public enum Status { ok, error, timeout }
        public Status replyStatus;
        public JObject response;
    }

    public class Push
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);
        private readonly Channel _channel;
        private readonly string _event;
        private readonly JObject _payload;
        private readonly List<Tuple<Reply.Status, Action<Reply>>> _hooks = new List<Tuple<Reply.Status, Action<Reply>>>();
        private Reply _received;
        private Timer _timer;
        internal string Ref;

        internal Push(Channel channel, string @event, Dictionary<string, object> payload)
        {
            _channel = channel;
            _event = @event;
            _payload = JObject.FromObject(payload);
        }

        public Push Receive(Reply.Status status, Action<Reply> callback)
        {
            Reply received;
            lock (_hooks)
            {
                received = _received;
                if (received == null) _hooks.Add(Tuple.Create(status, callback));
            }
            if (received != null && received.replyStatus == status) callback(received);
            return this;
        }

        internal void Send()
        {
            lock (_hooks) _received = null;
            Ref = _channel.Socket.Register(this);
            _timer?.Dispose();
            _timer = new Timer(_ => { _channel.Socket.Unregister(Ref); Resolve(new Reply { replyStatus = Reply.Status.timeout }); }, null, Timeout, System.Threading.Timeout.InfiniteTimeSpan);
            _channel.Socket.Send(new Message { topic = _channel.topic, @event = _event, payload = _payload, @ref = Ref });
        }

        internal void Resolve(Reply reply)
        {
            List<Tuple<Reply.Status, Action<Reply>>> hooks;
            lock (_hooks)
            {
                if (_received != null) return;
                _received = reply;
                hooks = _hooks.ToList();
            }
            _timer?.Dispose();
            foreach (var h in hooks.Where(h => h.Item1 == reply.replyStatus)) h.Item2(reply);
        }
    }

    public class Channel
    {
        internal readonly Socket Socket;
        public readonly string topic;
        private readonly List<Tuple<string, Action<Message>>> _bindings = new List<Tuple<string, Action<Message>>>();
        private Push _joinPush;

        internal Channel(Socket socket, string topic)
        {
            Socket = socket;
            this.topic = topic;
        }

        public void On(string @event, Action<Message> callback)
        {
            lock (_bindings) _bindings.Add(Tuple.Create(@event, callback));
        }

        /// <summary>A refused or unanswered join is sent again after channelRejoinInterval while the socket is open.</summary>
        public Push Join()
        {
            _joinPush = new Push(this, "phx_join", new Dictionary<string, object>());
            _joinPush.Receive(Reply.Status.error, r => Rejoin()).Receive(Reply.Status.timeout, r => Rejoin());
            _joinPush.Send();
            return _joinPush;
        }

        private void Rejoin()
        {
            Timer timer = null;
            timer = new Timer(_ => { timer.Dispose(); if (Socket.IsConnected) _joinPush.Send(); }, null, Socket.options.channelRejoinInterval, System.Threading.Timeout.InfiniteTimeSpan);
        }

        public Push Push(string @event, Dictionary<string, object> payload)
        {
            var push = new Push(this, @event, payload);
            push.Send();
            return push;
        }

        internal void Trigger(Message message)
        {
            List<Tuple<string, Action<Message>>> bindings;
            lock (_bindings) bindings = _bindings.Where(b => b.Item1 == message.@event).ToList();
            foreach (var b in bindings) b.Item2(message);
        }
    }

    public class Socket
    {
        public class Options
        {
            public TimeSpan channelRejoinInterval = TimeSpan.FromSeconds(1);
        }

        public delegate void OnOpenDelegate();
        public delegate void OnErrorDelegate(string message);
        public delegate void OnCloseDelegate(ushort code, string message);
        public delegate void OnMessageDelegate(string message);
        public event OnOpenDelegate OnOpen;
        public event OnErrorDelegate OnError;
        public event OnCloseDelegate OnClose;
        public event OnMessageDelegate OnMessage;

        private static readonly TimeSpan HeartbeatInterval = TimeSpan.FromSeconds(30);
        private readonly WebsocketSharpFactory _factory;
        internal readonly Options options;
        private readonly List<Channel> _channels = new List<Channel>();
        private readonly Dictionary<string, Push> _pushes = new Dictionary<string, Push>();
        private readonly List<string> _sendBuffer = new List<string>();
        private WebSocket _ws;
        private Timer _heartbeat;
        private string _pendingHeartbeat;
        private int _ref;

        public Socket(WebsocketSharpFactory factory, Options options)
        {
            _factory = factory;
            this.options = options;
        }

        internal bool IsConnected => _ws?.ReadyState == WebSocketState.Open;

        public void Connect(string url, Dictionary<string, string> parameters)
        {
            var query = parameters.Concat(new[] { new KeyValuePair<string, string>("vsn", "1.0.0") })
                .Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? ""));
            _ws = _factory.Build(url + "/websocket?" + string.Join("&", query));
            _ws.OnOpen += (s, e) =>
            {
                string[] buffered;
                lock (_sendBuffer) { buffered = _sendBuffer.ToArray(); _sendBuffer.Clear(); }
                foreach (var text in buffered) _ws.Send(text);
                _pendingHeartbeat = null;
                _heartbeat = new Timer(_ => Heartbeat(), null, HeartbeatInterval, HeartbeatInterval);
                OnOpen?.Invoke();
            };
            _ws.OnError += (s, e) => OnError?.Invoke(e.Message);
            _ws.OnClose += (s, e) =>
            {
                _heartbeat?.Dispose();
                OnClose?.Invoke(e.Code, e.Reason);
            };
            _ws.OnMessage += (s, e) => { if (e.IsText) Receive(e.Data); };
            _ws.ConnectAsync();
        }

        public Channel MakeChannel(string topic)
        {
            var channel = new Channel(this, topic);
            lock (_channels) _channels.Add(channel);
            return channel;
        }

        /// <summary>An unanswered heartbeat closes the connection.</summary>
        private void Heartbeat()
        {
            if (_pendingHeartbeat != null)
            {
                _pendingHeartbeat = null;
                _ws.CloseAsync(CloseStatusCode.Normal, "heartbeat timeout");
                return;
            }
            _pendingHeartbeat = MakeRef();
            Send(new Message { topic = "phoenix", @event = "heartbeat", payload = new JObject(), @ref = _pendingHeartbeat });
        }

        private string MakeRef() => Interlocked.Increment(ref _ref).ToString();

        internal string Register(Push push)
        {
            var r = MakeRef();
            lock (_pushes) _pushes[r] = push;
            return r;
        }

        internal void Unregister(string r)
        {
            lock (_pushes) _pushes.Remove(r);
        }

        /// <summary>Messages sent before the connection opens are kept and sent on open.</summary>
        internal void Send(Message message)
        {
            var text = JsonConvert.SerializeObject(message);
            lock (_sendBuffer)
            {
                if (!IsConnected)
                {
                    _sendBuffer.Add(text);
                    return;
                }
            }
            _ws.Send(text);
        }

        private void Receive(string raw)
        {
            OnMessage?.Invoke(raw);
            var message = JsonConvert.DeserializeObject<Message>(raw);
            if (message.@ref != null && message.@ref == _pendingHeartbeat) _pendingHeartbeat = null;
            Push push = null;
            if (message.@event == "phx_reply" && message.@ref != null)
                lock (_pushes)
                    if (_pushes.TryGetValue(message.@ref, out push)) _pushes.Remove(message.@ref);
            push?.Resolve(new Reply
            {
                replyStatus = (Reply.Status)Enum.Parse(typeof(Reply.Status), (string)message.payload["status"]),
                response = message.payload["response"] as JObject
            });
            List<Channel> channels;
            lock (_channels) channels = _channels.Where(c => c.topic == message.topic).ToList();
            foreach (var c in channels) c.Trigger(message);
        }
    }
}
