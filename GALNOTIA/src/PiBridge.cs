/*
 * Runs a loopback TCP server that trades fixed-layout binary packets with one local client at a
 * time. It turns the client's requests into new, modified or cancelled orders or alerts, and
 * answers its queries with order, trade and position packets. One background thread accepts the
 * connection, rebuilds each packet from its 4-byte prefix and writes it into a shared circular
 * buffer. A second thread reads packets from that buffer and acts on the message type at byte
 * offset 4. Order updates from the data API arrive through the event subscribed in the constructor
 * and go out as confirmation or rejection packets on the same socket. All three paths share the
 * current client socket, and every packet begins with the bytes 0xFF and 0x00 followed by its
 * 16-bit length.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using GALNOTIA.DataFeed;
using GALNOTIA.User_Controls;

namespace GALNOTIA
{
    /// <summary>
    /// Singleton that owns the listener, the client socket, the packet buffer and both worker
    /// threads. Building it starts everything at once and subscribes to
    /// _oMain.DataApi.OrdUpdtEvent, so that DataApi must already be non-null when the first
    /// GetInstance call runs.
    /// </summary>
    class PiBridge
    {
        #region Parameters and Events
        /// <summary>
        /// Carries the connection state to subscribers: true is raised at the start of every packet
        /// read on a live connection, not only once per connection, and false once that
        /// connection's read loop ends.
        /// </summary>
        public event BoolEventHandler PiBridgeConnectionSts;
        /// <summary>
        /// Raises PiBridgeConnectionSts if anyone is subscribed; with no subscribers the call does
        /// nothing.
        /// </summary>
        protected virtual void OnPiBridgeConnectionSts(bool connectionsts)
        {
            // Copying the delegate to a local first means a subscriber that unsubscribes between
            // the null check and the call cannot turn the invocation into a null dereference.
            BoolEventHandler handler = PiBridgeConnectionSts;
            if (handler != null) handler(connectionsts);
        }
        #endregion
        #region Variables
        /// <summary>
        /// Sets how many recent order timestamps the rate limiter keeps (10). The same value also
        /// serves as the padding width for the exchange, order id and strategy name text fields,
        /// whose marshalled size is also 10.
        /// </summary>
        private const int NumberOfOrdersPerSecond = 10;
        /// <summary>
        /// Listening socket, bound to the loopback address only; created and started by the server
        /// thread.
        /// </summary>
        private TcpListener _listener;
        /// <summary>
        /// Current client connection, written only by the server thread. The order-update callback
        /// and the buffer reader thread both send on it, so each send first checks it for null and
        /// Connected. It is null between connections.
        /// </summary>
        private Socket _client;
        private frmMain _oMain;
        private ctlData _mCtlData;
        /// <summary>
        /// Static queue of raw 1024-byte packet arrays, written by the server thread and drained by
        /// BufferReaderThread; it is created in the constructor before either thread starts.
        /// </summary>
        private static Cirbuffer _buffer;
        private static PiBridge _instance;
        /// <summary>
        /// Returns the single instance. The main form and data control passed in are used only by
        /// the call that creates it; later callers get the first instance whatever they pass.
        /// </summary>
        public static PiBridge GetInstance(frmMain main, ctlData mctlData)
        {
            if (_instance == null)
                _instance = new PiBridge(main, mctlData);
            return _instance;
        }

        /// <summary>
        /// Counter field, initialised to 1; nothing in this class reads or changes it.
        /// </summary>
        private int strategyCounter = 1;

        //pibedg debug
        int pibdg_debug=0;
        /// <summary>
        /// Set to true after the first PiBLog call that completes without throwing, so that call is
        /// made at most once per successful attempt.
        /// </summary>
        bool pibrlog = false;
        #endregion
        /// <summary>
        /// Stores the form and data control, creates the buffer, then starts the listener thread
        /// and the buffer reader thread as background threads, which do not keep the process alive
        /// on exit. Last, it hooks order updates so the client receives confirmations and
        /// rejections.
        /// </summary>
        private PiBridge(frmMain main, ctlData mctlData)
        {
            _oMain = main;
            _mCtlData = mctlData;
            // Must exist before BufferReaderThread starts, because that thread reads from it at
            // once.
            _buffer = new Cirbuffer(1024);
            DataManager.LogFile("Starting a server thread to  listen to PiBridge requests.", "Bridge");
            Thread pibridgerThread = new Thread(PiBridgeServer) { IsBackground = true };
            pibridgerThread.Start();

            DataManager.LogFile("Starting a thread to read and place order from buffer.", "Bridge");
            Thread bufferReadThread = new Thread(BufferReaderThread) { IsBackground = true };
            bufferReadThread.Start();
            // Each raw order update is first turned into an Order by OrderBook.NewOrder and then
            // pushed to the client. This runs on whatever thread raises the event, not on either
            // of the bridge threads.
            _oMain.DataApi.OrdUpdtEvent += orderUpdate => CallBackObj_PiBridgeOrderNotification(OrderBook.NewOrder(orderUpdate));
        }

        /// <summary>
        /// Sends one order update to the client as a PiBrdgOrder packet. It skips interim statuses,
        /// converts quantities to lots and prices to the client's units, and picks a message type
        /// from the status. Statuses with no matching message type send nothing.
        /// </summary>
        private void CallBackObj_PiBridgeOrderNotification(Order orderObj)
        {
            // The lot-size divisions below are done on this new Order object rather than on the
            // one the event passed in.
            Order _orderObj = new Order(orderObj);
            // Interim states (invalid, sent, modify or cancel requested) never reach the client;
            // only final answers such as confirmations and rejections go through.
            if (_orderObj.OrdStatus == Order.Status.Invalid || _orderObj.OrdStatus == Order.Status.Sent || _orderObj.OrdStatus == Order.Status.ModifyRequested || _orderObj.OrdStatus == Order.Status.CancelRequested)
                return;
            // With no connected client there is nowhere to send, so the update is dropped rather
            // than queued.
            if (_client == null) return;
            // The contract for this exchange and symbol must exist: its lot size, multiplier and
            // divisor are dereferenced on the next lines.
            Contract _tContract = _mCtlData.ReturnContractGivenExcgAndTrdSymbol((_orderObj.Exchange), _orderObj.TrdSymbol);
            // Writes the fallback back into the shared contract object, so a zero or negative
            // multiplier becomes 1 for every later reader as well as for the price division below.
            _tContract.LMultiplier = _tContract.LMultiplier > 0 ? _tContract.LMultiplier : 1;
            // Quantities go to the client in lots. For example, 150 units with a lot size of 50
            // are sent as 3.
            _orderObj.InitQuantity = _orderObj.InitQuantity / _tContract.LLotSize;
            _orderObj.RemQuantity = _orderObj.RemQuantity / _tContract.LLotSize;
            _orderObj.DiscQuantity = _orderObj.DiscQuantity / _tContract.LLotSize;
            _orderObj.TradedQuantity = _orderObj.TradedQuantity / _tContract.LLotSize;
            string strategyName = "";
            string Orderid = "";
            // Recovers the strategy name and client order id from the id built for bridge orders
            // (strategy_request_orderid_generated). "ST1_7_A12_X9" gives strategy ST1 and order id
            // A12. A single part "A12" becomes the order id with no strategy. "A_B" gives strategy
            // A and an empty order id, since there is no third part.
            string[] orderids = (_orderObj.OrderId ?? "").Split('_');
            for (int i = 0; i < orderids.Length; i++)
            {
                if (i == 0 && orderids.Length > 1)
                {
                    strategyName = orderids[i];
                }
                else if ((i == 2 && orderids.Length > 1) || (i == 0 && orderids.Length == 1))
                {
                    Orderid = orderids[i];
                }
            }
            //converting data to required format and serialize to byte array.
            PiBrdgOrder orderJson = new PiBrdgOrder()
            {
                _Exchange = _orderObj.Exchange.PadRight(NumberOfOrdersPerSecond, '\0').ToCharArray(),
                _TrdSymbol = _orderObj.TrdSymbol.PadRight(64, '\0').ToCharArray(),
                _PiOrderId = _orderObj.OmsOrderId.PadRight(20, '\0').ToCharArray(),//Order id sent by broker
                _OrderID = Orderid.PadRight(NumberOfOrdersPerSecond, '\0').ToCharArray(),
                _StrategyName = strategyName.PadRight(NumberOfOrdersPerSecond, '\0').ToCharArray(),
                _OrderSide = ((short)_orderObj.OrdSide),
                _InitQuantity = _orderObj.InitQuantity,
                _DiscQuantity = _orderObj.DiscQuantity,
                _RemainingQuantity = _orderObj.RemQuantity,
                _LimitPrice = _orderObj.LimitPrice / (_tContract.LMultiplier * _tContract.Divisor),
                _TriggerPrice = _orderObj.TriggerPrice / (_tContract.LMultiplier * _tContract.Divisor),
                _OrderType = (_orderObj.OrdTypeStr).PadRight(12, '\0').ToCharArray(),
                _ProdTypeStr = _orderObj.ProdTypeStr.PadRight(12, '\0').ToCharArray(), //MIS:MIS OR NRML:NRML
                _ClientCode = _orderObj.AccountId.PadRight(12, '\0').ToCharArray(),
                _ExecTime = (int)_orderObj.ExecTime.Subtract(new DateTime(1970, 1, 1)).TotalSeconds,
                _header = new PiBrdgHeader()
            };

            // A 1024-byte zeroed scratch buffer; only the first lengthOfData bytes of it are ever
            // sent.
            byte[] PacketToSendinBytes = Enumerable.Repeat((byte)0, 1024).ToArray();
            #region Marshelling Structure to bytes and sending it to bridge.
            // With Pack = 1 and one byte per char (the default Ansi char set for structs), the
            // order struct marshals to 243 bytes: a 14-byte header, 114 bytes of text, then the
            // numeric fields. That size becomes the header length field.
            Int16 lengthOfData = (Int16)Marshal.SizeOf(orderJson);
            orderJson._header._errorCode = 0;
            orderJson._header._length = lengthOfData;
            // A Confirmed order is split by its status text: "open" gives 102 and "modified" gives
            // 202. CancelConfirmed gives 303, Rejected 103, ModifyRejected 203 and CancelRejected
            // 302. Any other status, including Confirmed with other text, returns before anything
            // is sent.
            if (_orderObj.OrdStatus == Order.Status.Confirmed && _orderObj.OrdStatusStr == "open")
            {
                orderJson._header._msgType = (short)MsgType.OrderConfirmation;
            }
            else if (_orderObj.OrdStatus == Order.Status.Confirmed && _orderObj.OrdStatusStr == "modified")
            {
                orderJson._header._msgType = (short)MsgType.ModifyConfimation;
            }
            else if (_orderObj.OrdStatus == Order.Status.CancelConfirmed)
            {
                orderJson._header._msgType = (short)MsgType.CancelConfirmation;
            }
            else if (_orderObj.OrdStatus == Order.Status.Rejected)
            {
                orderJson._header._msgType = (short)MsgType.OrderRejection;
            }
            else if (_orderObj.OrdStatus == Order.Status.ModifyRejected)
            {
                orderJson._header._msgType = (short)MsgType.ModifyRejection;
            }
            else if (_orderObj.OrdStatus == Order.Status.CancelRejected)
            {
                orderJson._header._msgType = (short)MsgType.CancelRejection;
            }
            else return;

            // Marshals the struct into unmanaged memory, copies those bytes into a managed array,
            // lays them over the front of the zeroed buffer and frees the unmanaged block.
            byte[] packetdata = new byte[lengthOfData];
            IntPtr structPtr = Marshal.AllocHGlobal(lengthOfData);
            Marshal.StructureToPtr(orderJson, structPtr, true);
            Marshal.Copy(structPtr, packetdata, 0, lengthOfData);
            Buffer.BlockCopy(packetdata, 0, PacketToSendinBytes, 0, lengthOfData);
            Marshal.FreeHGlobal(structPtr);
            #endregion
            // Overwrites the first two bytes, the header's checksum field, with the 0xFF 0x00
            // marker; the receive loop demands the same marker on every incoming packet.
            PacketToSendinBytes[0] = (byte)'\xff';
            PacketToSendinBytes[1] = (byte)'\0';
            // The client may have gone away since the check at the top, so connection state is
            // tested again just before sending.
            if (_client != null && _client.Connected)
            {
                // Sends exactly the struct size, not the whole 1024-byte buffer, so the length
                // field and the byte count on the wire match.
                _client.Send(PacketToSendinBytes, 0, lengthOfData, SocketFlags.DontRoute);
            }
        }
        /// <summary>
        /// Listener thread body. It reads the debug setting, starts the listener on loopback, then
        /// loops forever: it accepts one client and reads length-prefixed packets into the buffer
        /// until the connection fails, closes it and goes back to accepting.
        /// </summary>
        private void PiBridgeServer()
        {
            //Debug mode for admin
            try
            {              

                // SRV_DEBUG set to 1 turns on a hex dump of every received packet. An unset
                // variable converts to 0, and a non-numeric value throws and is caught as 0.
                var env_debug = Environment.GetEnvironmentVariable("SRV_DEBUG");
                pibdg_debug = Convert.ToInt32(env_debug);                
            
            }catch
            {
                pibdg_debug = 0;
            }//end debug mode

            IPAddress localAddress = IPAddress.Loopback;  //127.0.0.1
            _listener = new TcpListener(localAddress, Global.PiBridgePort);
            try
            {
                // If Start fails, for example because the port is already taken, the error is
                // logged and shown. The loop below still runs, and each accept attempt then fails
                // and is retried every 2 seconds.
                _listener.Start();
            }
            catch (Exception ex)
            {
                DataManager.LogFile("Cannot start pibridge server [" + ex.Message + "]", "Bridge");
                MessageBox.Show("Cannot start server, Either this is another instance of Pi, if not, try restarting application after sometime.");
            }
            

            bool pibridgelivedata = false;
            try
            {
                // bool.Parse throws on an unset variable (null) and on text other than true or
                // false, and both cases fall back to false.
                pibridgelivedata = bool.Parse(Environment.GetEnvironmentVariable("PiBridgeLiveData"));                
            }
            catch(Exception)
            {
                pibridgelivedata = false;
            }
            bool pibridgedata = (_oMain.AccessType == PiBridgeAccessType.FULLYAUTO  && pibridgelivedata);
            // Only one client is served at a time: the next AcceptSocket call happens only after
            // the current connection's loop ends and its socket is closed.
            while (true)//this loop is for pibridge running(waiting for connections)
            {
                // Cleared before accepting so the other threads, which test for null before
                // sending, see no client while the listener waits.
                _client = null;
                try
                {
                    // Blocks until a client connects.
                    _client = _listener.AcceptSocket(); //waiting infinitly for client to connect.
                    DataManager.LogFile("New Client connection accepted ip = " + _client.RemoteEndPoint, "Bridge");

              }
              catch (Exception)
              {
                    DataManager.LogFile("Cannot Start the server. Trying to restart.", "Bridge");
                    // The 2-second pause keeps a failing accept from spinning the thread at full
                    // speed.
                    Thread.Sleep(2000);
                    continue;
              }

                // One pass of this loop reads exactly one packet; any read failure, bad marker or
                // bad length leaves the loop and drops the connection.
                while (_client.Connected)
                {
                    #region variables
                    // A fresh array for each packet, so the array handed to the buffer is never
                    // overwritten by the next receive. Its zeroed tail also means unread bytes
                    // read as 0.
                    byte[] data = new byte[1024];
                    OnPiBridgeConnectionSts(true);
                    int bytesToProcess = 0;
                    Int16 packetLength;
                    #endregion

                    #region Receiving and processing data
                    try
                    {
                        bool receivein4 = false;
                        // TCP may deliver the 4-byte prefix (marker plus length) in pieces, so
                        // Receive is repeated until all four bytes are in, each call asking only
                        // for the bytes still missing.
                        while (bytesToProcess < 4)
                        {
                            int receivedBytes = _client.Receive(data, bytesToProcess, 4 - bytesToProcess, SocketFlags.None);

                            bytesToProcess += receivedBytes;
                            if (receivedBytes < 0)
                            {
                                DataManager.LogFile("Listener 1: Connection was forcibly closed from client side, need to relogin.", "Bridge");
                                _client.Close();
                                receivein4 = true;
                                break;
                            }
                            // Receive returning 0 means the peer closed its side, so the socket is
                            // closed and the read ends.
                            if (receivedBytes == 0)
                            {
                                DataManager.LogFile("Listener 2: Abrupt behaviour of connection, received packet is zero bytes.", "Bridge");
                                _client.Close();
                                receivein4 = true;
                                break;
                            }
                        }
                        // The inner break only leaves the receive loop; this second break leaves
                        // the packet loop so the connection is torn down.
                        if (receivein4) break;
                    }
                    catch (Exception ex)
                    {
                        DataManager.LogFile("Exception 1: Connection was forcibly closed from client side, need to relogin.", "Bridge");
                        DataManager.LogFile("Exception 2: " + ex.Message, "Bridge");
                        break;
                    }

                    // Packets that do not start with 0xFF 0x00 are treated as a failed handshake
                    // and the client is disconnected without any reply.
                    if (data[0] != '\xff' || data[1] != '\0')
                    {
                        DataManager.LogFile("Listener 3: Authentication Error from _Client : Disconnecting _Client", "Bridge");
                        break;
                    }

                    // The length covers the whole packet, prefix included, and is read in machine
                    // byte order, the same order the sending side's marshalling uses.
                    packetLength = (Int16)BitConverter.ToInt16(data, 2);
                    // The length must fit the 1024-byte array and at least cover the prefix. 243
                    // is accepted; 2 or 2000 drop the connection.
                    if (packetLength < 4 || packetLength > data.Length)
                    {
                        DataManager.LogFile("Listener 6: Invalid packet length " + packetLength + " from _Client : Disconnecting _Client", "Bridge");
                        break;
                    }
                    // The first 4 bytes are already in, so the body is read into the array right
                    // after them.
                    bytesToProcess = 4;//first 4 bytes header
                    try
                    {// Keep receiving until we've read all the data we expect                       
                        bool receivefull = false;
                        // Keeps reading until the array holds packetLength bytes; each call asks
                        // only for what is missing, so bytes of the next packet are never pulled
                        // in.
                        while (bytesToProcess < packetLength)
                        {
                            int receivedBytes = _client.Receive(data, bytesToProcess, packetLength - bytesToProcess, SocketFlags.None);//receive till bytestoprocess is equal or greater to field 2 of packet

                            bytesToProcess += receivedBytes;
                            if (receivedBytes < 0)
                            {
                                DataManager.LogFile("Listener 4: Connection was forcibly closed from server side, need to relogin.", "Bridge");
                                _client.Close();
                                receivefull = true;
                                break;
                            }
                            if (receivedBytes == 0)
                            {
                                DataManager.LogFile("Listener 5: Abrupt behaviour of connection, received packet is zero bytes.", "Bridge");
                                _client.Close();
                                receivefull = true;
                                break;
                            }
                        }
                        if (receivefull) break;
                    }
                    catch (Exception ex)
                    {
                        DataManager.LogFile("Exception 3: Connection was forcibly closed from client side, need to relogin.", "Bridge");
                        DataManager.LogFile("Exception 4: " + ex.Message, "Bridge");
                        break;
                    }
                    // The hex dump covers only the received length, not the whole 1024-byte array.
                    if (pibdg_debug == 1) DataManager.LogFile(BitConverter.ToString(data, 0, packetLength), "Bridge");                    
                    // The full 1024-byte array is queued; the reader takes the real length and
                    // type back out of its header.
                    _buffer.BufferWrite(data);
                    #endregion             
                }
                // Runs after every kind of read failure, telling subscribers the bridge is
                // disconnected before the socket is closed.
                OnPiBridgeConnectionSts(false);

                _client.Close(); //close previous sessions
            }
        }
        /// <summary>
        /// Sends a header-only reply with message type 999 when a request cannot be handled.
        /// Exceptions are swallowed because this already runs inside error paths of the reader
        /// thread.
        /// </summary>
        private void ErrorPacketResponse()
        {
            try
            {
                if (_client != null)
                {
                    DataManager.LogFile("Error::Not a valid packet format request,please verify and try again!", "Bridge");
                    byte[] PacketToSendinBytes = Enumerable.Repeat((byte)0, 1024).ToArray();
                    #region Marshelling Structure to bytes and sending it to bridge.
                    PiBrdgHeader errorPacket = new PiBrdgHeader();
                    // The header alone marshals to 14 bytes: three 16-bit fields and two 32-bit
                    // fields with no padding under Pack = 1.
                    Int16 lengthOfData = (Int16)Marshal.SizeOf(errorPacket);
                    errorPacket._errorCode = 0;
                    errorPacket._length = lengthOfData;
                    errorPacket._msgType = (short)MsgType.ErrorNotification;

                    byte[] packetdata = new byte[lengthOfData];
                    IntPtr structPtr = Marshal.AllocHGlobal(lengthOfData);
                    Marshal.StructureToPtr(errorPacket, structPtr, true);
                    Marshal.Copy(structPtr, packetdata, 0, lengthOfData);
                    Buffer.BlockCopy(packetdata, 0, PacketToSendinBytes, 0, lengthOfData);
                    Marshal.FreeHGlobal(structPtr);
                    #endregion
                    // Same 0xFF 0x00 marker as every other outbound packet.
                    PacketToSendinBytes[0] = (byte)'\xff';
                    PacketToSendinBytes[1] = (byte)'\0';
                    if (_client.Connected)
                        _client.Send(PacketToSendinBytes, 0, lengthOfData, SocketFlags.DontRoute);
                    else DataManager.LogFile("Unable to send Error Notification packet to client.", "Bridge");
                }
            } catch {}
        }
        /// <summary>
        /// Turns the front of a received packet into a PiBrdgOrder. It copies at most the declared
        /// length, the array size and the struct size into a zeroed buffer of struct size, so a
        /// short packet yields zero numbers and NUL characters in its missing fields.
        /// </summary>
        private static PiBrdgOrder ReadOrderPacket(byte[] packet, int length)
        {
            int size = Marshal.SizeOf(typeof(PiBrdgOrder));
            byte[] raw = new byte[size];
            // With length 100 and a 243-byte struct, 100 bytes are copied and the last 143 stay
            // zero. A negative length copies nothing, and a length over 243 is cut to 243.
            Buffer.BlockCopy(packet, 0, raw, 0, Math.Min(Math.Max(length, 0), Math.Min(packet.Length, size)));
            IntPtr structPtr = Marshal.AllocHGlobal(size);
            try
            {
                // The try/finally frees the unmanaged block even when PtrToStructure throws.
                Marshal.Copy(raw, 0, structPtr, size);
                return (PiBrdgOrder)Marshal.PtrToStructure(structPtr, typeof(PiBrdgOrder));
            }
            finally
            {
                Marshal.FreeHGlobal(structPtr);
            }
        }
        /// <summary>
        /// Reader thread body. It takes each queued packet, reads its type and handles new, modify,
        /// cancel, pending-order, trade and position requests. It also enforces a limit of about
        /// ten placed orders per rolling second in fully automatic mode.
        /// </summary>
        private void BufferReaderThread()
        {
            #region Variables
            // Ring of the last ten order times, all seeded with the thread's start time. So if
            // orders start arriving within a second of startup, the first ones are also delayed.
            DateTime[] lastOrderTime = new DateTime[NumberOfOrdersPerSecond];
            for (int i = 0; i < NumberOfOrdersPerSecond; i++)
            {
                lastOrderTime[i] = DateTime.UtcNow;
            }
            // Incremented for each decoded new order and put into its id, so two orders with the
            // same strategy and client id still get different ids.
            int requestId = 1;
            int orderCounter = 0;
            #endregion
            while (true)
            {
                #region msg processing 
                byte[] TrdRead = (byte[])_buffer.BufferRead();
                // Offsets match the header layout: the length at byte 2 and the message type at
                // byte 4, right after the two marker bytes.
                Int16 length = BitConverter.ToInt16(TrdRead, 2);
                MsgType msgtype = (MsgType)BitConverter.ToInt16(TrdRead, 4);
                // Every handled case ends with continue, so the error reply after the switch goes
                // only to types with no case, such as 401, a response code, or 0 from a 4-byte
                // packet whose type bytes stayed zero.
                switch (msgtype)
                {
                    #region NewOrder
                    case MsgType.NewOrderRequest:
                    {
                        // Declared outside the try so the catch can dump whatever fields were
                        // filled in.
                        Order Norder = null; //order format expected
                        try
                        {
                            PiBrdgOrder tmpPiOrder = ReadOrderPacket(TrdRead, length);
                            UTF8Encoding textConvertor = new UTF8Encoding();

                            // Each text field is turned back into a string and cut at the first
                            // NUL. The id is strategy_requestId_orderId_generated; strategy ST1,
                            // request 7 and order A12 give "ST1_7_A12_" plus a generated suffix,
                            // which the notification path later splits apart again.
                            Norder = new Order()
                            {
                                OrderId = ((textConvertor.GetString(textConvertor.GetBytes(tmpPiOrder._StrategyName))).Split('\0')[0] + "_" + (requestId++).ToString() + "_" + ((textConvertor.GetString(textConvertor.GetBytes(tmpPiOrder._OrderID))).Split('\0')[0] + "_" + ctlPortfolio.CreateOrderId())),
                                Exchange = (textConvertor.GetString(textConvertor.GetBytes(tmpPiOrder._Exchange))).Split('\0')[0],
                                TrdSymbol = (textConvertor.GetString(textConvertor.GetBytes(tmpPiOrder._TrdSymbol))).Split('\0')[0],
                                OrdSide = tmpPiOrder._OrderSide == 1 ? Order.Side.BUY : Order.Side.SELL,
                                InitQuantity = tmpPiOrder._InitQuantity,
                                RemQuantity = tmpPiOrder._RemainingQuantity,
                                LimitPrice = tmpPiOrder._LimitPrice,
                                TriggerPrice = tmpPiOrder._TriggerPrice,
                                ProdTypeStr = (textConvertor.GetString(textConvertor.GetBytes(tmpPiOrder._ProdTypeStr))).Split('\0')[0],
                                DiscQuantity = tmpPiOrder._DiscQuantity,
                                OrdTypeStr = (textConvertor.GetString(textConvertor.GetBytes(tmpPiOrder._OrderType))).Split('\0')[0],
                                AccountId = (textConvertor.GetString(textConvertor.GetBytes(tmpPiOrder._ClientCode))).Split('\0')[0],
                                Validity = (textConvertor.GetString(textConvertor.GetBytes(tmpPiOrder._Validity))).Split('\0')[0]
                            };
                            // Each failed check below only logs and clears this flag. Decoding,
                            // contract lookup and the final log line still run, but placing the
                            // order and raising an alert both require the flag to be true.
                            bool blnIsGoodFormat = true;
                            // Ids longer than 30 characters are cut to their first 30, which can
                            // shorten or drop the generated suffix while keeping the strategy and
                            // order id parts in front.
                            if (Norder.OrderId.Length > 30)  //31 characters lenght is problem
                            {
                                Norder.OrderId = Norder.OrderId.Remove((30), Norder.OrderId.Length - 30);
                            }
                            // Quantities arrive in lots, so zero or negative values are rejected
                            // before scaling.
                            if (Norder.InitQuantity <= 0 || Norder.RemQuantity <= 0) //minimum quantit
                            {
                                blnIsGoodFormat = false;
                                DataManager.LogFile("You have provided invalid/remaining quantity, Quantity should be at-least one lot.", "Bridge");
                            }
                            // Validity must be exactly DAY or IOC, after cutting at the first NUL;
                            // matching is case-sensitive.
                            if (Norder.Validity != "DAY" && Norder.Validity != "IOC")
                            {
                                blnIsGoodFormat = false;
                                DataManager.LogFile("You have provided invalid validity, Valid values are DAY or IOC", "Bridge");
                            }
                            if (Norder.ProdTypeStr != "NRML" && Norder.ProdTypeStr != "MIS" && Norder.ProdTypeStr != "CNC")
                            {
                                blnIsGoodFormat = false;
                                DataManager.LogFile("You have provided invalid product type, Valid values are NRML, MIS or CNC", "Bridge");
                            }
                            // Checks that a user is logged in, not the client code sent in the
                            // packet.
                            if (string.IsNullOrEmpty(UserProfile.LoginId))
                            {
                                blnIsGoodFormat = false;
                                DataManager.LogFile("Account Id not present in your Account list", "Bridge");
                            }
                            // Compared while both are still in lots; both are later multiplied by
                            // the same lot size, so the ordering holds after scaling.
                            if (Norder.RemQuantity < Norder.DiscQuantity)
                            {
                                blnIsGoodFormat = false;
                                DataManager.LogFile("Disclosed quantity cannot be greater than remaining quantity", "Bridge");
                            }


                            // Orders for exchanges outside the user's list are only logged, with
                            // no reply to the client.
                            if (UserProfile.Exchanges.Contains(Norder.Exchange))
                            {
                                Norder.Exchange = Norder.Exchange;
                                Contract oContract = _mCtlData.ReturnContractGivenExcgAndTrdSymbol(Norder.Exchange, Norder.TrdSymbol);
                                // Prices are scaled by the contract multiplier, or by 1 when it is
                                // missing or not positive. The same value is divided back out in
                                // the log lines and the alert.
                                var price = oContract != null && oContract.LMultiplier > 0 ? oContract.LMultiplier : 1;
                                // Fixed at 1, so dividing by lot times price in the logs and alert
                                // just undoes the multiplier.
                                var lot = 1;
                                if (oContract != null)
                                {
                                    Norder.Symbol = oContract.Token;
                                    // multiply the lotsize 
                                    Norder.InitQuantity = (Norder.InitQuantity * oContract.LLotSize);
                                    // Leg 2 and leg 3 quantities are not set from the packet, so
                                    // they are scaled from whatever the new Order object holds.
                                    Norder.InitQtyLeg2 = (Norder.InitQtyLeg2 * oContract.LLotSize);
                                    Norder.InitQtyLeg3 = (Norder.InitQtyLeg3 * oContract.LLotSize);
                                    Norder.DiscQuantity = (Norder.DiscQuantity * oContract.LLotSize);
                                    Norder.DiscQtyLeg2 = (Norder.DiscQtyLeg2 * oContract.LLotSize);
                                    Norder.DiscQtyLeg3 = (Norder.DiscQtyLeg3 * oContract.LLotSize);
                                    // Example: a limit of 250.5 with multiplier 1 stays 250.5,
                                    // while the quantity of 2 lots with lot size 50 becomes 100 on
                                    // the line above.
                                    Norder.LimitPrice = Norder.LimitPrice * price;
                                    Norder.TriggerPrice = Norder.TriggerPrice * price;

                                    // Short and long spellings map to one canonical string and
                                    // enum. MARKET also forces the limit price to 0, and any other
                                    // type marks the request invalid.
                                    switch (Norder.OrdTypeStr)
                                    {
                                        case "LIMIT":
                                        case "L":
                                            Norder.OrdTypeEnum = Order.OrderType.Limit;
                                            Norder.OrdTypeStr = "LIMIT";
                                            break;

                                        case "MARKET":
                                        case "MKT":
                                            Norder.OrdTypeEnum = Order.OrderType.Market;
                                            Norder.OrdTypeStr = "MARKET";
                                            Norder.LimitPrice = 0;
                                            break;

                                        case "SL":
                                            Norder.OrdTypeEnum = Order.OrderType.StopLimit;
                                            Norder.OrdTypeStr = "SL";
                                            break;

                                        case "SL-M":
                                            Norder.OrdTypeEnum = Order.OrderType.StopMarket;
                                            Norder.OrdTypeStr = "SL-M";
                                            break;

                                        default:
                                            DataManager.LogFile("You have provided invalid Ordertype, Valid Ordertypes are L,MKT,SL,SL-M.", "Bridge");
                                            blnIsGoodFormat = false;
                                            break;
                                    }

                                    // Real placement needs both the account's access type and the
                                    // saved bridge mode to be FULLYAUTO; either alone only logs.
                                    if (_oMain.AccessType == PiBridgeAccessType.FULLYAUTO && _oMain.AppSettings.PiBridgeSetting.Mode == PiBridgeAccessType.FULLYAUTO && blnIsGoodFormat)
                                    {
                                        // Places the order with quantity in units, the contract
                                        // token as the instrument and prices scaled by the
                                        // multiplier.
                                        Ray.RayApi.Instance(Global.data_server, Global.feed_server).PlaceOrder(Norder.Exchange, Norder.Validity, (Norder.OrdSide == Order.Side.BUY ? "BUY" : "SELL"), Norder.OrdTypeStr, Norder.InitQuantity, Norder.DiscQuantity, Convert.ToInt32(Norder.Symbol), Convert.ToDecimal(Norder.TriggerPrice), Norder.ProdTypeStr, Convert.ToDecimal(Norder.LimitPrice), "web");

                                        DataManager.LogFile("[" + DateTime.Now.ToString() + "] [PiBridge New Order] [" + Norder.Exchange + " ] [" + Norder.TrdSymbol + "] [" + Norder.AccountId + "] [" + Norder.ProdTypeStr + "] [" + Norder.OrdSide.ToString() + "] [" + Norder.InitQuantity.ToString() + "] [" + Norder.LimitPrice / (lot * price) + "] [" + Norder.TriggerPrice / (lot * price) + "] [" + Norder.DiscQuantity.ToString() + "] [" + Norder.OrderId + "]", "OrderLogFile");

                                        //calculation number of ordres per second
                                        int index = (orderCounter++ % NumberOfOrdersPerSecond);
                                        // Rate limit: the slot after the current one holds the
                                        // time of the tenth-last order. With orders every 100 ms
                                        // from t = 0, the tenth, at t = 900, finds t = 0 there and
                                        // sleeps 100 ms before the next packet is read.
                                        lastOrderTime[index] = DateTime.UtcNow;
                                        int lastOrderIndex = ((index + 1) == NumberOfOrdersPerSecond) ? 0 : (index + 1);
                                        TimeSpan TSince = lastOrderTime[index].Subtract(lastOrderTime[lastOrderIndex]);
                                        // The wait happens after placing, so it holds back the
                                        // next order, not this one; the stored time is taken
                                        // before the sleep.
                                        if (TSince.TotalMilliseconds < 1000)
                                        {
                                            int delaySec = 1000 - (int)TSince.TotalMilliseconds;
                                            DataManager.LogFile("Too many orders, sleeping for " + delaySec + " milliseconds.", "Bridge");
                                            Thread.Sleep(delaySec);
                                        }
                                    }

                                    // In the semi-automatic modes the order becomes an alert for
                                    // the user to act on instead of being sent to the exchange.
                                    if ((_oMain.AppSettings.PiBridgeSetting.Mode == PiBridgeAccessType.SEMIAUTO || _oMain.AppSettings.PiBridgeSetting.Mode == PiBridgeAccessType.TWOWAYSEMI) && blnIsGoodFormat)
                                    {
                                        try
                                        {
                                            // For MCX the alert quantity goes back to lots (2 lots
                                            // of 100 are placed as 200, shown as 2); for other
                                            // exchanges the unit count is kept.
                                            var tempqty = Norder.Exchange == "MCX" ? Norder.InitQuantity / oContract.LLotSize : Norder.InitQuantity;
                                            AlertDetails oAlert = new AlertDetails()
                                            {
                                                SourceComponent = "Bridge",
                                                AlertName = Norder.OrderId,
                                                Exchange = Global.ExchangeMap[Norder.Exchange],
                                                TradingSymbol = Norder.TrdSymbol,
                                                Price = Norder.LimitPrice / (lot * price),
                                                TriggerPrice = Norder.TriggerPrice / (lot * price),
                                                Quantity = tempqty,
                                                OrderType = Norder.OrdTypeStr,
                                                ProductType = Norder.ProdTypeStr,
                                                OrderSide = Norder.OrdSide == Order.Side.BUY ? "BUY" : "SELL",
                                                Validity = Norder.Validity
                                            };
                                            // Any failure while building or raising the alert,
                                            // such as an exchange missing from Global.ExchangeMap,
                                            // is swallowed by the empty catch below.
                                            _oMain.OnAlertGenerated(oAlert);
                                        }
                                        catch { }
                                    }

                                    // Logged for every order that reached a known contract, placed
                                    // or not; prices are divided back into the units the client
                                    // sent.
                                    DataManager.LogFile("[" + DateTime.Now.ToString("HH:mm:ss") + "],[" + DateTime.Now.ToString("dd MM yyyy") + "],Bridge new order(" + _oMain.AppSettings.PiBridgeSetting.Mode + "," + textConvertor.GetString(textConvertor.GetBytes(tmpPiOrder._StrategyName)).Split('\0')[0] + "," + Norder.Exchange + "," + Norder.AccountId + "," + Norder.ProdTypeStr + "," + Norder.OrdTypeStr + "," + Norder.Validity + "," + Norder.OrderId + "," + Norder.TrdSymbol + "," + Norder.OrdSide + "," + Norder.InitQuantity + "," + Norder.LimitPrice / (lot * price) + "," + Norder.TriggerPrice / (lot * price) + ")", "Bridge");
                                }
                                else { DataManager.LogFile("Cannot find contract object.", "Bridge"); }
                            }
                            else { DataManager.LogFile("Please enter a valid exchange", "Bridge"); }

                            // Runs once any new-order packet has decoded without throwing, valid
                            // or not; it is repeated on later orders until one call succeeds.
                            if (!pibrlog) 
                            {
                                modulusfe.platform.Service s = new modulusfe.platform.Service();
                                try { 
                                    s.PiBLog(Properties.Settings.Default.Username);
                                    pibrlog = true;   
                                }
                                catch (Exception) { }
                            }

                            // Skips the error reply that follows the catch block.
                            continue;
                        }
                        catch
                        {
                            // An exception anywhere in decoding or handling first sends the client
                            // an error packet and then dumps the order fields to the log.
                            try
                            {
                                ErrorPacketResponse();
                                DataManager.LogFile(DateTime.Now.ToString() + ": Error in request packet start:", "Bridge");
                                // If the failure came before Norder was built, this access throws
                                // and the inner catch ends the dump after its opening line.
                                DataManager.LogFile(Norder.OrderId, "Bridge");
                                DataManager.LogFile(Norder.Exchange, "Bridge");
                                DataManager.LogFile(Norder.TrdSymbol, "Bridge");
                                DataManager.LogFile(" " + Norder.OrdSide.ToString(), "Bridge");
                                DataManager.LogFile(" " + Norder.InitQuantity.ToString(), "Bridge");
                                DataManager.LogFile(" " + Norder.RemQuantity.ToString(), "Bridge");
                                DataManager.LogFile(" " + Norder.LimitPrice.ToString(), "Bridge");
                                DataManager.LogFile(" " + Norder.TriggerPrice.ToString(), "Bridge");
                                DataManager.LogFile(Norder.ProdTypeStr, "Bridge");
                                DataManager.LogFile(" " + Norder.DiscQuantity.ToString(), "Bridge");
                                DataManager.LogFile(Norder.OrdTypeStr, "Bridge");
                                DataManager.LogFile(Norder.AccountId, "Bridge");
                                DataManager.LogFile(Norder.Validity, "Bridge");
                                DataManager.LogFile(" Error in request packet end: ", "Bridge");
                            }
                            catch { }
                        }
                        continue;
                    }
                    #endregion
                    #region ModifyOrder
                    // Modify requests are refused in the generate-only, mock and both
                    // semi-automatic access types by closing the client connection; that drop
                    // makes the listener thread accept a new client.
                    case MsgType.ModifyOrderRequest:
                        if (_oMain.AccessType == PiBridgeAccessType.GENERATEONLY || _oMain.AccessType == PiBridgeAccessType.MOCK || _oMain.AccessType == PiBridgeAccessType.SEMIAUTO || _oMain.AccessType == PiBridgeAccessType.TWOWAYSEMI)
                        {
                            _client?.Close();
                            continue;
                        }
                        try
                        {
                            // The modify packet names the order by broker id (_PiOrderId); zero
                            // numeric fields and empty type text mean keep the current value.
                            PiBrdgOrder tmpPiOrder = ReadOrderPacket(TrdRead, length);
                            UTF8Encoding textConvertor = new UTF8Encoding();
                            Order Morder = new Order()
                            {
                                OmsOrderId = (textConvertor.GetString(textConvertor.GetBytes(tmpPiOrder._PiOrderId))).Split('\0')[0],
                                Exchange = (textConvertor.GetString(textConvertor.GetBytes(tmpPiOrder._Exchange))).Split('\0')[0],
                                TrdSymbol = (textConvertor.GetString(textConvertor.GetBytes(tmpPiOrder._TrdSymbol))).Split('\0')[0],
                                LimitPrice = tmpPiOrder._LimitPrice,
                                InitQuantity = tmpPiOrder._InitQuantity,
                                DiscQuantity = tmpPiOrder._DiscQuantity,
                                TriggerPrice = tmpPiOrder._TriggerPrice,
                                OrdTypeStr = (textConvertor.GetString(textConvertor.GetBytes(tmpPiOrder._OrderType))).Split('\0')[0],
                            };

                            // An unknown contract or a broker id with no pending order is logged
                            // and skipped with no reply to the client.
                            Contract oContract = _mCtlData.ReturnContractGivenExcgAndTrdSymbol(Morder.Exchange, Morder.TrdSymbol);
                            if (oContract == null)
                            {
                                DataManager.LogFile("contract not found in " + Morder.Exchange + " for " + Morder.TrdSymbol, "Bridge");
                                continue;
                            }

                            // Forces a positive multiplier on the shared contract so the price
                            // scaling below cannot multiply by zero.
                            oContract.LMultiplier = oContract.LMultiplier > 0 ? oContract.LMultiplier : 1;
                            int price = oContract.LMultiplier > 0 ? oContract.LMultiplier : 1;
                            // These values are only used to divide prices in the log lines below;
                            // "cde_fo" uses 10000 and every other exchange 100.
                            Int16 lot = 100;
                            if (Morder.Exchange == "cde_fo") { lot = 10000; }

                            // Only orders still in the pending list can be modified.
                            var _pendingorders = OrderBook.GetInstance(_oMain, _mCtlData).PendingOrders;
                            if (!_pendingorders.ContainsKey(Morder.OmsOrderId))
                            {
                                DataManager.LogFile("PiOrderId does not exist in pending order list", "Bridge");
                                continue;
                            }

                            // Changes are made on a new Order object built from the pending one
                            // and then sent to the API.
                            Order tOrder = new Order(_pendingorders[Morder.OmsOrderId]);

                            // A new order type is taken only when given and the exchange is not
                            // "mcx_fo".
                            if (!String.IsNullOrEmpty(Morder.OrdTypeStr) && Morder.Exchange != "mcx_fo")
                                tOrder.OrdTypeStr = Morder.OrdTypeStr.Trim();
                            // A given price is scaled by Divisor times multiplier (250.5 with
                            // divisor 100 and multiplier 1 becomes 25050). A zero keeps the
                            // pending order's stored price, multiplied by the same factors.
                            if (!Morder.TriggerPrice.Equals(0.0))
                                tOrder.TriggerPrice = Morder.TriggerPrice * oContract.Divisor * oContract.LMultiplier;
                            else
                                tOrder.TriggerPrice = tOrder.TriggerPrice * oContract.Divisor * oContract.LMultiplier;
                            if (!Morder.LimitPrice.Equals(0.0))
                                tOrder.LimitPrice = Morder.LimitPrice * oContract.Divisor * oContract.LMultiplier;
                            else
                                tOrder.LimitPrice = tOrder.LimitPrice * oContract.Divisor * oContract.LMultiplier;
                            // A nonzero quantity is taken as lots and scaled; zero keeps the
                            // pending order's quantity unchanged.
                            if (Morder.InitQuantity != 0)
                            {
                                tOrder.InitQuantity = Morder.InitQuantity * oContract.LLotSize;
                            }

                            // Disclosed quantity survives only on "nse_cm" and "bse_cm"; for every
                            // other exchange it is forced to 0.
                            if (Morder.DiscQuantity != 0)
                            {
                                tOrder.DiscQuantity = Morder.Exchange != "nse_cm" && Morder.Exchange != "bse_cm" ? 0 : Morder.DiscQuantity * oContract.LLotSize;
                            }
                            else
                            {
                                tOrder.DiscQuantity = Morder.Exchange != "nse_cm" && Morder.Exchange != "bse_cm" ? 0 : tOrder.DiscQuantity * oContract.LLotSize;
                            }

                            // Traded quantity is multiplied by the lot size before the order is
                            // sent on.
                            tOrder.TradedQuantity = tOrder.TradedQuantity * oContract.LLotSize;
                            // Validity is always forced to DAY whatever the original order had.
                            tOrder.Validity = "DAY";

                            // Same type normalisation as for new orders, but prices are also
                            // cleared: LIMIT drops the trigger, MARKET drops both prices, SL-M
                            // drops the limit. An unknown type is logged and skipped without an
                            // error reply.
                            switch (tOrder.OrdTypeStr.Trim())
                            {
                                case "LIMIT":
                                    tOrder.OrdTypeEnum = Order.OrderType.Limit;
                                    tOrder.OrdTypeStr = "LIMIT";
                                    tOrder.TriggerPrice = 0;
                                    break;
                                case "L":
                                    tOrder.OrdTypeEnum = Order.OrderType.Limit;
                                    tOrder.OrdTypeStr = "LIMIT";
                                    tOrder.TriggerPrice = 0;
                                    break;
                                case "MARKET":
                                    tOrder.OrdTypeEnum = Order.OrderType.Market;
                                    tOrder.OrdTypeStr = "MARKET";
                                    tOrder.LimitPrice = 0;
                                    tOrder.TriggerPrice = 0;
                                    break;
                                case "MKT":
                                    tOrder.OrdTypeEnum = Order.OrderType.Market;
                                    tOrder.OrdTypeStr = "MARKET";
                                    tOrder.LimitPrice = 0;
                                    tOrder.TriggerPrice = 0;
                                    break;
                                case "SL":
                                    tOrder.OrdTypeEnum = Order.OrderType.StopLimit;
                                    tOrder.OrdTypeStr = "SL";
                                    break;
                                case "SL-M":
                                    tOrder.OrdTypeEnum = Order.OrderType.StopMarket;
                                    tOrder.OrdTypeStr = "SL-M";
                                    tOrder.LimitPrice = 0;
                                    break;
                                default:
                                    DataManager.LogFile("Order Type entered is invalid", "Bridge");
                                    continue;
                            }
                            DataManager.LogFile("[" + DateTime.Now.ToString() + "] [PiBridge Modify Order] [" + tOrder.Exchange + " ] [" + tOrder.TrdSymbol + "] [" + tOrder.AccountId + "] [" + tOrder.ProdTypeStr + "] [" + tOrder.OrdSide.ToString() + "] [" + tOrder.InitQuantity.ToString() + "] [" + tOrder.LimitPrice / (lot * price) + "] [" + tOrder.TriggerPrice / (lot * price) + "] [" + tOrder.DiscQuantity.ToString() + "] [" + tOrder.OrderId + "]", "OrderLogFile");

                            DataManager.LogFile("[" + DateTime.Now.ToString("HH:mm:ss") + "],[" + DateTime.Now.ToString("dd MM yyyy") + "],Bridge modify order(" + _oMain.AppSettings.PiBridgeSetting.Mode + "," + textConvertor.GetString(textConvertor.GetBytes(tmpPiOrder._StrategyName)).Split('\0')[0] + "," + Morder.Exchange + "," + Morder.AccountId + "," + Morder.ProdTypeStr + "," + Morder.OrdTypeStr + "," + Morder.Validity + "," + Morder.OrderId + "," + Morder.TrdSymbol + "," + Morder.OrdSide + "," + Morder.InitQuantity + "," + Morder.LimitPrice / (lot * price) + "," + Morder.TriggerPrice / (lot * price), "Bridge");

                            // Sends the modification keyed by the broker order id, passing the
                            // stored status text in upper case; the token comes from the contract
                            // just looked up.
                            Ray.RayApi.Instance(Global.data_server, Global.feed_server).ModifyOrderAsync(tOrder.Exchange, tOrder.Validity, tOrder.OrdSide == Order.Side.BUY ? "BUY" : "SELL", tOrder.OrdTypeStr, tOrder.InitQuantity, tOrder.DiscQuantity, Convert.ToInt32(oContract.Token), Convert.ToDecimal(tOrder.TriggerPrice), tOrder.ProdTypeStr, Convert.ToDecimal(tOrder.LimitPrice), "1", tOrder.OmsOrderId, tOrder.OrdStatusStr.ToUpper());
                        }
                        catch
                        {
                            ErrorPacketResponse();
                        }
                        continue;
                    #endregion
                    #region CancelOrder
                    // Cancel requests are refused in the same four access types as modify, by
                    // closing the client connection.
                    case MsgType.CancelOrderRequest:
                        if (_oMain.AccessType == PiBridgeAccessType.GENERATEONLY || _oMain.AccessType == PiBridgeAccessType.MOCK || _oMain.AccessType == PiBridgeAccessType.SEMIAUTO || _oMain.AccessType == PiBridgeAccessType.TWOWAYSEMI)
                        {
                            _client?.Close();
                            continue;
                        }
                        try
                        {
                            PiBrdgOrder tmpPiOrder = ReadOrderPacket(TrdRead, length);
                            UTF8Encoding textConvertor = new UTF8Encoding();
                            Order Corder = new Order()
                            {
                                OmsOrderId = (textConvertor.GetString(textConvertor.GetBytes(tmpPiOrder._PiOrderId))).Split('\0')[0],
                            };

                            // Indexing the pending-order dictionary throws for an id not found, so
                            // an unknown or already finished order lands in the catch and the
                            // client gets an error reply.
                            Order Norder = OrderBook.GetInstance(_oMain, _mCtlData).PendingOrders[Corder.OmsOrderId];

                            DataManager.LogFile("[" + DateTime.Now.ToString() + "] [PiBridge Cancel Order] [" + Norder.Exchange + " ] [" + Norder.TrdSymbol + "] [" + Norder.AccountId + "] [" + Norder.OrdSide.ToString() + "] [" + Norder.OmsOrderId + "] [" + Norder.OrderId + "]", "OrderLogFile");

                            DataManager.LogFile("[" + DateTime.Now.ToString("HH:mm:ss") + "],[" + DateTime.Now.ToString("dd MM yyyy") + "],Bridge cancel order(" + _oMain.AppSettings.PiBridgeSetting.Mode + "," + textConvertor.GetString(textConvertor.GetBytes(tmpPiOrder._StrategyName)).Split('\0')[0] + "," + Norder.Exchange + "," + Norder.AccountId + "," + Norder.ProdTypeStr + "," + Norder.OrdTypeStr + "," + Norder.TrdSymbol + "," + Norder.OrdSide + "," + Norder.OmsOrderId + "," + Norder.OrderId, "Bridge");

                            Ray.RayApi.Instance(Global.data_server, Global.feed_server).CancelOrderAsync(Norder.OmsOrderId, Norder.OrdStatusStr.ToUpper());
                        }
                        catch
                        {
                            ErrorPacketResponse();
                        }
                        continue;
                    #endregion

                    #region PendingOrdersRequest
                    // Pending-order queries are refused in generate-only, mock and SEMIAUTO, but
                    // unlike modify and cancel they are answered in TWOWAYSEMI.
                    case MsgType.PendingOrdersRequest:
                        if (_oMain.AccessType == PiBridgeAccessType.GENERATEONLY || _oMain.AccessType == PiBridgeAccessType.MOCK || _oMain.AccessType == PiBridgeAccessType.SEMIAUTO)
                        {
                            _client?.Close();
                            continue;
                        }
                        try
                        {
                            // The reply is a 702 start header, one 703 packet per pending order,
                            // then a 704 end header, in that order.
                            if (_client != null)
                            {
                                byte[] ExcgResponse = Enumerable.Repeat((byte)0, 1024).ToArray();
                                PiBrdgHeader RespOrdLenPkt = new PiBrdgHeader();
                                Int16 lengthOfData = (Int16)Marshal.SizeOf(RespOrdLenPkt);
                                RespOrdLenPkt._errorCode = 0;
                                RespOrdLenPkt._length = lengthOfData;
                                RespOrdLenPkt._msgType = (short)MsgType.PendingOrdersStart;

                                byte[] packetdata = new byte[lengthOfData];
                                IntPtr structPtr = Marshal.AllocHGlobal(lengthOfData);
                                Marshal.StructureToPtr(RespOrdLenPkt, structPtr, true);
                                Marshal.Copy(structPtr, packetdata, 0, lengthOfData);
                                Buffer.BlockCopy(packetdata, 0, ExcgResponse, 0, lengthOfData);
                                Marshal.FreeHGlobal(structPtr);

                                ExcgResponse[0] = (byte)'\xff';
                                ExcgResponse[1] = (byte)'\0';
                                if (_client.Connected)
                                    _client.Send(ExcgResponse, 0, lengthOfData, SocketFlags.DontRoute);
                                else
                                {
                                    DataManager.LogFile("Unable to send Pending Orders Start to client.", "Bridge");
                                    continue;
                                }
                            }
                            // Iterated directly, so each order's contract must be found; a missing
                            // one throws in the loop, and the catch sends an error reply in place
                            // of the end header.
                            Dictionary<string, Order> PendingOrdList = OrderBook.GetInstance(_oMain, _mCtlData).PendingOrders;

                            foreach (string pendingorders in PendingOrdList.Keys)
                            {
                                Order pendingorder = PendingOrdList[pendingorders];
                                string strategyname = "";
                                string orderid = "";

                                // Same id split as in the notification path: part 0 is the
                                // strategy and part 2 the client order id.
                                string[] temporderid = (pendingorder.OrderId ?? "").Split('_');
                                for (int i = 0; i < temporderid.Length; i++)
                                {
                                    if (i == 0 && temporderid.Length > 1)
                                    {
                                        strategyname = temporderid[i];
                                    }
                                    else if ((i == 2 && temporderid.Length > 1) || (i == 0 && temporderid.Length == 1))
                                    {
                                        orderid = temporderid[i];
                                    }
                                }

                                //converting data to required format and serialize to byte array.
                                PiBrdgOrder tempPiOrder = new PiBrdgOrder()
                                {
                                    _Exchange = pendingorder.Exchange.PadRight(NumberOfOrdersPerSecond, '\0').ToCharArray(),
                                    _TrdSymbol = pendingorder.TrdSymbol.PadRight(64, '\0').ToCharArray(),
                                    _PiOrderId = pendingorder.OmsOrderId.PadRight(20, '\0').ToCharArray(), //Order Id sent by broker
                                    _OrderID = orderid.PadRight(NumberOfOrdersPerSecond, '\0').ToCharArray(),
                                    _StrategyName = strategyname.PadRight(NumberOfOrdersPerSecond, '\0').ToCharArray(),
                                    _OrderSide = ((short)pendingorder.OrdSide),
                                    _InitQuantity = pendingorder.InitQuantity,
                                    _DiscQuantity = pendingorder.DiscQuantity,
                                    _RemainingQuantity = pendingorder.RemQuantity,
                                    _LimitPrice = pendingorder.LimitPrice,
                                    _TriggerPrice = pendingorder.TriggerPrice,
                                    _OrderType = (pendingorder.OrdTypeStr).PadRight(12, '\0').ToCharArray(),
                                    _ProdTypeStr = pendingorder.ProdTypeStr.PadRight(12, '\0').ToCharArray(), //MIS:MIS OR NRML:NRML
                                    _ClientCode = pendingorder.AccountId.PadRight(12, '\0').ToCharArray(),
                                    _ExecTime = (int)pendingorder.ExecTime.Subtract(new DateTime(1970, 1, 1)).TotalSeconds,
                                    _header = new PiBrdgHeader()
                                };

                                Contract thisContract = _mCtlData.ReturnContractGivenExcgAndTrdSymbol(pendingorder.Exchange, pendingorder.TrdSymbol);

                                // Quantities are converted to lots here; prices are sent as
                                // stored, without the divisor and multiplier division used for
                                // notifications.
                                tempPiOrder._InitQuantity = pendingorder.InitQuantity / thisContract.LLotSize;
                                tempPiOrder._RemainingQuantity = pendingorder.RemQuantity / thisContract.LLotSize;
                                tempPiOrder._DiscQuantity = pendingorder.DiscQuantity / thisContract.LLotSize;

                                byte[] TrdResponse = Enumerable.Repeat((byte)0, 1024).ToArray();
                                #region Marshelling Structure to bytes and sending it to bridge.

                                // Each order packet is the same 243 bytes as a notification, with
                                // type 703.
                                Int16 tempLen = (Int16)Marshal.SizeOf(tempPiOrder);
                                tempPiOrder._header._errorCode = 0;
                                tempPiOrder._header._length = tempLen;
                                tempPiOrder._header._msgType = (short)MsgType.PendingOrderNotification;
                                byte[] packetdata = new byte[tempLen];
                                IntPtr structPtr = Marshal.AllocHGlobal(tempLen);
                                Marshal.StructureToPtr(tempPiOrder, structPtr, true);
                                Marshal.Copy(structPtr, packetdata, 0, tempLen);
                                Buffer.BlockCopy(packetdata, 0, TrdResponse, 0, tempLen);
                                Marshal.FreeHGlobal(structPtr);
                                #endregion
                                TrdResponse[0] = (byte)'\xff';
                                TrdResponse[1] = (byte)'\0';
                                if (_client != null && _client.Connected)
                                    _client.Send(TrdResponse, 0, tempLen, SocketFlags.DontRoute);
                            }

                            // The end marker is sent even when there were no pending orders, so
                            // the client always gets start then end.
                            if (_client != null)
                            {
                                byte[] ExcgResponsemsg = Enumerable.Repeat((byte)0, 1024).ToArray();
                                PiBrdgHeader RespOrdLenPktmsg = new PiBrdgHeader();
                                Int16 lengthOfDatamsg = (Int16)Marshal.SizeOf(RespOrdLenPktmsg);
                                RespOrdLenPktmsg._errorCode = 0;
                                RespOrdLenPktmsg._length = lengthOfDatamsg;
                                RespOrdLenPktmsg._msgType = (short)MsgType.PendingOrdersEnd;

                                byte[] packetdatamsg = new byte[lengthOfDatamsg];
                                IntPtr structPtrmsg = Marshal.AllocHGlobal(lengthOfDatamsg);
                                Marshal.StructureToPtr(RespOrdLenPktmsg, structPtrmsg, true);
                                Marshal.Copy(structPtrmsg, packetdatamsg, 0, lengthOfDatamsg);
                                Buffer.BlockCopy(packetdatamsg, 0, ExcgResponsemsg, 0, lengthOfDatamsg);
                                Marshal.FreeHGlobal(structPtrmsg);

                                ExcgResponsemsg[0] = (byte)'\xff';
                                ExcgResponsemsg[1] = (byte)'\0';
                                if (_client.Connected)
                                    _client.Send(ExcgResponsemsg, 0, lengthOfDatamsg, SocketFlags.DontRoute);
                                else
                                    DataManager.LogFile("Unable to send Pending Orders End to client.", "Bridge");
                            }
                        }
                        catch
                        {
                            ErrorPacketResponse();
                        }
                        continue;
                    #endregion
                    #region TradeConfirmationRequest
                    // Trade queries follow the same start, item, end pattern with codes 602, 603
                    // and 604, and the same access restrictions as pending orders.
                    case MsgType.TradeConfirmationRequest:
                        if (_oMain.AccessType == PiBridgeAccessType.GENERATEONLY || _oMain.AccessType == PiBridgeAccessType.MOCK || _oMain.AccessType == PiBridgeAccessType.SEMIAUTO)
                        {
                            _client?.Close();
                            continue;
                        }
                        try
                        {
                            if (_client != null)
                            {
                                byte[] CancelOrderResponse = Enumerable.Repeat((byte)0, 1024).ToArray();
                                PiBrdgHeader RespOrdLenPktmsg = new PiBrdgHeader();
                                Int16 lengthOfDatamsg = (Int16)Marshal.SizeOf(RespOrdLenPktmsg);
                                RespOrdLenPktmsg._errorCode = 0;
                                RespOrdLenPktmsg._length = lengthOfDatamsg;
                                RespOrdLenPktmsg._msgType = (short)MsgType.TradeConfirmationStart;
                                byte[] packetdatamsg = new byte[lengthOfDatamsg];
                                IntPtr structPtrmsg = Marshal.AllocHGlobal(lengthOfDatamsg);
                                Marshal.StructureToPtr(RespOrdLenPktmsg, structPtrmsg, true);
                                Marshal.Copy(structPtrmsg, packetdatamsg, 0, lengthOfDatamsg);
                                Buffer.BlockCopy(packetdatamsg, 0, CancelOrderResponse, 0, lengthOfDatamsg);
                                Marshal.FreeHGlobal(structPtrmsg);

                                CancelOrderResponse[0] = (byte)'\xff';
                                CancelOrderResponse[1] = (byte)'\0';
                                if (_client.Connected)
                                    _client.Send(CancelOrderResponse, 0, lengthOfDatamsg, SocketFlags.DontRoute);
                                else
                                {
                                    DataManager.LogFile("Unable to send Trade Confirmation Start to client.", "Bridge");
                                    continue;
                                }
                            }

                            // Reads the order book's complete-order map directly; rejected and
                            // cancelled entries are skipped below.
                            Dictionary<string, Order> CompleteOrdList = OrderBook.GetInstance(_oMain, _mCtlData)._completeOrders;

                            foreach (string completeorders in CompleteOrdList.Keys)
                            {
                                Order completeorder = CompleteOrdList[completeorders];
                                string strategyname = "";
                                string orderid = "";

                                string[] temporderid = (completeorder.OrderId ?? "").Split('_');
                                for (int i = 0; i < temporderid.Length; i++)
                                {
                                    if (i == 0 && temporderid.Length > 1)
                                    {
                                        strategyname = temporderid[i];
                                    }
                                    else if ((i == 2 && temporderid.Length > 1) || (i == 0 && temporderid.Length == 1))
                                    {
                                        orderid = temporderid[i];
                                    }
                                }

                                // The contract is looked up before the status filter, so even a
                                // skipped rejected or cancelled order needs a known contract or
                                // the loop throws.
                                Contract thisContract = _mCtlData.ReturnContractGivenExcgAndTrdSymbol(completeorder.Exchange, completeorder.TrdSymbol);

                                // Only orders that actually traded, not rejected or cancelled
                                // ones, become 603 packets.
                                if (completeorder.OrdStatus != Order.Status.Rejected && completeorder.OrdStatus != Order.Status.CancelConfirmed)
                                {
                                    //converting data to required format and serialize to byte array.
                                    PiBrdgOrder tempPiOrder = new PiBrdgOrder()
                                    {
                                        _Exchange = completeorder.Exchange.PadRight(NumberOfOrdersPerSecond, '\0').ToCharArray(),
                                        _TrdSymbol = completeorder.TrdSymbol.PadRight(64, '\0').ToCharArray(),
                                        _PiOrderId = completeorder.OmsOrderId.PadRight(20, '\0').ToCharArray(),
                                        _OrderID = orderid.PadRight(NumberOfOrdersPerSecond, '\0').ToCharArray(),
                                        _StrategyName = strategyname.PadRight(NumberOfOrdersPerSecond, '\0').ToCharArray(),
                                        _OrderSide = ((short)completeorder.OrdSide),
                                        _InitQuantity = completeorder.InitQuantity,
                                        _DiscQuantity = completeorder.DiscQuantity,
                                        _RemainingQuantity = completeorder.RemQuantity,
                                        _LimitPrice = completeorder.LimitPrice,
                                        _TriggerPrice = completeorder.TriggerPrice,
                                        _LastTradePrice = completeorder.LastTradePrice,
                                        _AvgTradePrice = completeorder.AvgTradePrice,
                                        _TradedQuantity = completeorder.TradedQuantity,
                                        _OrderType = (completeorder.OrdTypeStr).PadRight(12, '\0').ToCharArray(),
                                        _ProdTypeStr = completeorder.ProdTypeStr.PadRight(12, '\0').ToCharArray(), //MIS:MIS OR NRML:NRML
                                        _ClientCode = completeorder.AccountId.PadRight(12, '\0').ToCharArray(),
                                        _ExecTime = (int)completeorder.ExecTime.Subtract(new DateTime(1970, 1, 1)).TotalSeconds,
                                        _header = new PiBrdgHeader()
                                    };

                                    // Quantities, traded quantity included, go out in lots; the
                                    // last and average trade prices are sent as stored.
                                    tempPiOrder._InitQuantity = completeorder.InitQuantity / thisContract.LLotSize;
                                    tempPiOrder._RemainingQuantity = completeorder.RemQuantity / thisContract.LLotSize;
                                    tempPiOrder._DiscQuantity = completeorder.DiscQuantity / thisContract.LLotSize;
                                    tempPiOrder._TradedQuantity = completeorder.TradedQuantity / thisContract.LLotSize;

                                    byte[] TrdResponse = Enumerable.Repeat((byte)0, 1024).ToArray();
                                    #region Marshelling Structure to bytes and sending it to bridge.

                                    Int16 tempLen = (Int16)Marshal.SizeOf(tempPiOrder);
                                    tempPiOrder._header._errorCode = 0;
                                    tempPiOrder._header._length = tempLen;
                                    tempPiOrder._header._msgType = (short)MsgType.TradeNotification;
                                    byte[] packetdata = new byte[tempLen];
                                    IntPtr structPtr = Marshal.AllocHGlobal(tempLen);
                                    Marshal.StructureToPtr(tempPiOrder, structPtr, true);
                                    Marshal.Copy(structPtr, packetdata, 0, tempLen);
                                    Buffer.BlockCopy(packetdata, 0, TrdResponse, 0, tempLen);
                                    Marshal.FreeHGlobal(structPtr);
                                    #endregion
                                    TrdResponse[0] = (byte)'\xff';
                                    TrdResponse[1] = (byte)'\0';
                                    if (_client != null && _client.Connected)
                                        _client.Send(TrdResponse, 0, tempLen, SocketFlags.DontRoute);
                                }
                            }

                            if (_client != null)
                            {
                                byte[] ExcgResponsemsg = Enumerable.Repeat((byte)0, 1024).ToArray();
                                PiBrdgHeader RespOrdLenPktmsg = new PiBrdgHeader();
                                Int16 lengthOfDatamsg = (Int16)Marshal.SizeOf(RespOrdLenPktmsg);
                                RespOrdLenPktmsg._errorCode = 0;
                                RespOrdLenPktmsg._length = lengthOfDatamsg;
                                RespOrdLenPktmsg._msgType = (short)MsgType.TradeConfirmationEnd;
                                byte[] packetdatamsg = new byte[lengthOfDatamsg];
                                IntPtr structPtrmsg = Marshal.AllocHGlobal(lengthOfDatamsg);
                                Marshal.StructureToPtr(RespOrdLenPktmsg, structPtrmsg, true);
                                Marshal.Copy(structPtrmsg, packetdatamsg, 0, lengthOfDatamsg);
                                Buffer.BlockCopy(packetdatamsg, 0, ExcgResponsemsg, 0, lengthOfDatamsg);
                                Marshal.FreeHGlobal(structPtrmsg);

                                ExcgResponsemsg[0] = (byte)'\xff';
                                ExcgResponsemsg[1] = (byte)'\0';
                                if (_client.Connected)
                                    _client.Send(ExcgResponsemsg, 0, lengthOfDatamsg, SocketFlags.DontRoute);
                                else
                                    DataManager.LogFile("Unable to send Trade Confirmation End to client.", "Bridge");
                            }
                        }
                        catch
                        {
                            ErrorPacketResponse();
                        }
                        continue;
                    #endregion

                    #region FoPositionsRequest
                    // Position queries reply with 502, one 503 packet per entry in
                    // ctlHoldings.PositionsMap, then 504. Nothing at all is sent when there is no
                    // client.
                    case MsgType.FoPositionsRequest:
                        if (_oMain.AccessType == PiBridgeAccessType.GENERATEONLY || _oMain.AccessType == PiBridgeAccessType.MOCK || _oMain.AccessType == PiBridgeAccessType.SEMIAUTO)
                        {
                            _client?.Close();
                            continue;
                        }
                        try
                        {
                            if (_client != null)
                            {
                                byte[] FoPositionStartdata = Enumerable.Repeat((byte)0, 1024).ToArray();
                                PiBrdgHeader FoPositionStartLenPkt = new PiBrdgHeader();
                                Int16 lengthOfDataToSend = (Int16)Marshal.SizeOf(FoPositionStartLenPkt);
                                FoPositionStartLenPkt._errorCode = 0;
                                FoPositionStartLenPkt._length = lengthOfDataToSend;
                                FoPositionStartLenPkt._msgType = (short)MsgType.FoPositionStart;

                                byte[] packetdata = new byte[lengthOfDataToSend];
                                IntPtr structPtr = Marshal.AllocHGlobal(lengthOfDataToSend);
                                Marshal.StructureToPtr(FoPositionStartLenPkt, structPtr, true);
                                Marshal.Copy(structPtr, packetdata, 0, lengthOfDataToSend);
                                Buffer.BlockCopy(packetdata, 0, FoPositionStartdata, 0, lengthOfDataToSend);
                                Marshal.FreeHGlobal(structPtr);

                                FoPositionStartdata[0] = (byte)'\xff';
                                FoPositionStartdata[1] = (byte)'\0';
                                if (_client.Connected)
                                    _client.Send(FoPositionStartdata, 0, lengthOfDataToSend, SocketFlags.DontRoute);
                                else
                                {
                                    DataManager.LogFile("Unable to send FoPosition Start Notification to client.", "Bridge");
                                    continue;
                                }

                                // Holdings are read from the static PositionsMap; the instance
                                // gives the open-position list used for the fallback amounts
                                // below.
                                ctlHoldings _mPortfolio = ctlHoldings.GetInstance(_oMain, _mCtlData);
                                foreach (KeyValuePair<string, Position> entry in ctlHoldings.PositionsMap)
                                {
                                    // Filled buy and sell amounts are divided by 100, while the
                                    // carry-forward amount fields are first filled with the
                                    // average buy and sell prices.
                                    PiBridge.Nposition Norder = new PiBridge.Nposition()
                                    {
                                        _Exchange = entry.Value.Exchange.PadRight(NumberOfOrdersPerSecond, '\0').ToCharArray(),
                                        _StrAccId = entry.Value.ClientId.PadRight(NumberOfOrdersPerSecond, '\0').ToCharArray(),
                                        _StrProductType = entry.Value.Product.PadRight(NumberOfOrdersPerSecond, '\0').ToCharArray(),
                                        _StrTrdSymbol = entry.Value.TrdSymbol.PadRight(64, '\0').ToCharArray(),
                                        _FillBuyQty = entry.Value.TotBuyQty,
                                        _FillBuyAmount = entry.Value.BuyAmt / 100,
                                        _FillSellQty = entry.Value.TotSellQty,
                                        _FillSellAmount = entry.Value.SellAmt / 100,
                                        _CfBuyQty = entry.Value.CfBuyQty,
                                        _CfBuyAmount = entry.Value.AvgBuyPrice,  
                                        _CfSellQty = entry.Value.CfSellQty,
                                        _CfSellAmount = entry.Value.AvgSellPrice
                                    };

                                    byte[] TrdResponse;
                                    short tempLen;

                                    // Only NFO positions have their quantities converted to lots;
                                    // for other exchanges unit quantities are sent.
                                    if (entry.Value.Exchange.Equals("NFO"))
                                    {
                                        Contract nfoContract = _mCtlData.ReturnContractGivenExcgAndTrdSymbol(entry.Value.Exchange, entry.Value.TrdSymbol);
                                        Norder._FillBuyQty = entry.Value.TotBuyQty / nfoContract.LLotSize;
                                        Norder._FillSellQty = entry.Value.TotSellQty / nfoContract.LLotSize;
                                        Norder._CfBuyQty = entry.Value.CfBuyQty / nfoContract.LLotSize;
                                        Norder._CfSellQty = entry.Value.CfSellQty / nfoContract.LLotSize;
                                    }

                                    string trdSymbol = entry.Value.TrdSymbol;
                                    // When neither side has filled value, the open-position entry
                                    // for this symbol supplies the carry-forward amount (closing
                                    // price times lot quantity) and the average, with buy checked
                                    // before sell.
                                    if (Norder._FillBuyAmount == 0 && Norder._FillSellAmount == 0)
                                    {
                                        Norder._QBuyAvg = 0;
                                        Norder._QSellAvg = 0;

                                        if (_mPortfolio._openPositionsList[trdSymbol].TradeType.Contains("B"))
                                        {
                                            Norder._CfBuyAmount = _mPortfolio._openPositionsList[trdSymbol].ClosingPrice * Norder._CfBuyQty;
                                            Norder._QBuyAvg = _mPortfolio._openPositionsList[trdSymbol].AvgPrice;
                                        }
                                        else if (_mPortfolio._openPositionsList[trdSymbol].TradeType.Contains("S"))
                                        {
                                            Norder._CfSellAmount = _mPortfolio._openPositionsList[trdSymbol].ClosingPrice * Norder._CfSellQty;
                                            Norder._QSellAvg = _mPortfolio._openPositionsList[trdSymbol].AvgPrice;
                                        }
                                    }

                                    // Array.Resize makes each text array exactly its marshalled
                                    // length, cutting longer text and NUL-padding shorter.
                                    // _StrSymbol is never assigned, so resizing the null array
                                    // creates a zero-filled one and the struct can be marshalled.
                                    Array.Resize(ref Norder._Exchange, NumberOfOrdersPerSecond);
                                    Array.Resize(ref Norder._StrSymbol, NumberOfOrdersPerSecond);
                                    Array.Resize(ref Norder._StrAccId, NumberOfOrdersPerSecond);
                                    Array.Resize(ref Norder._StrProductType, NumberOfOrdersPerSecond);
                                    Array.Resize(ref Norder._StrTrdSymbol, 64);

                                    TrdResponse = Enumerable.Repeat((byte)0, 1024).ToArray();
                                    #region Marshelling Structure to bytes and sending it to bridge.

                                    // A position packet is 198 bytes: 14 header bytes, 104 bytes
                                    // of text and ten doubles.
                                    tempLen = (Int16)Marshal.SizeOf(Norder);
                                    Norder._header._errorCode = 0;
                                    Norder._header._length = tempLen;
                                    Norder._header._msgType = (short)MsgType.FoPositionNotification;
                                    byte[] positionPacketdata = new byte[tempLen];
                                    IntPtr positionStructPtr = Marshal.AllocHGlobal(tempLen);
                                    Marshal.StructureToPtr(Norder, positionStructPtr, true);
                                    Marshal.Copy(positionStructPtr, positionPacketdata, 0, tempLen);
                                    Buffer.BlockCopy(positionPacketdata, 0, TrdResponse, 0, tempLen);
                                    Marshal.FreeHGlobal(positionStructPtr);

                                    #endregion
                                    TrdResponse[0] = (byte)'\xff';
                                    TrdResponse[1] = (byte)'\0';
                                    if (_client.Connected)
                                        _client.Send(TrdResponse, 0, tempLen, SocketFlags.DontRoute);
                                    else
                                    {
                                        DataManager.LogFile("Cannot handle client get position request as client is disconnected.", "Bridge");
                                        // Breaks out of the position loop only; the end header
                                        // below still tests Connected and logs when it cannot be
                                        // sent.
                                        break;
                                    }
                                }

                                byte[] FoPositionEnd = Enumerable.Repeat((byte)0, 1024).ToArray();
                                PiBrdgHeader FoPositionEndPkt = new PiBrdgHeader();
                                Int16 FoLenEnd = (Int16)Marshal.SizeOf(FoPositionEndPkt);
                                FoPositionEndPkt._errorCode = 0;
                                FoPositionEndPkt._length = FoLenEnd;
                                FoPositionEndPkt._msgType =(short) MsgType.FoPositionEnd;
                                byte[] packetdataEnd = new byte[FoLenEnd];
                                IntPtr structPtrEnd = Marshal.AllocHGlobal(FoLenEnd);
                                Marshal.StructureToPtr(FoPositionEndPkt, structPtrEnd, true);
                                Marshal.Copy(structPtrEnd, packetdataEnd, 0, FoLenEnd);
                                Buffer.BlockCopy(packetdataEnd, 0, FoPositionEnd, 0, FoLenEnd);
                                Marshal.FreeHGlobal(structPtrEnd);

                                FoPositionEnd[0] = (byte)'\xff';
                                FoPositionEnd[1] = (byte)'\0';
                                if (_client.Connected)
                                    _client.Send(FoPositionEnd, 0, FoLenEnd, SocketFlags.DontRoute);
                                else
                                    DataManager.LogFile("Unable to send FoPosition End Notification to client.", "Bridge");
                            }
                        }
                        catch
                        {
                            ErrorPacketResponse();
                        }
                        continue;
                    #endregion

                    #region CashPositionRequest
                    // After the access check, cash position requests get nothing sent back and no
                    // error reply, because the case ends with continue.
                    case MsgType.CashPositionRequest:
                        if (_oMain.AccessType == PiBridgeAccessType.GENERATEONLY || _oMain.AccessType == PiBridgeAccessType.MOCK || _oMain.AccessType == PiBridgeAccessType.SEMIAUTO)
                        {
                            _client?.Close();
                            continue;
                        }
                        continue;
                    #endregion
                }
                // Reached only for message types that match no case above.
                ErrorPacketResponse();
                #endregion
            }
        }

        #region Structs
        /// <summary>
        /// Wire message codes; the hundreds digit groups a request with its replies (101 new order,
        /// 102 and 103 its answers), and 999 is the generic error reply.
        /// </summary>
        private enum MsgType
        {
            NewOrderRequest         = 101,
            OrderConfirmation       = 102,
            OrderRejection          = 103,
            ModifyOrderRequest      = 201,
            ModifyConfimation       = 202,
            ModifyRejection         = 203,
            CancelOrderRequest      = 301,
            CancelRejection         = 302,
            CancelConfirmation      = 303,
            EqHoldingRequest        = 401,
            EqHoldingStart          = 402,
            EqHoldingNotification   = 403,
            EqHoldingEnd            = 404,
            FoPositionsRequest      = 501,
            FoPositionStart         = 502,
            FoPositionNotification  = 503,
            FoPositionEnd           = 504,
            TradeConfirmationRequest= 601,
            TradeConfirmationStart  = 602,
            TradeNotification       = 603,
            TradeConfirmationEnd    = 604,
            PendingOrdersRequest    = 701,
            PendingOrdersStart      = 702,
            PendingOrderNotification= 703,
            PendingOrdersEnd        = 704,
            CashPositionRequest     = 801,
            CashPostionResponse     = 802,
            CashPositionEnd         = 803,
            MarketDataUpdate        = 901,
            ErrorNotification       = 999,
        }; 

        /// <summary>
        /// Common 14-byte prefix of every packet; Pack = 1 keeps the fields adjacent so byte
        /// offsets match the reader.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct PiBrdgHeader
        {
            /// <summary>
            /// Occupies bytes 0 and 1, which senders overwrite with the 0xFF 0x00 marker and the
            /// receiver checks.
            /// </summary>
            public Int16 _checksum;
            /// <summary>
            /// Total packet length in bytes, prefix included; the receiver accepts 4 to 1024.
            /// </summary>
            public Int16 _length;
            public Int16 _msgType;
            public int _errorCode;
            public int _time;
        }

        /// <summary>
        /// Order packet used both for incoming requests and outgoing notifications; text fields are
        /// fixed-size NUL-padded one-byte character arrays, and its marshalled size is 243 bytes.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct PiBrdgOrder
        {
            public PiBrdgHeader _header;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public char[] _Exchange;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public char[] _TrdSymbol;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] _PiOrderId;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public char[] _OrderID;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public char[] _StrategyName;
            public short _OrderSide;
            public int _InitQuantity;
            public int _DiscQuantity;
            public int _RemainingQuantity;
            public double _LimitPrice;
            public double _TriggerPrice;
            public double _TotTradedValue;
            public double _LastTradePrice;
            public double _AvgTradePrice;
            public int _TradedQuantity;
            public int _LastTradeQuantity;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] _OrderType;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] _ProdTypeStr;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] _ClientCode;

            /// <summary>
            /// Only five characters, enough for DAY or IOC; new orders read validity from here.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public char[] _Validity;
            public int _OrderStatus;
            public int _EntryTime;
            public int _ExecTime;
        };

        /// <summary>
        /// Holdings layout of 228 bytes with the same header and one-byte characters; no method in
        /// this class builds or reads it.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Nt1Holdings
        {
            public PiBrdgHeader _header;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public char[] _Series;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public char[] _SymbolName;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public char[] _SymbolCode;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public char[] _ClientId;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public char[] _ProductCode;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public char[] _CollateralType;
            public double _Qty;
            public double _UsedQty;
            public double _T1HoldingQty;
            public double _Price;
            public double _Haircut;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public char[] _TargetProduct;
            public double _Nseltp;
            public double _CollateralQty;
            public double _CollateralUpdateQty;
            public double _HoldingUpdateQty;
            public double _Bseltp;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public char[] _ScriptCode;
        };

        /// <summary>
        /// Position packet layout; every quantity and amount is a double, and all text arrays must
        /// be exactly their SizeConst length when marshalled.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Nposition
        {
            public PiBrdgHeader _header;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public char[] _Exchange;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public char[] _StrSymbol;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public char[] _StrAccId;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public char[] _StrProductType;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public char[] _StrTrdSymbol;
            public double _FillBuyQty;
            public double _FillSellQty;
            public double _FillBuyAmount;
            public double _FillSellAmount;
            public double _CfBuyQty;
            public double _CfSellQty;
            public double _CfBuyAmount;
            public double _CfSellAmount;
            public double _QBuyAvg;
            public double _QSellAvg;
        };

        /// <summary>
        /// Market data layout of 270 bytes: header, two 10-byte and two 64-byte text fields, then
        /// prices, quantities and volume.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct MarketData
        {
            public PiBrdgHeader _header;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public char[] _Exchange;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public char[] _TrdSymbol;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public char[] _strSymbol;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public char[] _ExchangeTimeStamp;
            public double BestSellPrice;
            public double BestBuyPrice;
            public Int64 BestSellQuantity;
            public Int64 BestBuyQuantity;
            public double LTP;
            public int LastTradeQty;
            public double OInterest;
            public double OpenPrice;
            public double HighPrice;
            public double LowPrice;
            public double PrevClose;
            public Int64 TradeVolume;
            public double HighPriceRange;
            public double LowPriceRange;
        };

        /// <summary>
        /// Cash layout of 50 bytes: header, exchange and account id, then margin and free cash as
        /// doubles.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CashPosition
        {
            public PiBrdgHeader _header;
            
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public char[] _Exchange;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public char[] _StrAccId;

            public double _Margin;

            public double _FreeCash;
        };
        #endregion
    }
}
