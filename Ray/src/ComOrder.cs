/*
 * Keeps a Phoenix real-time channel open for one user and reconnects it after every close.
 * CreateSocketRequest builds a new socket with websocket-sharp, and ConnectChannel hooks the open,
 * close, error and message handlers. It then connects with the token and login id, and
 * CreateChannel joins topic "h". After the join succeeds, the code pushes the notification and
 * admin-message registrations. SocketConnected is shared by the open and close handlers so that
 * status events fire only when the state changes, and each close leads back to
 * CreateSocketRequest.
 */
using System.Net.NetworkInformation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Phoenix;

namespace Ray
{
    public partial class ComOrder
    {
        /// <summary>
        /// Replaced with a new Socket on every reconnect, so handlers and channel belong to the
        /// latest instance.
        /// </summary>
        private Socket PhoenixSocket;
        private Channel _phoenixChannel;
        private string _authToken;
        private string _loginId;
        private string _baseurl;
        private bool _ishttp;
        private string wsString;

        public event ConnectionUpdateDelegate ConnectionUpdateEvent;
        private void OnConnectionUpdateEvent(short component, short status)
        {
            ConnectionUpdateEvent?.Invoke(component, status);
        }
        public event AlertUpdateDelegate AlertUpdateEvent;
        private void OnAlertUpdateEvent(StBasicAlert Alert)
        {
            AlertUpdateEvent?.Invoke(Alert);
        }
        public event OrderUpdateDelegate OrderUpdateEvent;
        private void OnOrderUpdateEvent(StOrderUpdate order)
        {
            OrderUpdateEvent?.Invoke(order);
        }
        public event TradeUpdateDelegate TradeUpdateEvent;
        private void OnTradeUpdateEvent(StTradeUpdate trade)
        {
            TradeUpdateEvent?.Invoke(trade);
        }
        public event AdminMsgRcvDelegate AdmMsgRcvEvent;
        private void OnAdmMsgRcvEvent(string admmsg)
        {
            AdmMsgRcvEvent?.Invoke(admmsg);
        }

        /// <summary>
        /// Last known connection state, used to report each open or close only once.
        /// </summary>
        private bool SocketConnected;

        public ComOrder(string authToken, string loginId, Uri baseurl)
        {
            _authToken = authToken;
            _loginId = loginId;
            _baseurl = baseurl.Authority;
            wsString = "wss://{0}/socket";

            // Only the exact scheme "http" selects ws; https and any other scheme keep wss.
            if (baseurl.Scheme == "http")
            {
                wsString = "ws://{0}/socket";
            }
            
        }

        public void CreateSocketRequest()
        {
            WebsocketSharpFactory websocket = new WebsocketSharpFactory();
            // A rejected or lost channel tries to rejoin every 1000 ms.
            PhoenixSocket = new Socket(websocket, new Socket.Options() { channelRejoinInterval = TimeSpan.FromMilliseconds(1000) });
            // Connect Checkchannel
            ConnectChannel();
        }

        public void ConnectChannel()
        {
            // These handlers go on the socket just built; each reconnect attaches them to its own
            // new socket.
            PhoenixSocket.OnOpen += SocketOpenConnection;
            PhoenixSocket.OnError += SocketErrorConnection;
            PhoenixSocket.OnClose += SocketCloseConnection;
            PhoenixSocket.OnMessage += onMessageCallback;

            string baseUrl = _baseurl;

            Dictionary<string, string> connectParams = new Dictionary<string, string>()
                        {
                            { "token", _authToken },
                            {"login_id",_loginId }
                        };

            PhoenixSocket.Connect(string.Format(wsString,baseUrl), connectParams);

            CreateChannel();
        }

        public void CreateChannel()
        {
            _phoenixChannel = PhoenixSocket.MakeChannel("h");

            // Payload for the "s:n" registration, identifying the client by its login id.
            Dictionary<string, object> data = new Dictionary<string, object>()
                        {
                            { "client_id", _loginId }
                        };

            // admin message register this device
            Dictionary<string, object> admindata = new Dictionary<string, object>()
                        {
                            {"target",_loginId },
                            { "platform", "web" }
                        };

            // Same shape as admindata but targets "all" instead of the login id; both are pushed
            // on join.
            Dictionary<string, object> admindataall = new Dictionary<string, object>()
                        {
                            {"target","all" },
                            { "platform", "web" }
                        };
            /////// On Connect /////////
            _phoenixChannel.On("n:order", m =>
            {
                Console.WriteLine("order");
            });
            _phoenixChannel.On("n:am", m =>
            {

                Console.WriteLine("admin message");
            });

            // The three registrations are pushed only after the server replies ok to the join; an
            // error reply is only logged.
            _phoenixChannel.Join().Receive(Reply.Status.ok, r =>
            {

                _phoenixChannel?.Push("s:n", data);
                _phoenixChannel?.Push("s:am", admindata);
                _phoenixChannel?.Push("s:am", admindataall);
            }).Receive(Reply.Status.error, r=> {
                Console.WriteLine("error");
            });
        }

        private void SocketOpenConnection()
        {

            // Reports only a change from disconnected, so repeated open callbacks stay silent.
            if (!SocketConnected)
            {
                OnConnectionUpdateEvent(2, 2);
            }
            SocketConnected = true;
        }
        private void SocketCloseConnection(ushort code, string message)
        {
            // Only a close that follows an open is reported.
            if (SocketConnected)
            {
                OnConnectionUpdateEvent(1, 2);
            }
            SocketConnected = false;
            // After a 500 ms pause the whole socket and channel are rebuilt; this runs on the
            // close callback and repeats on every close, without limit.
            Thread.Sleep(500);
            CreateSocketRequest();
        }
        private void SocketErrorConnection(string message)
        {
            // Unlike open and close, every error is reported whatever SocketConnected says.
            OnConnectionUpdateEvent(2, 4);
        }

        ////////// message ////////////
        private void AdminMsg(string admMsg)
        {

            // Hands an admin message string to AdmMsgRcvEvent subscribers, if any.
            OnAdmMsgRcvEvent(admMsg);
        }

    }
}
