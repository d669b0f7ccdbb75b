/*
 * Declares the callback signatures that ComOrder raises, and OrderUpdate, which holds one ComOrder
 * for the process. Instance builds it under a lock, and the constructor starts the socket, so
 * order and admin registrations begin on first access.
 */
using System.Net.NetworkInformation;
using System;
using Phoenix;

namespace Ray
{
    public delegate void ConnectionUpdateDelegate(short component, short status);
    public delegate void AlertUpdateDelegate(StBasicAlert Alert);
    public delegate void OrderUpdateDelegate(StOrderUpdate order);
    public delegate void TradeUpdateDelegate(StTradeUpdate trade);
    public delegate void AdminMsgRcvDelegate(string message);

    public class OrderUpdate
    {
        private static OrderUpdate _instance = null;
        public ComOrder Orders { get; set; }

        private OrderUpdate(string authToken,string loginId,Uri baseurl)
        {
            Orders = new ComOrder(authToken,loginId,baseurl);
            // An exception from the first connect attempt is swallowed, so Instance still returns
            // an object; a reconnect comes only from a later close event.
            try
            {
                Orders.CreateSocketRequest();
            }
            catch (Exception)
            {

            }
        }

        public static OrderUpdate Instance(string authToken, string loginId, Uri baseurl)
        {
            lock (_lock)
            {
                // Later calls get the first instance and ignore their own arguments.
                if (_instance == null)
                    _instance = new OrderUpdate(authToken,loginId,baseurl);
                return _instance;
            }
        }

        /// <summary>
        /// As a static field initializer it is set before Instance first locks on it.
        /// </summary>
        private static object _lock = new object();
    }
}
