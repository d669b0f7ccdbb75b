/*
 * Requests historical OHLC bars from a TCP price server and turns the binary replies into
 * DataManager.BarData entries for one instrument. The constructor connects at once, and Connect
 * starts a background thread that runs ReceiveChartData for as long as the socket lives.
 * FireRequestForFetchingData or FireRequestForFetchingData1 builds a request; SendRequest marshals
 * it to a packed byte layout, zlib-compresses it and frames it. Frames in both directions start
 * with a six-byte header: 0xff, 0x00, a 16-bit total length and a 16-bit message code. Decoded
 * candles are appended to the caller's BarDatas list, and MsgUpdate hands that list and
 * InstrumentKey back when the connection is refused, when FireRequestForFetchingData1 declines a
 * contract, or when the reader loop ends.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ComponentAce.Compression.Libs.zlib;
using M4.Properties;

namespace GALNOTIA.DataFeed
{
    /// <summary>
    /// Holds one connection and one instrument's request state; each instance talks to a single
    /// endpoint and fills a single bar list.
    /// </summary>
    public class DataClient : DataManager
    {
        #region Private Variables
        /// <summary>
        /// Replaced by every Connect call; the send methods and the reader thread all use whichever
        /// client is current, so a reconnect also moves the reader's checks onto the new socket.
        /// </summary>
        private TcpClient _cySocket;
        private NetworkStream _cyStream;
        private ASCIIEncoding _cyAsen;
        private IPEndPoint _cygvIpendpoint;
        /// <summary>
        /// Passed back unchanged with every MsgUpdate so the receiver can tell which instrument the
        /// bars belong to.
        /// </summary>
        public string InstrumentKey;
        /// <summary>
        /// Supplied by the constructor and shared with the caller; the reader thread appends to it,
        /// nothing here clears it, and the same reference goes out with each MsgUpdate.
        /// </summary>
        private List<DataManager.BarData> BarDatas;
        private string _symbol;
        private string _exchange;
        /// <summary>
        /// Copied into the BarSize field of every outgoing request.
        /// </summary>
        private int _barSize;
        private int _barCount;
        /// <summary>
        /// Set true only after a successful connect and false only on a refused connection; other
        /// failures leave it unchanged.
        /// </summary>
        public bool ClientConnected;
        private Contract _contract;
        private DataManager.Periodicity _barType;
        public string IpAddress = "l92.168.1.3";
        public int Port = 5003;
        /// <summary>
        /// Bars still to request in chunked mode; starts at barSize * barCount and is reduced by
        /// FireRequestForFetchingData.
        /// </summary>
        private int _requiredDataNumber;
        /// <summary>
        /// Running total of bars already requested; each chunk's StartTime is measured back from
        /// the same end time by this total, so successive chunks reach further into the past.
        /// </summary>
        private int _completedDataNumber;
        /// <summary>
        /// Set only by FireRequestForFetchingData1; ReceiveChartData reads this field, not the code
        /// inside each frame, to decide session filtering and daily date truncation.
        /// </summary>
        private DataClient.MessageCodes messageCodes;
        private frmMain _main;
        #endregion

        /// <summary>
        /// The constructor subscribes StartFetchingData, so raising this event issues the next
        /// request chunk.
        /// </summary>
        private event DataFetchComplete DataFetchCompleted;

        protected virtual void OnDataFetchCompleted()
        {
            // Copying the delegate first means a handler removed by another thread between the
            // null check and the call cannot cause a null invocation.
            DataFetchComplete handler = DataFetchCompleted;
            if (handler != null)
            {
                handler();
            }
        }
        
        public System.Windows.Forms.Timer Timer = new System.Windows.Forms.Timer();
        #region Authentication
        /// <summary>
        /// Packed six-byte frame prefix followed by an error code and two sequence numbers; with
        /// Pack = 1 and one byte per char the layout is 2 + 2 + 2 + 4 + 4 + 4 = 18 bytes.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CHeader
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] private char[] Checksum;
            public short MessageLength;
            public short MessageType;
            public int ErrorCode;
            public int StartSeqNumber;
            public int EndSeqNumber;
        }
        #endregion

        #region ClientRequest
        /// <summary>
        /// Request body marshaled byte for byte by SendRequest. With Pack = 1 and one byte per char
        /// it is 4 + 4 + 30 + 20 + 4 + 20 + 20 = 102 bytes. Each ByValArray field must hold exactly
        /// its SizeConst elements when marshaled, which is why the builders resize or pad every
        /// char array first.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class ClientRequestNew
        {
            /// <summary>
            /// Both times are whole seconds since 1970-01-01 computed from UTC values by the
            /// request builders.
            /// </summary>
            public int StartTime; //Timestamp When client request historical ohlcdata start 
            public int EndTime; //Timestamp When client request historical ohlcdata end 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)] public char[] InstrumentName; // Instrument name Requested 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)] public char[] Exchange; // Exchange Code Code 
            public int BarSize; // BarSize in minute 1 or 5 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)] public char[] UserId; // UserID / SessionID 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)] public char[] Passwd; // Password 
        }

        #endregion

        #region ClientResponse
        /// <summary>
        /// Decompressed reply body. Packed, it is 30 + 20 + 4 + 4 bytes of header plus 100 candles
        /// of 28 bytes, 2858 bytes in all. ReceiveChartData pads shorter payloads with zeros up to
        /// this size before reading it.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class ClientResponseNew
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)] public char[] InstrumentName; // Instrument name Requested 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)] public char[] Exchange; // Exchange Code Code 
            public int BarSize; // OHLC Barsize Like 1 or 5 minutes 
            /// <summary>
            /// Trusted only up to the array length: the reader takes the smaller of this count and
            /// OhlCandles.Length, so one frame yields at most 100 bars.
            /// </summary>
            public int CandleCount; // Number of data in this Candle 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)] public Candle[] OhlCandles; // OHLC Data 
        }

        #endregion
        #region DataStructure
        /// <summary>
        /// Prices are scaled integers; ReceiveChartData divides them by the contract multiplier
        /// times 10^2, or 10^7 for currency derivatives. Packed size is 4 * 4 + 8 + 4 = 28 bytes.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Candle
        {
            public int OpenPrice; // Open Price
            public int HighPrice; // High Price
            public int LowPrice; // Low Price
            public int ClosePrice; // Close Price
            public Int64 Volume; // Volume
            /// <summary>
            /// Seconds since 1970; the reader adds a fixed 19800-second offset before using it as
            /// the bar's date.
            /// </summary>
            public int BarTime; // Bar Time
        }
        #endregion
        #region Enums
        /// <summary>
        /// One code space serves both directions: it is the request type in outgoing headers and
        /// the frame type in replies. Frames with 0, 1 or 6 carry candles, 7 is ignored, 8 is
        /// answered with a header-only frame carrying 9, and any other code is read and dropped.
        /// </summary>
        public enum MessageCodes
        {
            ReceivedClientConfirmation = 9,
            DownloadEnding = 8,
            DownloadStarting = 7,
            DownloadOneMin = 0,
            DownloadOneDay = 1,
            DownloadOneWeek = 2,
            DownloadOneMonth = 3,
            NoDataAvailable = 4,
            ErrorData = 5,
            DownloadOneHourly = 6,
        }
        public enum RequestCodes
        {
            DownloadData = 0,
            ResendData = 1,
        }
        #endregion
        #region Constructor

        /// <summary>
        /// Largest number of bars asked for in one minute or one hourly chunk by
        /// FireRequestForFetchingData.
        /// </summary>
        private int _minuteBarSize = 1000;
        private int _hourBarSize = 4500;
        DateTime _lastUpdatedTime = DateTime.Now;
        /// <summary>
        /// Session windows used to drop intraday bars; the constructor replaces the start times
        /// with values from the main form, while the end times keep these defaults.
        /// </summary>
        string _nseBseStartTime = "9:15";
        string _nseBseEndTime = "23:59:59";
        string _nseCdsStartTime = "9:00";
        string _nseCdsEndTime = "23:59:59";
        string _mcxStartTime = "10:00";
        string _mcxEndTime = "23:59:59";
        System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-US");
        /// <summary>
        /// Connects before _requiredDataNumber is set, so the reader thread is already running when
        /// the constructor returns. For barSize 5 and barCount 300 the chunked path must request
        /// 1500 bars.
        /// </summary>
        public DataClient(Contract contract, string serverIp, int port, string key, List<DataManager.BarData> barDatas,
            string symbol, string exchange, int barSize, int barCount,
            DataManager.Periodicity BarType,frmMain omain )
        {
            _main = omain;
            this.IpAddress = serverIp;
            this.Port = port;
            this._barSize = barSize;
            this._barCount = barCount;
            this._symbol = symbol;
            this._exchange = exchange;
            this.BarDatas = barDatas;
            this.InstrumentKey = key;
            this._contract = contract;
            this._barType = BarType;
            // Reads the exchange start times through omain, so a null form makes construction
            // throw before any connection is made.
            _nseBseStartTime=_main.DataApi._nsebseStartTime;
            _nseCdsStartTime = _main.DataApi._cdsStartTime;
            _mcxStartTime = _main.DataApi._mcxStartTime;
            // A refused connection here already raises MsgUpdate with the still-empty list.
            Connect();
            _requiredDataNumber = barSize * barCount;
            // Chunked fetching is driven only through this subscription; the constructor itself
            // sends no request.
            DataFetchCompleted += new DataFetchComplete(StartFetchingData);
        }
        
      

        #endregion
        #region GetData

        /// <summary>
        /// Stops once nothing remains to request. Otherwise it reconnects, which creates a new
        /// socket and another listener thread, and sends one chunk for the current periodicity.
        /// Periodicities other than minutely, daily, hourly and weekly send nothing.
        /// </summary>
        private void StartFetchingData()
        {
            if (_requiredDataNumber <= 0)
            {
                return;
            }
            Connect();
            if (this._barType == DataManager.Periodicity.Minutely)
            {
                // Symbol and exchange are lowered here, but the request body uses
                // contract.StrSymbolName lowered and the exchange argument as given.
                FireRequestForFetchingData(_contract, MessageCodes.DownloadOneMin, _symbol.ToLower(),
                    _exchange.ToLower(), _contract.StrSeries);
            }
            else if (this._barType == DataManager.Periodicity.Daily)
            {
                FireRequestForFetchingData(_contract, MessageCodes.DownloadOneDay, _symbol.ToLower(),
                    _exchange.ToLower(), _contract.StrSeries);
            }
            else if (this._barType == DataManager.Periodicity.Hourly)
            {
                FireRequestForFetchingData(_contract, MessageCodes.DownloadOneHourly, _symbol.ToLower(),
                    _exchange.ToLower(), _contract.StrSeries);
            }
            else if (this._barType == DataManager.Periodicity.Weekly)
            {
                FireRequestForFetchingData(_contract, MessageCodes.DownloadOneWeek, _symbol.ToLower(),
                    _exchange.ToLower(), _contract.StrSeries);
            }
        }

        /// <summary>
        /// Raised from the reader thread or the caller's thread, never marshaled onto the UI thread
        /// here, so handlers touching controls must switch threads themselves.
        /// </summary>
        public event BackendDataReceived MsgUpdate;

        protected virtual void OnDataReceivedUpdate(List<DataManager.BarData> cfvmessage, string key)
        {
            BackendDataReceived handler = MsgUpdate;
            if (handler != null)
            {
                handler(cfvmessage, key);
            }
        }
        /// <summary>
        /// IPAddress.Parse sits outside the try, so an address that is not a numeric IP throws
        /// FormatException to the caller. Only a refused connection reports back through MsgUpdate;
        /// any other SocketException returns silently with no stream and no reader thread.
        /// </summary>
        public void Connect()
        {
            IPAddress ipa = System.Net.IPAddress.Parse(IpAddress);
            _cygvIpendpoint = new IPEndPoint(ipa, this.Port);
            try
            {
                _cySocket = new TcpClient();
                _cySocket.Connect(_cygvIpendpoint);
            }
            catch (SocketException ex)
            {
                if (ex.SocketErrorCode == SocketError.ConnectionRefused)
                {
                    ClientConnected = false;
                    OnDataReceivedUpdate(this.BarDatas, this.InstrumentKey);
                }
                return;
            }
            if (_cySocket.Connected)
            {
                ClientConnected = true;
                // The stream must exist before the reader starts, because ReceiveChartData reads
                // from it on its first pass.
                _cyStream = _cySocket.GetStream();
                _cyAsen = new ASCIIEncoding();
                // A background thread does not keep the process alive, so closing the application
                // ends any blocked read.
                new Thread(Listener) { IsBackground = true }.Start();
            }
        }
        /// <summary>
        /// Chunked request builder. It returns quietly when there is no connected socket, moves at
        /// most one chunk from _requiredDataNumber to _completedDataNumber, and sends a request
        /// that ends at the current time and starts _completedDataNumber bar lengths earlier.
        /// </summary>
        public void FireRequestForFetchingData(Contract contract, MessageCodes messageCodes, string symbol, string exchange,
            string series)
        {
            if (this._cySocket == null || this._cySocket.Client == null)
            {
                return;
            }
            if (!this._cySocket.Connected)
            {
                return;
            }
            // These arrays are placeholders; every one is replaced below with an array of the
            // exact marshaled length.
            ClientRequestNew clientRequest = new ClientRequestNew()
            {
                InstrumentName = new char[20]
                ,
                Exchange = new char[10]
                ,
                UserId = new char[20]
                ,
                Passwd = new char[20]
            };
            clientRequest.InstrumentName = contract.StrSymbolName.ToLower().ToCharArray();
            // Resizing truncates longer names and pads shorter ones with '\0', giving the 30
            // elements the marshaler expects.
            Array.Resize(ref clientRequest.InstrumentName, 30);
            clientRequest.Exchange = exchange.ToCharArray();
            Array.Resize(ref clientRequest.Exchange, 20);
            // Only minute and hourly requests change the counters; daily and weekly requests reuse
            // whatever total has already been recorded.
            switch (messageCodes)
            {
                case MessageCodes.DownloadOneMin:
                    // With 2500 minute bars required, the first call records 1000 completed and
                    // leaves 1500, the second leaves 500, and the third takes the remaining 500
                    // because 1000 > 500.
                    if (_minuteBarSize > _requiredDataNumber)
                    {
                        _completedDataNumber += _requiredDataNumber;
                        _requiredDataNumber -= _requiredDataNumber;
                    }
                    else
                    {
                        _completedDataNumber += _minuteBarSize;
                        _requiredDataNumber -= _minuteBarSize;
                    }
                    break;
                case MessageCodes.DownloadOneHourly:
                    if (_hourBarSize > _requiredDataNumber)
                    {
                        _completedDataNumber += _requiredDataNumber;
                        _requiredDataNumber -= _requiredDataNumber;
                    }
                    else
                    {
                        _completedDataNumber += _hourBarSize;
                        _requiredDataNumber -= _hourBarSize;
                    }
                    break;
            }
            // Unix seconds from Global.LatestCurrentTime converted to UTC and measured from
            // Global.UnixBaseTime.
            clientRequest.EndTime = (int)(Global.LatestCurrentTime.ToUniversalTime() - Global.UnixBaseTime).TotalSeconds;
            // Bar length in seconds is 3600 for hourly, 60 for minute and 86400 for everything
            // else, weekly included. After 1000 minute bars the start is 60000 seconds before the
            // end.
            clientRequest.StartTime = clientRequest.EndTime - _completedDataNumber * (messageCodes == MessageCodes.DownloadOneHourly ? 3600 : messageCodes == MessageCodes.DownloadOneMin ? 60 : 86400);
            clientRequest.BarSize = _barSize;
            // PadRight to 20 with '\0' gives exactly the 20 elements the marshaler requires.
            clientRequest.UserId = "<USER_ID>".PadRight(20, '\0').ToCharArray();
            clientRequest.Passwd = "<PASSWORD>".PadRight(20, '\0').ToCharArray();
            SendRequest(clientRequest, messageCodes);
        }
    /// <summary>
    /// Date-range request builder. It maps short exchange names to server codes, picks the
    /// instrument name and exchange field, and sets the range from the LoadDays setting or from the
    /// main form's fetch date. The code is stored in messageCodes first, so the reader interprets
    /// later replies by it even when this method returns early.
    /// </summary>
    public void FireRequestForFetchingData1(Contract contract, MessageCodes messageCodes, string symbol, string exchange,
            string series,int startIndex, int endIndex, int days,bool pivot=false)
        {
            this.messageCodes = messageCodes;
            if (this._cySocket == null || this._cySocket.Client == null)
            {
                return;
            }
            if (!this._cySocket.Connected)
            {
                return;
            }
            ClientRequestNew clientRequest = new ClientRequestNew() { InstrumentName = new char[20], Exchange = new char[10], UserId = new char[20], Passwd = new char[20] };
            // Maps short exchange names to the server's codes; unlisted values, including ones
            // already in long form, pass through unchanged.
            if (exchange == "nse")
                exchange = "nse_cm";
            else if (exchange == "nfo")
                exchange = "nse_fo";
            else if (exchange == "mcx")
                exchange = "mcx_fo";
            else if (exchange == "cds")
                exchange = "cde_fo";
            if (exchange == "bse")
                exchange = "bse_cm";
            // A series containing whitespace, for a non-index instrument, is not requested; the
            // current list is reported back at once so the caller is not left waiting.
            if (contract.StrSeries.Split().Length>1 && contract.StrInstType != "INDEX")
            {
                OnDataReceivedUpdate(this.BarDatas, this.InstrumentKey); 
                return;
            }
            string strName = "";
            // The contract token is the default instrument name; only the NSE index case below
            // switches to the symbol name.
            strName =contract.Token;
            if (exchange != null)
            {
                // NSE index series go to the "nse_indices" exchange and are requested by symbol
                // name rather than token.
                if (contract.StrSeries == "INDEX" && exchange.Contains("nse"))
                {
                    strName = contract.StrSymbolName;
                    clientRequest.Exchange = "nse_indices".ToCharArray();
                    Array.Resize(ref clientRequest.Exchange, 20);
                } 
                else if (contract.StrInstType != null && contract.StrInstType.Contains("UND") && exchange.Contains("cds"))
                {
                    clientRequest.Exchange = "cde_indices".ToCharArray();
                    Array.Resize(ref clientRequest.Exchange, 20);
                }
                else
                {
                    clientRequest.Exchange = exchange.ToCharArray();
                    Array.Resize(ref clientRequest.Exchange, 20);
                }
            }
            // The null check is on StrSymbolName, but the value written is strName, which is the
            // token unless the index branch above replaced it.
            if (contract.StrSymbolName != null)
            {
                clientRequest.InstrumentName = strName.ToLower().ToCharArray();
                Array.Resize(ref clientRequest.InstrumentName, 30);
            }
            
            // Weekly and other codes fall through without setting a range, so StartTime and
            // EndTime stay 0.
            switch (messageCodes)
            {
                case MessageCodes.DownloadOneMin:
                    DateTime lastUpdatedTime = (Global.LatestCurrentTime);
                    lastUpdatedTime = lastUpdatedTime.ToUniversalTime();
                    // LoadDays acts as a one-shot override: a year of 1900 means unset.
                    DateTime startDate1 =GALNOTIA.Properties.Settings.Default.LoadDays; 
                    if (startDate1.Year==1900)
                    {
                        // Goes back `days` calendar days from the fetch date, strips its time of
                        // day and adds nine hours. With days = 5 and a fetch time of 14:20, the
                        // start is 09:00 local time five days earlier.
                        startDate1=((_main.ChartCurrentMarketFetchDate.AddDays(-1*days)) - _main.ChartCurrentMarketFetchDate.TimeOfDay).AddHours(9);
                    }
                    else
                    {
                        // The stored date is used for this request only; resetting it to
                        // 1900-01-01 sends later requests back to the computed start.
                        GALNOTIA.Properties.Settings.Default.LoadDays=new DateTime(1900,1,1);
                    }
                    startDate1 = startDate1.ToUniversalTime();
                    // Casting to int keeps whole seconds since 1970; both ends are converted to
                    // UTC first so they share a time base.
                    clientRequest.EndTime = (int)(lastUpdatedTime - new DateTime(1970, 1, 1)).TotalSeconds;
                    clientRequest.StartTime = (int)(startDate1 - new DateTime(1970, 1, 1)).TotalSeconds;
                    break;
                case MessageCodes.DownloadOneHourly:
                    DateTime lastUpdatedTime1 = (Global.LatestCurrentTime);
                    lastUpdatedTime1 = lastUpdatedTime1.ToUniversalTime();
                    DateTime startDate4 = GALNOTIA.Properties.Settings.Default.LoadDays;
                    if (startDate4.Year==1900)
                    {
                        startDate4 =((_main.ChartCurrentMarketFetchDate.AddDays(-1*days)) - _main.ChartCurrentMarketFetchDate.TimeOfDay).AddHours(9);
                    }
                    else
                    {
                        GALNOTIA.Properties.Settings.Default.LoadDays=new DateTime(1900,1,1);
                    }
                    startDate4 = startDate4.ToUniversalTime();
                    clientRequest.EndTime = (int)(lastUpdatedTime1 - new DateTime(1970, 1, 1)).TotalSeconds;
                    clientRequest.StartTime = (int)(startDate4 - new DateTime(1970, 1, 1)).TotalSeconds;
                    break;
                case MessageCodes.DownloadOneDay:
                    // The end time is the fetch date plus the current time of day, not simply the
                    // current moment, so a past fetch date ends the range on that day.
                    DateTime lastUpdatedTime3 =(_main.ChartCurrentMarketFetchDate + Global.LatestCurrentTime.TimeOfDay);
                    lastUpdatedTime3 = lastUpdatedTime3.ToUniversalTime();
                    DateTime startdate3;
                    // For pivot requests `days` counts days; otherwise it counts months.
                    if (pivot)
                    {
                         startdate3 = GALNOTIA.Properties.Settings.Default.LoadDays; 
                        if (startdate3.Year==1900)
                        {
                           startdate3 = ((_main.ChartCurrentMarketFetchDate.AddDays(-1*days)) - _main.ChartCurrentMarketFetchDate.TimeOfDay).AddHours(9);
                        }
                        else
                        {
                            GALNOTIA.Properties.Settings.Default.LoadDays=new DateTime(1900,1,1);
                        }
                    }
                    else
                    {
                        startdate3 = GALNOTIA.Properties.Settings.Default.LoadDays;
                        if (startdate3.Year==1900)
                        {
                            // Non-pivot daily requests go back `days` months, so days = 6 asks for
                            // about half a year of daily bars starting at 09:00.
                            startdate3 = ((_main.ChartCurrentMarketFetchDate.AddMonths(-days)) - _main.ChartCurrentMarketFetchDate.TimeOfDay).AddHours(9);
                        }
                        else
                        {
                            GALNOTIA.Properties.Settings.Default.LoadDays=new DateTime(1900,1,1);
                        }
                    }
                    startdate3 = startdate3.ToUniversalTime();
                    clientRequest.EndTime = (int)(lastUpdatedTime3 - new DateTime(1970, 1, 1)).TotalSeconds;
                    clientRequest.StartTime = (int)(startdate3 - new DateTime(1970, 1, 1)).TotalSeconds;
                    break;
            }
            // BarSize and the credential fields are set the same way for every code, including
            // ones that skipped the date switch.
            clientRequest.BarSize = _barSize;
            clientRequest.UserId = "<USER_ID>".PadRight(20, '\0').ToCharArray();
            clientRequest.Passwd = "<PASSWORD>".PadRight(20, '\0').ToCharArray();
            SendRequest(clientRequest, messageCodes);
        }

        /// <summary>
        /// Deflates the whole input at zlib level 4 into a new array. finish must run before
        /// ToArray so the final compressed block is flushed into the memory stream.
        /// </summary>
        public static void CompressData(byte[] inData, out byte[] outData)
        {
            using (MemoryStream outMemoryStream = new MemoryStream())
            using (ZOutputStream outZStream = new ZOutputStream(outMemoryStream, 4))
            using (Stream inMemoryStream = new MemoryStream(inData))
            {
                CopyStream(inMemoryStream, outZStream);
                outZStream.finish();
                outData = outMemoryStream.ToArray();
            }
        }
        /// <summary>
        /// A ZOutputStream built without a level inflates, so writing compressed bytes through it
        /// yields the original data; finish flushes the last inflated bytes before they are read
        /// out.
        /// </summary>
        public static void DecompressData(byte[] inData, out byte[] outData)
        {
            using (MemoryStream outMemoryStream = new MemoryStream())
            using (ZOutputStream outZStream = new ZOutputStream(outMemoryStream))
            using (Stream inMemoryStream = new MemoryStream(inData))
            {
                CopyStream(inMemoryStream, outZStream);
                outZStream.finish();
                outData = outMemoryStream.ToArray();
            }
        }
        /// <summary>
        /// Copy Given Input Stream to Out Stream
        /// </summary>
        /// <param name="input">Stream To Copy FRom </param>
        /// <param name="output">Stream To Copy To </param>
        public static void CopyStream(System.IO.Stream input, System.IO.Stream output)
        {
            // Copies in 2000-byte pieces until Read returns 0, so the input is drained to its end
            // and then flushed.
            byte[] buffer = new byte[2000];
            int len;
            while ((len = input.Read(buffer, 0, 2000)) > 0)
            {
                output.Write(buffer, 0, len);
            }
            output.Flush();
        }
        /// <summary>
        /// Marshals the request to its packed bytes, compresses them and writes one frame: 0xff,
        /// 0x00, the 16-bit frame length, the 16-bit message code, then the compressed body. Only
        /// size + 6 bytes of the 1024-byte buffer are sent, and it returns without sending when the
        /// socket is missing or closed.
        /// </summary>
        public void SendRequest(ClientRequestNew clientRequest, MessageCodes messageCodes)
        {
            if (this._cySocket == null || this._cySocket.Client == null)
            {
                return;
            }
            if (!this._cySocket.Connected)
            {
                return;
            }
            int bytesize = Marshal.SizeOf(clientRequest);
            byte[] _outputPacket = Enumerable.Repeat((byte)0, bytesize).ToArray();
            byte[] _outputStruct = new byte[bytesize];
            // One extra byte is allocated and the whole block is zeroed before the structure is
            // written into it.
            IntPtr ptr = Marshal.AllocHGlobal(bytesize + 1);
            Marshal.Copy(new byte[bytesize + 1], 0, ptr, bytesize + 1);
            // Throws if any ByValArray field does not have exactly its declared length, which is
            // why the builders resize every char array beforehand.
            Marshal.StructureToPtr(clientRequest, ptr, true);
            Marshal.Copy(ptr, _outputStruct, 0, bytesize);
            System.Buffer.BlockCopy(_outputStruct, 0, _outputPacket, 0, bytesize);
            byte[] DOutPacket;
            CompressData(_outputPacket, out DOutPacket);
            Marshal.FreeHGlobal(ptr);
            int size = DOutPacket.Length;
            byte[] SendPacket = Enumerable.Repeat((byte)0, 1024).ToArray();
            // The length counts the six header bytes too; a 90-byte compressed body gives a length
            // of 96. BitConverter writes in machine byte order.
            byte[] len = BitConverter.GetBytes((Int16)(size + 6));
            SendPacket[0] = 0xff;
            SendPacket[1] = 0x00;
            System.Buffer.BlockCopy(len, 0, SendPacket, 2, 2);
            System.Buffer.BlockCopy(BitConverter.GetBytes((Int16)messageCodes), 0,
                SendPacket, 4, 2);
            System.Buffer.BlockCopy(DOutPacket, 0, SendPacket, 6, size);
            this._cyStream.Write(SendPacket, 0, size + 6);
            this._cyStream.Flush();
        }

        /// <summary>
        /// Reader loop on the listener thread: reads a six-byte header, then the body it announces,
        /// and handles the frame by its code. It ends by closing the socket and raising MsgUpdate
        /// once, whether through a clean break or an early return on a closed stream, bad header,
        /// oversized length or read error.
        /// </summary>
        private void ReceiveChartData()
        {
            while (this._cySocket != null && this._cySocket.Client != null && this._cySocket.Client.Connected &&
                   this._cySocket.Connected)
            {
                byte[] buffer = Enumerable.Repeat((byte)0, 4096).ToArray();
                byte[] DInPacket = new byte[4096];
                short iMessageLength;
                int iBytesToRecv;
                int iBytesReceived;
                int iTempBytesToRecv;
                try
                {
                    // Read may return fewer bytes than asked, so the loop keeps reading until all
                    // six header bytes are in, advancing the offset each time.
                    int iHeadersize = 0;
                    int tempSize = 6;
                    while (tempSize > 0)
                    {
                        iTempBytesToRecv = this._cyStream.Read(buffer, iHeadersize, tempSize);
                        // A return of 0 means the server closed the connection; the bars gathered
                        // so far are reported and the thread ends.
                        if (iTempBytesToRecv <= 0)
                        {
                            this._cyStream.Flush();
                            this._cySocket.Close();
                            OnDataReceivedUpdate(this.BarDatas, this.InstrumentKey);
                            return;
                        }
                        if (iTempBytesToRecv <= tempSize && iTempBytesToRecv > 0)
                        {
                            iHeadersize += iTempBytesToRecv;
                            tempSize -= iTempBytesToRecv;
                        }
                    }
                }
                catch (Exception)
                {
                    break;
                }
                // Every valid frame starts with 0xff 0x00; anything else means the stream is out
                // of step, so the connection is dropped rather than resynchronised.
                if (buffer[0] != 0xff || buffer[1] != 0x00)
                {
                    this._cyStream.Flush();
                    this._cySocket.Close();
                    OnDataReceivedUpdate(this.BarDatas, this.InstrumentKey);
                    return;
                }
                if (!this._cySocket.Client.Connected || !this._cySocket.Connected)
                {
                    break;
                }
                // The length field includes the header, so a value of 96 leaves 90 body bytes to
                // read.
                iMessageLength = BitConverter.ToInt16(buffer, 2);
                iBytesToRecv = iMessageLength - 6;
                // Bodies larger than the 4096-byte receive buffer end the connection instead of
                // being read in parts.
                if (iBytesToRecv > DInPacket.Length)
                {
                    this._cyStream.Flush();
                    this._cySocket.Close();
                    OnDataReceivedUpdate(this.BarDatas, this.InstrumentKey);
                    return;
                }
                // A negative remaining count skips the body and the frame's handling entirely, and
                // the loop reads the next header.
                if (iBytesToRecv >= 0)
                {
                    iBytesReceived = 0;
                    int iTempBytesReceived;
                    while (iBytesToRecv > 0)
                    {
                        try
                        {
                            // Same partial-read handling as the header, writing each piece after
                            // the bytes already received.
                            iTempBytesReceived = this._cyStream.Read(DInPacket, iBytesReceived, iBytesToRecv);
                            if (iTempBytesReceived <= 0)
                            {
                                this._cyStream.Flush();
                                this._cySocket.Close();
                                OnDataReceivedUpdate(this.BarDatas, this.InstrumentKey);
                                return;
                            }
                            if (iTempBytesReceived <= iBytesToRecv && iTempBytesReceived > 0)
                            {
                                iBytesReceived += iTempBytesReceived;
                                iBytesToRecv -= iTempBytesReceived;
                            }
                        }
                        catch (System.Exception)
                        {
                            this._cyStream.Flush();
                            this._cySocket.Close();
                            OnDataReceivedUpdate(this.BarDatas, this.InstrumentKey);
                            return;
                        }
                    }
                    // Message code from bytes 4 and 5 of the header chooses how this frame is
                    // handled.
                    MessageCodes msgCodes = (MessageCodes)BitConverter.ToInt16(buffer, 4);
                    switch (msgCodes)
                    {
                        // Answers the end of a download with a header-only frame: length 6 and
                        // code 9 (ReceivedClientConfirmation). The loop then keeps reading, and
                        // the connection ends when the server closes it.
                        case MessageCodes.DownloadEnding:
                            if (this._cySocket != null && this._cySocket.Client != null && this._cySocket.Connected)
                            {
                                byte[] _iOutvCommuPacket = Enumerable.Repeat((byte)0, 10).ToArray();
                                byte[] lengthBytes = BitConverter.GetBytes((Int16)6);
                                _iOutvCommuPacket[0] = 0xff;
                                _iOutvCommuPacket[1] = 0x00;
                                System.Buffer.BlockCopy(lengthBytes, 0, _iOutvCommuPacket, 2, 2);
                                System.Buffer.BlockCopy(BitConverter.GetBytes((Int16)9), 0, _iOutvCommuPacket, 4, 2);
                                this._cyStream.Write(_iOutvCommuPacket, 0, 6);
                            }
                            break;
                        case MessageCodes.DownloadStarting:
                            break;
                        case MessageCodes.DownloadOneMin:
                        case MessageCodes.DownloadOneDay:
                        case MessageCodes.DownloadOneHourly:
                            byte[] DOutputPacket = new byte[4096];
                            // Trims the receive buffer to the exact body length so the
                            // decompressor sees only this frame's bytes.
                            Array.Resize(ref DInPacket, iMessageLength - 6);
                            DecompressData(DInPacket, out DOutputPacket);
                            ClientResponseNew clientResponse = null;
                            try
                            {
                                // The copy buffer is at least the structure's size, so
                                // PtrToStructure never reads past it; a shorter payload leaves the
                                // remaining fields and candles zero.
                                int responseSize = Marshal.SizeOf(typeof(ClientResponseNew));
                                byte[] responseBytes = new byte[Math.Max(responseSize, DOutputPacket.Length)];
                                System.Buffer.BlockCopy(DOutputPacket, 0, responseBytes, 0, DOutputPacket.Length);
                                IntPtr ptr = Marshal.AllocHGlobal(responseBytes.Length);
                                Marshal.Copy(responseBytes, 0, ptr, responseBytes.Length);
                                clientResponse = (ClientResponseNew)Marshal.PtrToStructure(ptr, typeof(ClientResponseNew));
                                Marshal.FreeHGlobal(ptr);
                            }
                            catch (System.Exception)
                            {
                                // An unreadable payload is skipped and the loop goes on to the
                                // next frame.
                                continue;
                            }
                            if (clientResponse != null)
                            {
                                int candleCount = clientResponse.OhlCandles == null
                                    ? 0
                                    : Math.Min(clientResponse.CandleCount, clientResponse.OhlCandles.Length);
                                for (var i = 0; i < candleCount; i++)
                                {
                                    DataManager.BarData barData = new BarData();
                                    DateTime currenttime = Global.LatestCurrentTime;
                                    // BarTime is seconds since 1970; a fixed 19800 seconds is
                                    // added before the result is used as the bar's date.
                                    DateTime barTime = new DateTime(1970, 1, 1)
                                            .AddSeconds(clientResponse.OhlCandles[i].BarTime + 19800);
                                    double totalDays = (currenttime - barTime).TotalDays;
                                    // Keeps only bars no more than 50000 days older than the
                                    // current time; anything older is dropped.
                                    if (totalDays <=50000)
                                    {
                                        TimeSpan StartTime;
                                        TimeSpan EndTime;
                                        string strExch = new string(clientResponse.Exchange);
                                        strExch = strExch.Replace("\0", "");
                                        // Currency index replies use the currency derivatives
                                        // session window and price scale.
                                        if (strExch.Contains("cde_indices"))
                                        {
                                            strExch = "cde_fo";
                                        }
                                        if (strExch == "mcx_fo")
                                        {
                                            StartTime = TimeSpan.Parse(_mcxStartTime);
                                            EndTime = TimeSpan.Parse(_mcxEndTime);
                                        }
                                        else if (strExch == "cde_fo")
                                        {
                                            StartTime = TimeSpan.Parse(_nseCdsStartTime);
                                            EndTime = TimeSpan.Parse(_nseCdsEndTime);
                                        }
                                        else
                                        {
                                            StartTime = TimeSpan.Parse(_nseBseStartTime);
                                            EndTime = TimeSpan.Parse(_nseBseEndTime);
                                        }
                                        // Prices are divided by multiplier * 10^pow. With pow 2
                                        // and multiplier 1, a ClosePrice of 12345 becomes 123.45;
                                        // with pow 7 the same integer becomes 0.0012345.
                                        int pow = 2;
                                        if (strExch == "cde_fo")
                                        {
                                            pow = 7;
                                        }
                                        int multiply = _contract.LMultiplier;
                                        // A multiplier of -1 is treated as 1, so the division
                                        // never flips the sign of the prices.
                                        if (multiply == -1)
                                        {
                                            multiply = 1;
                                        }
                                        // Intraday bars are kept only inside the session window
                                        // and only when all four prices are positive; a bar
                                        // stamped 09:10 is dropped for a 9:15 start.
                                        if (messageCodes == MessageCodes.DownloadOneMin || MessageCodes.DownloadOneHourly == messageCodes)
                                        {
                                            if (StartTime <= barTime.TimeOfDay && barTime.TimeOfDay <= EndTime &&
                                                clientResponse.OhlCandles[i].ClosePrice > 0 &&
                                                clientResponse.OhlCandles[i].HighPrice > 0 &&
                                                clientResponse.OhlCandles[i].OpenPrice > 0 &&
                                                clientResponse.OhlCandles[i].LowPrice > 0 &&
                                                this._contract != null)
                                            {
                                                barData.HighPrice = (clientResponse.OhlCandles[i].HighPrice)/
                                                                    (multiply*(Math.Pow(10, pow)));
                                                barData.LowPrice = (clientResponse.OhlCandles[i].LowPrice)/
                                                                   (multiply*(Math.Pow(10, pow)));
                                                barData.OpenPrice = (clientResponse.OhlCandles[i].OpenPrice)/
                                                                    (multiply*(Math.Pow(10, pow)));
                                                barData.ClosePrice = (clientResponse.OhlCandles[i].ClosePrice)/
                                                                     (multiply*(Math.Pow(10, pow)));
                                                barData.TradeDate = barTime;
                                                barData.Volume = clientResponse.OhlCandles[i].Volume;
                                                this.BarDatas.Add(barData);
                                            }
                                        }
                                        else
                                        {
                                            if (clientResponse.OhlCandles[i].ClosePrice > 0 &&
                                                clientResponse.OhlCandles[i].HighPrice > 0 &&
                                                clientResponse.OhlCandles[i].OpenPrice > 0 &&
                                                clientResponse.OhlCandles[i].LowPrice > 0 &&
                                                this._contract != null)
                                            {
                                                barData.HighPrice = (clientResponse.OhlCandles[i].HighPrice)/
                                                                    (multiply*(Math.Pow(10, pow)));
                                                barData.LowPrice = (clientResponse.OhlCandles[i].LowPrice)/
                                                                   (multiply*(Math.Pow(10, pow)));
                                                barData.OpenPrice = (clientResponse.OhlCandles[i].OpenPrice)/
                                                                    (multiply*(Math.Pow(10, pow)));
                                                barData.ClosePrice = (clientResponse.OhlCandles[i].ClosePrice)/
                                                                     (multiply*(Math.Pow(10, pow)));
                                                // Daily bars are stored at midnight of their date,
                                                // so only the calendar day remains in TradeDate.
                                                if (MessageCodes.DownloadOneDay == messageCodes)
                                                {
                                                    barTime = new DateTime(barTime.Year, barTime.Month, barTime.Day,
                                                        0, 0, 0);
                                                }
                                                barData.TradeDate = barTime;
                                                barData.Volume = clientResponse.OhlCandles[i].Volume;
                                                this.BarDatas.Add(barData);
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                    }
                }
            }
            // Reached when the socket reports disconnected or a header read throws; every exit of
            // this method reports BarDatas through MsgUpdate.
            this._cyStream.Flush();
            this._cySocket.Close();
            OnDataReceivedUpdate(this.BarDatas, this.InstrumentKey);
        }

        private void ReceiveDataMcxExchange()
        {
            ReceiveChartData();
        }
        /// <summary>
        /// Both branches end in ReceiveChartData, so MCX and other exchanges are read the same way.
        /// </summary>
        private void Listener()
        {
            if (!this._exchange.ToLower().Contains("mcx"))
            {
                ReceiveChartData();
            }
            else if (this._exchange.ToLower().Contains("mcx"))
            {
                ReceiveDataMcxExchange();
            }
        }
        #endregion
    }
}
