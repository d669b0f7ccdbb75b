/*
 * Holds process-wide configuration and lookup tables in static fields, plus a few helpers that
 * read and write them. SetClientVariables is the entry point: it picks a broker profile by key and
 * sets branding, server addresses and feed URLs. For two of the profiles it then calls loadini,
 * which reads client.ini, downloads a remote text file that can override the data and feed
 * servers, and in live mode runs the update check. That check goes UpdateApp, then
 * CheckUpdateIsavailable, then the PiUpdater dialog. Every field is a plain mutable static with no
 * locking, so any field SetClientVariables assigns keeps its initializer until that method has
 * run. Separate helpers persist per-symbol time zones to SymbolInfo.dat, pack colors, fetch URLs,
 * return exchange session hours and wrap JSON deserialization.
 */
using GALNOTIA.Forms;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using GALNOTIA;

namespace GALNOTIA
{
    /// <summary>
    /// Because the class is static, every form in the process reads and writes the same copies of
    /// these values, and assignments are not synchronized.
    /// </summary>
    internal static class Global
    {
        #region Internal Field Constants
        /// <summary>
        /// The default is 18579, but as a mutable static rather than a const it can be reassigned
        /// at runtime.
        /// </summary>
        public static int PiBridgePort = 18579;
        /// <summary>
        /// As a const this value is copied into every caller at compile time, so changing it
        /// requires rebuilding any code that reads it.
        /// </summary>
        public const double StopLossRange = 1.5;

        /// <summary>
        /// Stays empty until SetClientVariables runs. Every branch there assigns it, including the
        /// default, and UpdateApp places it in its dialog and message box text.
        /// </summary>
        public static string AppName = "";

        // Client Variables
        public static string BrokerName = "";
        /// <summary>
        /// Starts as a path relative to the working directory. SetClientVariables replaces it with
        /// an absolute path under the executable's Brokers folder only when that broker's app.ico
        /// exists there.
        /// </summary>
        public static string IconPath = "app.ico";
        public static string Splash = "splash.png";
        /// <summary>
        /// Null until set. The telritra and sas profiles assign it, and a token containing "api" in
        /// the remote file read by loadini can override it. The other profiles leave it untouched.
        /// </summary>
        public static Uri data_server;
        /// <summary>
        /// Set by the telritra and sas profiles, and in live mode also by a token containing "feed"
        /// in the remote file read by loadini.
        /// </summary>
        public static string feed_server = "";
        /// <summary>
        /// In the telritra and sas profiles this is built from winser after loadini has run, so it
        /// points at whichever host the ini file supplied.
        /// </summary>
        public static string WebServiceUrl = "";
        /// <summary>
        /// Holds several feed URLs in one string separated by \r\n, so a reader must split it on
        /// line breaks.
        /// </summary>
        public static string ActiveNewsFeeds = "";
        /// <summary>
        /// Several profiles end this value with a query parameter followed by '=', so appending an
        /// account id completes the query string.
        /// </summary>
        public static string PayInUrl = "";
        public static string PayOutUrl = "";
        /// <summary>
        /// These link fields stay null unless loadini finds client.ini. Apart from _piQALink, which
        /// loadini assigns a fixed value, each comes from the VALUE key of its ini section.
        /// </summary>
        public static string _sebiLink;
        public static string _bseLink;
        public static string _nseLink;
        public static string _mcxLink;
        public static string _fmcLink;
        public static string _piQALink;
        public static string _optcalc;
        public static string _cdslLink;
        public static string _rbiLink;
        public static string _corporateActionLink;
        public static string _masterLink;
        public static string _newListingLink;
        /// <summary>
        /// Taken from the DATA_SERVER_ADDR key of the ENV_SETTINGS section in client.ini.
        /// </summary>
        public static string ServerIp;
        public static string McxServerIp;
        /// <summary>
        /// The default is true, and loadini overwrites it from client.ini. The value selects which
        /// remote file loadini downloads and whether the update check runs.
        /// </summary>
        public static bool IsLive = true;
        /// <summary>
        /// Only the telritra and sas profiles set this, by converting data_port, so the other
        /// profiles leave it at 0.
        /// </summary>
        public static int ServerPort;
        public static int MCXServerPort;
        /// <summary>
        /// Every profile except the default assigns this as text. Only the first two convert it
        /// into ServerPort.
        /// </summary>
        public static string data_port = "";
        /// <summary>
        /// Together with bkp_host_name, this is set by the bma, dalrivo, velvivia and fortune
        /// profiles, which do not call loadini.
        /// </summary>
        public static string host_name = "";
        public static string bkp_host_name = "";

        /// <summary>
        /// loadini copies this into localdb whenever client.ini exists.
        /// </summary>
        public static bool use_local = true;
        /// <summary>
        /// loadini sets this true only when the BRIDGE section's VALUE is exactly "TRUE". The
        /// comparison is case-sensitive, so "true" yields false.
        /// </summary>
        public static bool PUser = false;
        public static bool EAadmin = false;

        /// <summary>
        /// Holds the literal %USERNAME% token. Nothing in this class expands it.
        /// </summary>
        public static string USER = "%USERNAME%";

        public static string MML_LOG_TYPE = "log_net";
        public static string MML_LOGGER_ADDR = "127.0.0.1:45454";
        public static string MML_LOGGER_FILE = "logger_file.mnm";

        /// <summary>
        /// The MML_* address fields hold host:port strings and are filled only by the profiles that
        /// configure host_name.
        /// </summary>
        public static string MML_DOMAIN_NAME = "";
        public static string MML_LOC_BROK_ADDR = "";
        public static string MML_DMN_SRVR_ADDR = "";
        public static string MML_DS_FO_ADDR = "";
        public static string MML_LIC_SRVR_ADDR = "";
        /// <summary>
        /// These three certificate and key paths are relative, so they resolve against the
        /// process's current directory wherever they are opened.
        /// </summary>
        public static string MML_SSL_CLNT_AUTH_FILE = "Data Feed\\Zenberix\\ssl\\zenberix_ssl_nest_auth_certificate.cer";
        public static string MML_SSL_CLNT_CERT_FILE = "Data Feed\\Zenberix\\ssl\\zenberix_ssl_nest_client_certificate.cer";
        public static string MML_SSL_CLNT_KEY_FILE = "Data Feed\\Zenberix\\ssl\\zenberix_ssl_nest_client_private_key.key";
        public static string ADMIN_NAME = "marketdata_pi";

        /// <summary>
        /// Both DD type fields default to "COMPRESS". Only the dalrivo profile switches them to
        /// "NORMAL".
        /// </summary>
        public static string INTDD_TYPE = "COMPRESS";
        public static string BRDDD_TYPE = "COMPRESS";

        public static string INT_DD_NAME = "";
        public static string BCAST_DD_NAME = "";

        /// <summary>
        /// SetClientVariables sets a profile-specific value. The default profile leaves it empty.
        /// </summary>
        public static string REG_DETAILS = "";
        public static string AboutText = "";

        /// <summary>
        /// new Version("6.1") parses to Major 6 and Minor 1, with Build and Revision left at -1.
        /// </summary>
        public static Version os_version = new Version("6.1");
        public static string TwoFAns1 = "";
        public static string TwoFAns2 = "";
        public static string TwoFQ1 = "";
        public static string TwoFQ2 = "";
        public static string versiondate = "";
        public static string _brokerId;

        /// <summary>
        /// Starts empty.
        /// </summary>
        public static Dictionary<string, int> ExchangeCodeMap = new Dictionary<string, int>();

        /// <summary>
        /// The host used to build the updater file URLs in loadini and CheckUpdateIsavailable and
        /// the WebServiceUrl of the first two profiles. It comes from SERVER_ADDR in client.ini,
        /// and the sas profile presets it before loadini.
        /// </summary>
        public static string winser;

        public static string AuthToken = "";

        // Chat bot
        public static string ChatBotUrl = "";

        // TOTP
        public static bool TOTP = false;

        public static Dictionary<int, string> IdAndQuestionDic = new Dictionary<int, string>();
        public static string _registrationDetail;
        /// <summary>
        /// This base time and UnixBaseTime below are built with DateTimeKind.Unspecified, so they
        /// carry no UTC or local meaning of their own.
        /// </summary>
        public static DateTime NseBaseTime = new DateTime(1980, 01, 01, 0, 0, 0);
        public static DateTime UnixBaseTime = new DateTime(1970, 01, 01, 0, 0, 0, 0);
        public static Dictionary<string, string> profiledetails = new Dictionary<string, string>();
        public static bool ReconcileFlag = false;
        public static bool AlertPromptFlag = false;
        public static bool SaveLayoutFlag = false;
        public static bool SaveChartsFlag = false;
        /// <summary>
        /// Assigned only inside loadini, from use_local.
        /// </summary>
        public static bool localdb;
        public static DateTime LatestCurrentTime;
        public static bool MarketWatchFlag = false;
        public static bool InQtyFlag = true;
        public static bool InLotsFlag = false;
        public static bool SnapQuoteResizeFlag = false;
        public static bool SemilogScaleFlag = false;
        public static bool XGridFlag = true;
        public static bool YGridFlag = true;
        public static bool PanelSeparatorFlag = true;
        public static bool ThreeDStyleFlag = true;

        // Charts Studies
        public static bool DarvasBoxFlag = true;
        public static bool VolumePanelFlag = true;
        public static bool CrossHairFlag = true;
        public static bool DataBoxFlag = true;
        public static bool DaySeparatorFlag = true;

        // Pivot Studies 
        public static bool PivotLinesFlag = true;
        public static bool BasicPivot = true;
        public static bool CamarillaPivot = true;
        public static bool FibonacciPivot = true;
        public static bool WoodiesPivot = true;

        public static bool QuickOrderPanelFlag = true;
        public static bool ConfirmationQloFlag = true;
        public static bool DefaultTemplateFlag = false;
        public static bool RboTemplate1Flag = true;
        public static bool RboTemplate2Flag = true;
        public static bool RboTemplate3Flag = true;
        public static bool EnableBtnSearch3Flag = false;
        public static bool EnableBtnSearch2Flag = false;
        public static bool EnableBtnSearch1Flag = false;
        public static int IntervalIntraday = 1;
        public static int AllMwScripCount = 50;
        public static Color MwupPrice = Color.LimeGreen;
        public static Color MwdownPrice = Color.Tomato;
        public static int ChartToolsThick = 2;
        public static bool ToolbarFloating = false;
        public static bool QuickLimitOrderFlag = true;
        public static bool DefaultMwPopout = false;
        /// <summary>
        /// Maps a key to a time zone string. LoadTimeZones fills it from SymbolInfo.dat, and
        /// SaveTimeZones writes it back in the same key,value line format.
        /// </summary>
        internal static Dictionary<string, string> symbolTimeZones = new Dictionary<string, string>();
        public static long Timeout = 360000000;
        /// <summary>
        /// Maps a month abbreviation to a single character. JAN to SEP become '1' to '9', and OCT,
        /// NOV and DEC become 'O', 'N' and 'D', so "OCT" gives 'O'.
        /// </summary>
        public static Dictionary<string, char> BfoMonthMapping = new Dictionary<string, char>
            { { "JAN", '1' }, { "FEB", '2' }, { "MAR", '3' }, { "APR", '4' }, { "MAY", '5' }, { "JUN", '6' }, { "JUL", '7' }, { "AUG", '8' }, { "SEP", '9' }, { "OCT", 'O' }, { "NOV", 'N' }, { "DEC", 'D' } };
        /// <summary>
        /// Maps 1 to 4 onto 'A' to 'D' and maps 5 onto '5'. Any other key is absent, so an indexer
        /// lookup would throw KeyNotFoundException.
        /// </summary>
        public static Dictionary<int, char> BfoWeekExpiryMapping = new Dictionary<int, char> { { 1, 'A' }, { 2, 'B' }, { 3, 'C' }, { 4, 'D' }, { 5, '5' } };

        /// <summary>
        /// This and the following column lists are string name lists in a fixed order. Entries
        /// differ per list by prefix (P, tb_, fv_, ob_), so a name from one list does not match
        /// another list.
        /// </summary>
        internal static List<string> ColumnList = new List<string> { "TradingSymbol", "Last", "BidSize", "Bid", "Ask", "AskSize", "LTQ", "Open", "High", "Low", "PrevClose", "ChangePercentage", "Volume", "OpenInterest", "Symbol", "SeriesExpiry", "StrikePrice", "AverageTradePrice", "TotalBidQty", "TotalAskQty", "ExpiryDate", "InstrumentName", "Exchange", "UpperCktPrice", "LowerCktPrice", "Token", "Market", "OptionType", "LotQuantity", "lastTradeDate", "lastTradeTime", "lastUpdateTime", "movingAvgPrice", "netChange", "Chart" };
        internal static List<string> AdminPosColumnList = new List<string> { "ExchangeSeg", "accountId", "EntityName", "productType", "tradingSymbol", "NetBuyQty", "overallBuyAvgPrice", "NetSellQty", "overallSellAvgPrice", "NetQty", "LastTradedPrice", "PreviousClose", "MarkToMarket", "NetBuyValue", "NetSellValue", "NetValue", "UnRealizedM2M", "BuyQty", "BuyValue", "SellQty", "SellValue", "CfBuyQty", "CfSellQty", "CfBuyAmount", "CfSellAmount", "RealizedM2M", "PosHoldType" };
        internal static List<string> TradeBookColumnList = new List<string> { "tb_exchange", "tb_trdSymbol", "tb_instruToken", "tb_txnType", "tb_productType", "tb_tradedQty", "tb_trdPrice", "tb_updateTime", "tb_trdId", "tb_omsOrderId", "tb_exchangeOrderId" };
        internal static List<string> OrderBookPendingColumnList = new List<string> { "PExchange", "PProductType", "PTradingSymbol", "POrderType", "PBuySell", "PTotalQuantity", "PPendingQuantity", "PDisclosedQuantity", "PPrice", "PTriggerPrice", "PStatus", "PRejectionReason", "PAveragePrice", "PUpdateTime", "POmsOrderId", "PExchangeOrderId", "PUserID", "PClientId" };
        internal static List<string> OrderBookCompletedColumnList = new List<string> { "Exchange", "ProductType", "TradingSymbol", "OrderType", "BuySell", "InitialQuantity", "TotalQuantity", "TradedQuantity", "DisclosedQuantity", "Price", "TriggerPrice", "Status", "RejectionReason", "AveragePrice", "UpdateTime", "OmsOrderId", "ExchangeOrderId", "UserId", "ClientId" };
        internal static List<string> CashPositionColumnList = new List<string> { "fv_LedgerBal", "fv_CollVal", "fv_Payin", "fv_Payout", "fv_DirectColl", "fv_Adhoc", "fv_SpanMrgn", "fv_ExposureMrgn", "fv_FnoSpreadbenefit", "fv_CurrSpreadBenefit", "fv_NetOptPremium", "fv_CncMrgn", "fv_NrmlMisSplMrgn", "fv_COMrgn", "fv_BOMrgn", "fv_RealisedMtm", "fv_UnrealisedLoss", "fv_OtherMrgn", "fv_MtfMrgn" };
        internal static List<string> StockHoldingColumnList = new List<string> { "ob_Exchange", "ob_symbol", "ob_clientid", "ob_productcode", "ob_collateraltype", "ob_Qty", "ob_usedqty", "ob_t1qty", "ob_price", "ob_haircut", "ob_targetproduct", "ob_LastTradedPrice", "ob_nsevaluation", "ob_TotalPnlNse", "ob_collateralQty", "ob_collateralupdateqty", "ob_holdingupdateqty", "ob_withheldholdingqty", "ob_withheldcollateralqty", "ob_bseltp", "ob_bseltpvaluation", "ob_scriptcode", "ob_nsedaymtm", "ob_bsedaymtm", "ob_nsepercentchange", "ob_bsepercentchange", "ob_nsenetchange", "ob_bsenetchange" };

        /// <summary>
        /// Starts empty.
        /// </summary>
        public static List<string> UserExchangeList = new List<string>();
        /// <summary>
        /// Each key maps to itself.
        /// </summary>
        public static Dictionary<string, string> ExchangeMap = new Dictionary<string, string>
            { { "NSE", "NSE" }, { "NFO", "NFO" }, { "BSE", "BSE" }, { "BFO", "BFO" }, { "MCX", "MCX" }, { "CDS", "CDS" } };
        public static Dictionary<string, string> ComboBoxExchangeMap = new Dictionary<string, string> { { "BFO", "BFO" }, { "BSE", "BSE" }, { "CDS", "CDS" }, { "MCX", "MCX" }, { "NFO", "NFO" }, { "NSE", "NSE" } };
        /// <summary>
        /// readonly fixes only the dictionary reference. Its entries can still be added, changed or
        /// removed.
        /// </summary>
        public static readonly Dictionary<string, double> MIndexL = new Dictionary<string, double>();
        /// <summary>
        /// Each exchange starts at 0.
        /// </summary>
        public static Dictionary<string, int> ContractDownloadFlag = new Dictionary<string, int>
            { { "NSE", 0 }, { "NFO", 0 }, { "BSE", 0 }, { "BFO", 0 }, { "MCX", 0 }, { "CDS", 0 } };
        /// <summary>
        /// The order matches the Month enum below, so a list index plus one equals the enum value,
        /// for example "MAR" at index 2 and Month.MAR = 3.
        /// </summary>
        public static List<string> Months = new List<string> { "JAN", "FEB", "MAR", "APR", "MAY", "JUN", "JUL", "AUG", "SEP", "OCT", "NOV", "DEC" };

        /// <summary>
        /// Maps an indicator display name to a type-name string. Some names share a value, for
        /// example "Average True Range" and "True Range" both map to "indTrueRange".
        /// </summary>
        public static Dictionary<string, string> IndicatorPiStockChartxMap = new Dictionary<string, string>
        {
            { "Accumulative Swing Index", "indAccumulativeSwingIndex" }, { "Aroon", "indAroon" }, { "Aroon Oscillator", "indAroonOscillator" }, { "Average True Range", "indTrueRange" },
            { "Bollinger Bands", "indBollingerBands" }, { "Center of Gravity", "indCenterOfGravity" }, { "Chaikin Money Flow", "indChaikinMoneyFlow" }, { "Chaikin Volatility", "indChaikinVolatility" }, { "Chande Forecast Oscillator", "indChandeForecastOscillator" }, { "Chande Momentum Oscillator", "indChandeMomentumOscillator" }, { "Commodity Channel Index", "indCommodityChannelIndex" }, { "Comparative RSI", "indComparativeRelativeStrength" }, { "Coppock Curve", "indCoppockCurve" }, { "Detrended Price Oscillator", "indDetrendedPriceOscillator" }, { "Directional Movement System", "indDirectionalMovementSystem" }, { "Donchian Channel", "indPrimeNumberBands" }, { "Ease Of Movement", "indEaseOfMovement" }, { "Ehler Fisher Transform", "indEhlerFisherTransform" }, { "Elder Force Index", "indElderForceIndex" }, { "Elder Ray Bear Power", "indElderRayBearPower" }, { "Elder Ray Bull Power", "indElderRayBullPower" }, { "Elder Thermometer", "indElderThermometer" }, { "Exponential Moving Average", "indExponentialMovingAverage" }, { "Fractal Chaos Bands", "indFractalChaosBands" }, { "Fractal Chaos Oscillator", "indFractalChaosOscillator" }, { "Gopalakrishnan Range Index", "indGopalakrishnanRangeIndex" }, { "High Minus Low", "indHighMinusLow" }, { "High/Low Bands", "indHighLowBands" }, { "Historical Volatility", "indHistoricalVolatility" }, { "Hull Moving Average", "indWeightedMovingAverage" }, { "Ichimoku Clouds", "indStochasticMomentumIndex" }, { "Intraday Momentum Index", "indIntradayMomentumIndex" }, { "Keltner Channel", "indKeltnerChannel" }, { "Klinger Volume Oscillator", "indKlingerVolumeOscillator" }, { "Linear Regression Forecast", "indLinearRegressionForecast" }, { "Linear Regression Intercept", "indLinearRegressionIntercept" }, { "Linear Regression R-Squared", "indLinearRegressionRSquared" }, { "Linear Regression Slope", "indLinearRegressionSlope" }, { "MACD", "indMACD" }, { "MACD Histogram", "indMACDHistogram" }, { "Market Facilitation Index", "indMarketFacilitationIndex" }, { "Mass Index", "indMassIndex" }, { "Median Price", "indMedian" }, { "Momentum Oscillator", "indMomentumOscillator" }, { "Money Flow Index", "indMoneyFlowIndex" }, { "Moving Average Envelope", "indMovingAverageEnvelope" }, { "Negative Volume Index", "indNegativeVolumeIndex" }, { "On Balance Volume", "indOnBalanceVolume" }, { "Parabolic SAR", "indParabolicSAR" }, { "Performance Index", "indPerformanceIndex" }, { "Positive Volume Index", "indPositiveVolumeIndex" }, { "Pretty Good Oscillator", "indPrettyGoodOscillator" }, { "Price Oscillator", "indPriceOscillator" }, { "Price ROC", "indVolumeROC" }, { "Price Volume Trend", "indPriceVolumeTrend" }, { "Prime Number Bands", "indPrimeNumberBands" }, { "Prime Number Oscillator", "indPrimeNumberOscillator" }, { "QStick", "indQStick" }, { "Rainbow Oscillator", "indRainbowOscillator" }, { "Random Walk Index", "indRandomWalkIndex" }, { "RAVI", "indRAVI" }, { "Relative Strength Index", "indRelativeStrengthIndex" }, { "Schaff Trend Cycle", "indSchaffTrendCycle" }, { "Simple Moving Average", "indSimpleMovingAverage" }, { "Standard Deviation", "indStandardDeviation" }, { "STARC", "indSTARC" }, { "Stochastic Momentum Index", "indStochasticMomentumIndex" }, { "Stochastic Oscillator", "indStochasticOscillator" }, { "Supertrend", "indSchaffTrendCycle" }, { "Swing Index", "indSwingIndex" }, { "Trade Volume Index", "indTradeVolumeIndex" }, { "Time Series Moving Average", "indTimeSeriesMovingAverage" }, { "Triangular Moving Average", "indTriangularMovingAverage" }, { "TRIX", "indTRIX" }, { "True Range", "indTrueRange" }, { "Twiggs Money Flow", "indTwiggsMoneyFlow" }, { "Typical Price", "indTypicalPrice" }, { "Ultimate Oscillator", "indUltimateOscillator" }, { "Variable Moving Average", "indVariableMovingAverage" }, { "Vertical Horizontal Filter", "indVerticalHorizontalFilter" }, { "VIDYA Moving Average", "indVIDYA" }, { "Volume Oscillator", "indVolumeOscillator" }, { "Volume ROC", "indVolumeROC" }, { "Volume Weighted Moving Average", "indHighLowBands" }, { "Weighted Close", "indWeightedClose" }, { "Weighted Moving Average", "indWeightedMovingAverage" }, { "Welles Wilder Smoothing", "indWellesWilderSmoothing" }, { "Williams %R", "indWilliamsPctR" }, { "Williams Accumulation Distribution", "indWilliamsAccumulationDistribution" }
        };
        /// <summary>
        /// Maps the same style of indicator display names to short labels, for example "Relative
        /// Strength Index" to "RSI".
        /// </summary>
        public static Dictionary<string, string> IndicatorNameMapped = new Dictionary<string, string>
        {
            { "Accumulative Swing Index", "ACC SWING" }, { "Aroon", "AROON" }, { "Aroon Oscillator", "AROON OSC" }, { "Bollinger Bands", "BB" }, { "Center of Gravity", "COG" }, { "Chaikin Money Flow", "CHAIKIN MF" }, { "Chaikin Volatility", "CHAIKIN VOL" }, { "Chande Forecast Oscillator", "CHANDE FCST" }, { "Chande Momentum Oscillator", "CHANDE MTM" }, { "Commodity Channel Index", "CCI" }, { "Comparative RSI", "CRS" }, { "Coppock Curve", "COPPOCK" }, { "Detrended Price Oscillator", "DETRENDED" }, { "Directional Movement System", "DMS" }, { "Donchian Channel", "DC" }, { "Ease Of Movement", "EOM" }, { "Ehler Fisher Transform", "EHLER FISHER" }, { "Elder Force Index", "ELDER FI" }, { "Elder Ray Bear Power", "ELDER BEAR" }, { "Elder Ray Bull Power", "ELDER BULL" }, { "Elder Thermometer", "ELDER THERMO" }, { "Exponential Moving Average", "EMA" }, { "Fractal Chaos Bands", "FCB" }, { "Fractal Chaos Oscillator", "FCO" }, { "Gopalakrishnan Range Index", "GOPAL RI" }, { "High Minus Low", "HIGH-LOW" }, { "High/Low Bands", "HLB" }, { "Historical Volatility", "HIST VOL" }, { "Hull Moving Average", "HMA" }, { "Intraday Momentum Index", "INTRADAY MTM" }, { "Ichimoku Clouds", "IC" }, { "Keltner Channel", "KELTNER" }, { "Klinger Volume Oscillator", "KLINGER" }, { "Linear Regression Forecast", "LR FCST" }, { "Linear Regression Intercept", "LR INCPT" }, { "Linear Regression R-Squared", "LR R2" }, { "Linear Regression Slope", "LR SLOPE" }, { "MACD", "MACD" }, { "MACD Histogram", "MACD HIST" }, { "Market Facilitation Index", "MARKET FI" }, { "Mass Index", "MASS IDX" }, { "Median Price", "MED PRICE" }, { "Momentum Oscillator", "MOMENTUM" }, { "Money Flow Index", "M FLOW" }, { "Moving Average Envelope", "MA ENV" }, { "Negative Volume Index", "NEG VOL" }, { "On Balance Volume", "BAL VOL" }, { "Parabolic SAR", "PSAR" }, { "Performance Index", "PERFORMANCE IDX" }, { "Positive Volume Index", "+ VOL IDX" }, { "Pretty Good Oscillator", "PRETTY GOOD" }, { "Price Oscillator", "PRICE OSC" }, { "Price ROC", "PRICE ROC" }, { "Price Volume Trend", "PRICE VOL" }, { "Prime Number Bands", "PNB" }, { "Prime Number Oscillator", "PNO" }, { "QStick", "QSTICK" }, { "Rainbow Oscillator", "RAINBOW" }, { "Random Walk Index", "RWI" }, { "RAVI", "RAVI" }, { "Relative Strength Index", "RSI" }, { "Schaff Trend Cycle", "SCHAFF" }, { "Simple Moving Average", "SMA" }, { "Standard Deviation", "SD" }, { "STARC", "STARC" }, { "Stochastic Momentum Index", "STCH MTM" }, { "Stochastic Oscillator", "STOCH " }, { "Supertrend", "STR" }, { "Swing Index", "SWING" }, { "Trade Volume Index", "TRADE VOL" }, { "Time Series Moving Average", "TIME MA" }, { "Triangular Moving Average", "TRIANGULAR MA" }, { "TRIX", "TRIX" }, { "True Range", "TR" }, { "Average True Range", "ATR" }, { "Twiggs Money Flow", "TWIGGS" }, { "Typical Price", "TP" }, { "Ultimate Oscillator", "ULTIMATE" }, { "Variable Moving Average", "VMA" }, { "Vertical Horizontal Filter", "VERTICAL HF" }, { "VIDYA Moving Average", "VIDYA" }, { "Volume Oscillator", "VOLUME OSC" }, { "Volume ROC", "VOLUME ROC" }, { "Volume Weighted Moving Average", "VWMA" }, { "Weighted Close", "WEIGHTED" }, { "Weighted Moving Average", "WEIGHTED MA" }, { "Welles Wilder Smoothing", "WELLES" }, { "Williams %R", "WPR" }, { "Williams Accumulation Distribution", "W ACC DIST" }
        };

        /// <summary>
        /// The allowed interval counts for minute, hour and week charts, in ascending order.
        /// </summary>
        public static List<int> ChartMinuteTimeFrame = new List<int> { 1, 2, 3, 4, 5, 10, 15, 20, 30 };
        public static List<int> ChartHourTimeFrame = new List<int> { 1, 2, 4, 6, 8 };
        public static List<int> ChartWeekTimeFrame = new List<int> { 1, 2, 4 };
        /// <summary>
        /// Every exchange uses the Unix epoch shifted forward by 5 hours 30 minutes. Adding a count
        /// of epoch seconds therefore gives wall-clock time at +05:30: 3600 seconds gives 06:30 on
        /// the base day.
        /// </summary>
        public static Dictionary<string, DateTime> ExchangeBaseTime = new Dictionary<string, DateTime>
            { { "NSE", new DateTime(1970, 1, 1, 5, 30, 0) }, { "NFO", new DateTime(1970, 1, 1, 5, 30, 0) }, { "CDS", new DateTime(1970, 1, 1, 5, 30, 0) }, { "MCX", new DateTime(1970, 1, 1, 5, 30, 0) }, { "BSE", new DateTime(1970, 1, 1, 5, 30, 0) }, { "BFO", new DateTime(1970, 1, 1, 5, 30, 0) } };

        #endregion Internal Field Constants

        #region Private Fields
        /// <summary>
        /// Set by CheckUpdateIsavailable from the remote update file. UpdateApp treats 1 as
        /// critical, treats 0 and 2 as optional, and shows 2 only when an update was explicitly
        /// requested.
        /// </summary>
        private static int _updatetype;
        /// <summary>
        /// The update link read from the remote file and passed to the PiUpdater dialog.
        /// </summary>
        private static string _piUpdateLink;

        //Constant for Configuration
        public const string estTimeZone = "Eastern Standard Time";
        /// <summary>
        /// This constant and estTimeZone hold Windows time zone IDs of the kind accepted by
        /// TimeZoneInfo.FindSystemTimeZoneById.
        /// </summary>
        public const string cstTimeZone = "Central Standard Time";

        #endregion Private Fields

        #region Internal Methods
        /// <summary>
        /// Reads client.ini, when present, into the link, server and flag fields. It then downloads
        /// a whitespace-separated updater file from the winser host to override data_server, and in
        /// live mode also feed_server. Only the live branch goes on to check for updates. If
        /// client.ini is missing, nothing changes. A LIVE value that Convert.ToBoolean cannot parse
        /// throws out of this method, because that call sits outside the try blocks.
        /// </summary>
        private static void loadini()
        {
            // A bare file name, so it resolves against the current working directory rather than
            // the executable's folder.
            const string fileName = "client.ini";
            if (File.Exists(fileName))
            {
                IniFile iniFile = new IniFile();
                iniFile.Load(fileName);

                // Convert.ToBoolean accepts only "True" or "False" in any letter case and returns
                // false for a null string. Any other text throws FormatException.
                IsLive = Convert.ToBoolean(iniFile.GetKeyValue("LIVE", "VALUE"));

                _sebiLink = iniFile.GetKeyValue("URL_SEBI", "VALUE");
                _bseLink = iniFile.GetKeyValue("URL_BSE", "VALUE");
                _nseLink = iniFile.GetKeyValue("URL_NSE", "VALUE");
                _mcxLink = iniFile.GetKeyValue("URL_MCX", "VALUE");
                _fmcLink = iniFile.GetKeyValue("URL_FMC", "VALUE");
                // The only link in this group that is fixed in code rather than read from the ini
                // file.
                _piQALink = "http://brokere.example/connect/category/trade/pi-trade";
                _optcalc = iniFile.GetKeyValue("URL_OptCal", "VALUE");
                _corporateActionLink = iniFile.GetKeyValue("URL_Forthcoming_Corporate_Actions", "VALUE");
                _masterLink = iniFile.GetKeyValue("URL_LINK", "VALUE");
                _newListingLink = iniFile.GetKeyValue("URL_New_Listing", "VALUE");
                ServerIp = iniFile.GetKeyValue("ENV_SETTINGS", "DATA_SERVER_ADDR");
                // This overwrites any value the caller preset, such as the one the sas profile
                // assigns, whenever client.ini exists.
                winser = iniFile.GetKeyValue("ENV_SETTINGS", "SERVER_ADDR");
                _brokerId = iniFile.GetKeyValue("BROKER ID", "DETAILS");
                _registrationDetail = iniFile.GetKeyValue("REGISTRATION DETAILS", "DETAILS");
                // A plain string comparison, so "TRUE" is the only value that turns the flag on.
                PUser = iniFile.GetKeyValue("BRIDGE", "VALUE") == "TRUE";
                localdb = use_local;
                // Test mode downloads a different file and reads only the "api" entry, and it
                // never runs the update check.
                if (!IsLive)
                {
                    string url12 = @"http://" + winser + @"/updater/charttest.txt";
                    // Any failure in this block abandons the remaining tokens but keeps values
                    // already assigned. That includes a 5-second timeout, a token that contains
                    // "api" but no '#', or a value that is not a valid absolute URI.
                    try
                    {
                        // The timeout is in milliseconds, so the request gives up after five
                        // seconds.
                        WebRequest request = WebRequest.Create(url12);
                        request.Timeout = 5000;
                        Stream dataStream = request.GetResponse().GetResponseStream();
                        using StreamReader fileReader = new StreamReader(dataStream ?? throw new InvalidOperationException());
                        string linedata = fileReader.ReadToEnd();
                        // With no arguments, Split breaks on every whitespace character, so a \r\n
                        // line ending produces an empty entry between the two pieces.
                        string[] lines = linedata.Split();
                        foreach (string tem in lines)
                        {
                            // Skips the empty entries that adjacent whitespace characters produce.
                            if (!string.IsNullOrEmpty(tem))
                            {
                                // Each entry is name#value. val[1] is the text after the first '#'
                                // and before any second one.
                                string[] val = tem.Split(Convert.ToChar("#"));

                                // This is a substring test, so any entry containing "api" anywhere
                                // in its text matches. A later matching entry overwrites an
                                // earlier one.
                                if (tem.Contains("api"))
                                {
                                    data_server = new Uri(val[1]);
                                }
                            }
                        }
                    }
                    catch
                    {
                        // Igonre
                    }
                }
                else
                {
                    // Live mode reads both the "api" and "feed" entries from this file, then runs
                    // the update check.
                    string url12 = @"http://" + winser + @"/updater/livenew.txt";
                    try
                    {
                        WebRequest request = WebRequest.Create(url12);
                        request.Timeout = 5000;
                        Stream dataStream = request.GetResponse().GetResponseStream();
                        using StreamReader fileReader = new StreamReader(dataStream ?? throw new InvalidOperationException());
                        string linedata = fileReader.ReadToEnd();
                        string[] lines = linedata.Split();
                        foreach (string tem in lines)
                        {
                            if (!string.IsNullOrEmpty(tem))
                            {
                                string[] val = tem.Split(Convert.ToChar("#"));

                                if (tem.Contains("api"))
                                {
                                    data_server = new Uri(val[1]);
                                }
                                // This is a separate test from the "api" check above, so an entry
                                // containing both substrings sets both fields.
                                if (tem.Contains("feed"))
                                {
                                    feed_server = val[1];
                                }
                            }
                        }
                        // Runs only if the download and parsing above succeeded. Passing false
                        // keeps it silent unless an update is found, and type-2 updates are
                        // suppressed.
                        UpdateApp(false);
                    }
                    catch
                    {
                        // Igonre
                    }
                }
            }
        }

        /// <summary>
        /// Runs CheckUpdateIsavailable and, when a newer dated build exists, shows a modal
        /// PiUpdater dialog whose wording depends on _updatetype. When message is true, the user
        /// also sees a box saying no update exists or the check failed. When message is false, both
        /// of those outcomes stay silent.
        /// </summary>
        public static void UpdateApp(bool message = false)
        {
            try
            {
                // Network, parse and index errors thrown here are all swallowed by the catch
                // below.
                var result = CheckUpdateIsavailable();
                if (result)
                {
                    // An update of type 2 is offered only when message is true, meaning the user
                    // asked for the check.
                    if (_updatetype == 2 && !message)
                    {
                        return;
                    }

                    // The using block disposes the dialog once the modal ShowDialog call returns.
                    using (PiUpdater update = new PiUpdater(_piUpdateLink))
                    {
                        // Types 0 and 2 get the optional-update wording. Any value other than 0, 1
                        // or 2 shows the dialog with its designer default texts.
                        if (_updatetype == 0 || _updatetype == 2)
                        {
                            update.PiupdaterText1.Text = "New Update is available.";
                            update.PiupdaterText2.Text = "Do You want to download?";
                            update.piupdaterNo.Text = "Later";
                        }
                        else if (_updatetype == 1)
                        {
                            // For a critical update the second label keeps its default text, and
                            // the decline button is relabelled as exiting the app.
                            update.PiupdaterText1.Text = "Critical Update is available.";
                            update.piupdaterNo.Text = @"Exit " + AppName;
                        }
                        // TopMost keeps the dialog above other windows. That matters when it opens
                        // during startup from loadini.
                        update.StartPosition = FormStartPosition.CenterScreen;
                        update.TopMost = true;
                        update.ShowDialog();
                    }
                }
                else
                {
                    // When no update exists, the user is told only for an explicit check.
                    if (message)
                    {
                        MessageBox.Show(@"This version of " + AppName + " is latest,no new update is available!", AppName);
                    }
                }
            }
            catch (Exception)
            {
                // Catches every exception type, so a server that cannot be reached and a malformed
                // update file produce the same message.
                if (message)
                {
                    MessageBox.Show(@"No " + AppName + " Update is available, please try later!", AppName);
                }
            }
        }

        /// <summary>
        /// Compares the date in a built-in version string against the date in the first entry of
        /// updatenew.txt on the winser host. It stores the second entry as the update link and,
        /// when the remote date is strictly later, the third entry as the update type. Only the
        /// part after the '-' is compared, so the dotted version numbers before it play no role. It
        /// throws on network failure or a malformed file and leaves handling to UpdateApp.
        /// </summary>
        private static bool CheckUpdateIsavailable()
        {
            // Index 0 is the dotted version and index 1 the ddMMyyyy date used in the comparison.
            var versionInfo = "1.0.0.0-01052023".Split(Convert.ToChar("-"));
            WebRequest request1 = WebRequest.Create(@"http://" + winser + @"/updater/updatenew.txt");
            request1.Timeout = 5000;
            // GetResponse throws WebException when the request fails or passes the 5000 ms
            // timeout.
            var dataStream1 = request1.GetResponse().GetResponseStream();
            using var fileReader1 = new StreamReader(dataStream1 ?? throw new InvalidOperationException());
            var linedata1 = fileReader1.ReadToEnd();
            // As in loadini, this splits on each whitespace character, so lines1[1] and lines1[2]
            // are the second and third whitespace-separated entries.
            var lines1 = linedata1.Split();
            var versionInfo1 = lines1[0].Split(Convert.ToChar("-"));
            // Assigned before the date comparison, so the link is replaced even when no update
            // follows.
            _piUpdateLink = lines1[1];
            // ParseExact with InvariantCulture requires exactly two-digit day, two-digit month and
            // four-digit year, otherwise it throws FormatException.
            var time = DateTime.ParseExact(versionInfo[1], "ddMMyyyy", CultureInfo.InvariantCulture);
            var time1 = DateTime.ParseExact(versionInfo1[1], "ddMMyyyy", CultureInfo.InvariantCulture);
            // A strict comparison: an equal remote date counts as no update.
            if (time < time1)
            {
                // Convert.ToInt16 throws when the third entry is missing or not numeric, and the
                // exception propagates to UpdateApp.
                _updatetype = Convert.ToInt16(lines1[2]);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Selects a profile by exact, case-sensitive key and fills branding, endpoints and feed
        /// URLs. BrokerName is recorded for any input. An unknown key sets only AppName, and every
        /// other field keeps its initializer. Only telritra and sas call loadini, and they call it
        /// after presetting data_server and feed_server so that ini and remote values can override
        /// them. REG_DETAILS, AboutText and WebServiceUrl are set afterwards, so loadini cannot
        /// change them.
        /// </summary>
        public static void SetClientVariables(string brokerName)
        {
            BrokerName = brokerName;
            switch (brokerName)
            {
                case "telritra":
                    {
                        AppName = "Brokera Terminal";

                        // Path.Combine with one argument returns that argument unchanged. The
                        // check looks for Brokers\<brokerName>\app.ico beside the executing
                        // assembly, and when the file is absent IconPath keeps its relative
                        // default.
                        if (new FileInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location))
                            + "\\Brokers\\" + "\\" + brokerName + "\\app.ico").Exists)
                        {
                            IconPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location))
                            + "\\Brokers\\" + "\\" + brokerName + "\\app.ico";
                        }
                        if (new FileInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location))
                            + "\\Brokers\\" + "\\" + brokerName + "\\splash.png").Exists)
                        {
                            Splash = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location))
                            + "\\Brokers\\" + "\\" + brokerName + "\\splash.png";
                        }

                        // These are fallbacks. loadini may replace data_server, and in live mode
                        // feed_server too.
                        data_server = new Uri(@"https://app1.brokera.example");
                        feed_server = @"feed.brokera.example";
                        data_port = "5021";
                        ServerPort = Convert.ToInt32(data_port);
                        // Must run before the WebServiceUrl line below, which reads the winser
                        // value loadini takes from client.ini.
                        loadini();
                        REG_DETAILS = "Brokera";
                        versiondate = "26/06/2019";
                        AboutText = @"v2.0.0.0";
                        PayInUrl = "";
                        PayOutUrl = "";
                        ChatBotUrl = "https://bot.surbo.io/web-bot/YOUR_BOT_ID";
                        // If client.ini was missing, winser keeps its earlier value, which is
                        // still null on a first call, and the host part of this URL ends up empty.
                        WebServiceUrl = @"http://" + winser + @"/Service.asmx";
                        // The feeds are joined with \r\n into one string, matching the format the
                        // other profiles use.
                        ActiveNewsFeeds = "http://feeds.reuters.com/reuters/businessNews?format=xml\r\n" +
                                          "http://feeds.marketwatch.com/marketwatch/bulletins?format=xml\r\n" +
                                          "http://feeds.marketwatch.com/marketwatch/realtimeheadlines/\r\n" +
                                          "http://news.google.com/?ned=us&amp;amp;topic=b&amp;amp;output=rss";
                        break;
                    }

                case "sas":
                    {
                        AppName = "Alpha Trader";

                        if (new FileInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location))
                            + "\\Brokers\\" + "\\" + brokerName + "\\app.ico").Exists)
                        {
                            IconPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location))
                            + "\\Brokers\\" + "\\" + brokerName + "\\app.ico";
                        }
                        if (new FileInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location))
                            + "\\Brokers\\" + "\\" + brokerName + "\\splash.png").Exists)
                        {
                            Splash = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location))
                            + "\\Brokers\\" + "\\" + brokerName + "\\splash.png";
                        }

                        data_server = new Uri(@"https://alpha.brokerb.example");
                        feed_server = @"alpha.brokerb.example";
                        data_port = "5021";
                        ServerPort = Convert.ToInt32(data_port);
                        // Preset before loadini, but client.ini's SERVER_ADDR replaces it whenever
                        // that file exists.
                        winser = "alpha1.brokerb.example";
                        loadini();
                        REG_DETAILS = "Brokerb";
                        versiondate = "24/07/2023";
                        AboutText = "v1.0.0.0";
                        PayInUrl = "http://trade.brokerb.example/Brokerb/Bank/Payin_inter.jsp?sAccountId=";
                        PayOutUrl = "http://203.0.113.10:8085/payweb/payweb";
                        WebServiceUrl = @"http://" + winser + @"/Service.asmx";
                        ActiveNewsFeeds = "http://www.forbes.com/business/index.xml\r\n" +
                                          "http://www.forbes.com/markets/index.xml\r\n" +
                                          "http://rss.businessweek.com/bw_rss/bwdaily\r\n" +
                                          "http://rss.businessweek.com/bw_rss/bwdaily\r\n" +
                                          "http://rss.businessweek.com/bw_rss/asiaindex";
                        break;
                    }

                // This and the remaining named profiles skip loadini. IsLive, winser, data_server
                // and ServerPort therefore keep whatever values they already had.
                case "bma":
                    {
                        AppName = "Brokerc Terminal";

                        if (new FileInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location))
                            + "\\Brokers\\" + "\\" + brokerName + "\\app.ico").Exists)
                        {
                            IconPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location))
                            + "\\Brokers\\" + "\\" + brokerName + "\\app.ico";
                        }
                        if (new FileInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location))
                            + "\\Brokers\\" + "\\" + brokerName + "\\splash.png").Exists)
                        {
                            Splash = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location))
                            + "\\Brokers\\" + "\\" + brokerName + "\\splash.png";
                        }

                        // Set only as text here. ServerPort is not derived from it in this branch.
                        data_port = "5003";
                        host_name = "203.0.113.11";
                        bkp_host_name = "zenberix.brokerc.example";

                        MML_DOMAIN_NAME = "brokerc_prod";
                        MML_LOC_BROK_ADDR = "zenberix.brokerc.example:64101";
                        MML_DMN_SRVR_ADDR = "zenberix.brokerc.example:65000";
                        MML_DS_FO_ADDR = "zenberix.brokerc.example:65000";
                        MML_LIC_SRVR_ADDR = "zenberix.brokerc.example:56000";

                        INT_DD_NAME = "services_mac";
                        BCAST_DD_NAME = "tplant_tl_mac";
                        REG_DETAILS = "BROKERC";
                        AboutText = @"v1.0.0.0";
                        PayInUrl = "https://tradeon.brokerc.example/BrokercWealth/Trade/Hold_FundsExe.jsp?sAccountId=";
                        PayOutUrl = "http://class.brokerc.example/";
                        WebServiceUrl = @"http://tradenext.brokerc.example/service.asmx";
                        ActiveNewsFeeds = "http://www.forbes.com/business/index.xml\r\n" +
                                          "http://www.forbes.com/markets/index.xml\r\n" +
                                          "http://rss.businessweek.com/bw_rss/bwdaily\r\n" +
                                          "http://rss.businessweek.com/bw_rss/bwdaily\r\n" +
                                          "http://rss.businessweek.com/bw_rss/asiaindex";

                        break;
                    }

                case "dalrivo":
                    {
                        AppName = "Brokerd Terminal";

                        if (new FileInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location))
                            + "\\Brokers\\" + "\\" + brokerName + "\\app.ico").Exists)
                        {
                            IconPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location))
                            + "\\Brokers\\" + "\\" + brokerName + "\\app.ico";
                        }
                        if (new FileInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location))
                            + "\\Brokers\\" + "\\" + brokerName + "\\splash.png").Exists)
                        {
                            Splash = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location))
                            + "\\Brokers\\" + "\\" + brokerName + "\\splash.png";
                        }

                        data_port = "5005";
                        host_name = "trade.brokerd.example";
                        bkp_host_name = "trade.brokerd.example";

                        MML_DOMAIN_NAME = "xmlapi_domain";
                        MML_LOC_BROK_ADDR = "nestpri.brokerd.example:64101";
                        MML_DMN_SRVR_ADDR = "nestpri.brokerd.example:65000";
                        MML_DS_FO_ADDR = "nestpri.brokerd.example:65000";
                        MML_LIC_SRVR_ADDR = "nestpri.brokerd.example:56000";

                        INT_DD_NAME = "services_xml";
                        BCAST_DD_NAME = "tplant_xml";

                        REG_DETAILS = "BROKERD";
                        AboutText = @"v1.0.0.0";
                        // The only profile that changes the DD types from their "COMPRESS"
                        // defaults.
                        INTDD_TYPE = "NORMAL";
                        BRDDD_TYPE = "NORMAL";
                        PayInUrl = "https://trade.brokerd.example/Brokerd/Trade/GeneratePayinToken.jsp?sAccountId=";
                        PayOutUrl = "https://trade.brokerd.example/Brokerd/Trade/payOutReqEXE.jsp?sAccountId=";
                        WebServiceUrl = @"http://ws.brokerd.example/service.asmx";
                        ActiveNewsFeeds = "http://www.forbes.com/business/index.xml\r\n" +
                                          "http://www.forbes.com/markets/index.xml\r\n" +
                                          "http://rss.businessweek.com/bw_rss/bwdaily\r\n" +
                                          "http://rss.businessweek.com/bw_rss/bwdaily\r\n" +
                                          "http://rss.businessweek.com/bw_rss/asiaindex";
                        break;
                    }

                case "velvivia":
                    {
                        AppName = "Pi";
                        if (new FileInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location))
                            + "\\Brokers\\" + "\\" + brokerName + "\\app.ico").Exists)
                        {
                            IconPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location))
                            + "\\Brokers\\" + "\\" + brokerName + "\\app.ico";
                        }
                        if (new FileInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location))
                            + "\\Brokers\\" + "\\" + brokerName + "\\splash.png").Exists)
                        {
                            Splash = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location))
                            + "\\Brokers\\" + "\\" + brokerName + "\\splash.png";
                        }

                        data_port = "5004";
                        host_name = "piomne.brokere.example";
                        bkp_host_name = "piomne.brokere.example";

                        MML_DOMAIN_NAME = "web_domain";
                        MML_LOC_BROK_ADDR = "piomne.brokere.example:64104";
                        MML_DMN_SRVR_ADDR = "piomne.brokere.example:65000";
                        MML_DS_FO_ADDR = "piomne.brokere.example:65000";
                        MML_LIC_SRVR_ADDR = "piomne.brokere.example:56000";

                        INT_DD_NAME = "services_grp_req_pi";
                        BCAST_DD_NAME = "tplant_grp_pi";

                        REG_DETAILS = "Brokere";
                        versiondate = "11/18/2016";
                        // AboutText is built from versiondate, so the two must be set in this
                        // order.
                        AboutText = @"v1.0.0.6  (" + versiondate + @")";
                        PayInUrl = "https://trade.brokere.example/Brokere/ThirdParty/FundTransferXML.jsp?AcctId=";
                        PayOutUrl = "https://q.brokere.example";
                        WebServiceUrl = @"http://203.0.113.12/service.asmx";
                        ActiveNewsFeeds = "http://brokere.example/connect/blog/rss/all.rss\r\n" +
                                          "http://pulse.brokere.example/feed.php?n=20 \r\n" +
                                          "https://brokere.example/marketintel/Circulars/?format=rss&cat=stocks\r\n" +
                                          "https://brokere.example/marketintel/Bulletin/?format=rss";
                        break;
                    }

                case "fortune":
                    {
                        AppName = "Brokerf ACT";

                        if (new FileInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location))
                            + "\\Brokers\\" + "\\" + brokerName + "\\app.ico").Exists)
                        {
                            IconPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location))
                            + "\\Brokers\\" + "\\" + brokerName + "\\app.ico";
                        }
                        if (new FileInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location))
                            + "\\Brokers\\" + "\\" + brokerName + "\\splash.png").Exists)
                        {
                            Splash = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location))
                            + "\\Brokers\\" + "\\" + brokerName + "\\splash.png";
                        }
                        data_port = "5004";
                        host_name = "203.0.113.13";
                        bkp_host_name = "203.0.113.13";
                        MML_DOMAIN_NAME = "inet_domain";
                        MML_LOC_BROK_ADDR = "203.0.113.13:64104";
                        MML_DMN_SRVR_ADDR = "203.0.113.13:65000";
                        MML_DS_FO_ADDR = "203.0.113.13:65000";
                        MML_LIC_SRVR_ADDR = "203.0.113.13:56000";
                        INT_DD_NAME = "services_grpz";
                        BCAST_DD_NAME = "tplant_grp";
                        REG_DETAILS = "Brokerf";
                        AboutText = @"v1.0.0.0";
                        PayInUrl = "https://trade.brokere.example/Brokere/ThirdParty/FundTransferXML.jsp?AcctId=";
                        PayOutUrl = "https://q.brokere.example";
                        WebServiceUrl = @"http://203.0.113.14:8085/service.asmx";
                        ActiveNewsFeeds = "http://www.forbes.com/business/index.xml\r\n" +
                                          "http://www.forbes.com/markets/index.xml\r\n" +
                                          "http://rss.businessweek.com/bw_rss/bwdaily\r\n" +
                                          "http://rss.businessweek.com/bw_rss/bwdaily\r\n" +
                                          "http://rss.businessweek.com/bw_rss/asiaindex";
                        break;
                    }
                // An unrecognised key keeps every field but AppName and BrokerName at its previous
                // value.
                default:
                    {
                        AppName = "Pi";
                        break;
                    }
            }
        }

        /// <summary>
        /// Rebuilds symbolTimeZones from SymbolInfo.dat in the startup folder, one key,value pair
        /// per line. Any error stops loading silently and keeps the entries read so far: a missing
        /// file leaves the dictionary empty, a line without a comma throws on kvp[1], and a
        /// repeated key throws on Add.
        /// </summary>
        internal static void LoadTimeZones()
        {
            try
            {
                // Clearing first means a failed load never mixes old entries with new ones.
                symbolTimeZones.Clear();
                StreamReader sr1 = new StreamReader(Application.StartupPath + "\\SymbolInfo.dat");
                while (!sr1.EndOfStream)
                {
                    // Only the first two comma-separated fields are used, so for a line "X,Y,Z"
                    // the value stored is "Y" and "Z" is dropped.
                    string[] kvp = sr1.ReadLine().Split(new char[] { ',' });
                    // Dictionary.Add throws ArgumentException on a duplicate key, which ends the
                    // loop through the catch below.
                    symbolTimeZones.Add(kvp[0], kvp[1]);
                }
                sr1.Close();
            }
            catch
            {
                // Ignore
            }
        }

        /// <summary>
        /// Packs the color as 0xAARRGGBB. For A=255, R=1, G=2, B=3 the result is 0xFF010203 =
        /// 4278256131. Shifting 255 left by 24 gives a negative int, and under the default
        /// unchecked arithmetic the uint cast keeps the same bits.
        /// </summary>
        public static uint ColorToUInt(Color color)
        {
            return (uint)((color.A << 24) | (color.R << 16) | (color.G << 8) | (color.B << 0));
        }

        /// <summary>
        /// Overwrites SymbolInfo.dat with one key,value line per entry, the format LoadTimeZones
        /// reads back. A key or value containing a comma will not read back unchanged. Write errors
        /// are ignored.
        /// </summary>
        internal static void SaveTimeZones()
        {
            try
            {
                StreamWriter sw1 = new StreamWriter(Application.StartupPath + "\\SymbolInfo.dat");
                foreach (string key in symbolTimeZones.Keys)
                {
                    sw1.WriteLine(key + "," + symbolTimeZones[key]);
                }
                sw1.Close();
            }
            catch
            {
                //Ignore
            }
        }

        /// <summary>
        /// Downloads a URL as text, bypassing any configured proxy. It returns "" when the stream
        /// is null or a WebException occurs, and any other exception type reaches the caller.
        /// </summary>
        public static string OpenURL(string URL)
        {
            var pageContents = "";
            try
            {
                // Setting Proxy to null makes WebClient connect directly instead of using the
                // system proxy settings.
                using (var webClient = new WebClient { Proxy = null })
                {
                    Stream s = webClient.OpenRead(URL);
                    // A null stream is treated the same as an empty page.
                    if (s == null)
                    {
                        return "";
                    }
                    var readStream = new StreamReader(s);
                    pageContents = readStream.ReadToEnd();
                }
            }
            catch (WebException)
            {
                // pageContents is still "" here, because the assignment above runs only after a
                // successful read.
                return pageContents;
            }

            return pageContents;
        }

        /// <summary>
        /// Creates or truncates contract.log in the given directory and writes the current local
        /// date to it. The directory must already exist, otherwise File.CreateText throws.
        /// </summary>
        public static void WriteContractLog(string directory)
        {
            using (StreamWriter w = File.CreateText(Path.Combine(directory, "contract.log")))
            {
                // The composite format gives a day-month-year line such as 05-03-2024 for the
                // fifth of March.
                w.WriteLine("{0:dd-MM-yyyy}", DateTime.Now);
            }
        }

        //Method to Return the Exchange Start Time
        public static string ReturnExchangeStartTime(string exchange)
        {
            // Any exchange other than CDS or MCX gets this value, including unknown names and
            // null. Times are 24-hour HH:mm strings.
            string startTime = "09:15";
            if (exchange == "CDS")
            {
                startTime = "09:00";
            }
            else if (exchange == "MCX")
            {
                startTime = "10:00";
            }
            return startTime;
        }

        //Method to Return the Exchange End Time
        public static string ReturnExchangeEndTime(string exchange)
        {
            // As with the start time, exchanges other than CDS and MCX fall through to this
            // default.
            string endTime = "15:30";
            if (exchange == "CDS")
            {
                endTime = "17:00";
            }
            else if (exchange == "MCX")
            {
                endTime = "23:55";
            }
            return endTime;
        }

        /// <summary>
        /// A thin wrapper over Newtonsoft.Json with default serializer settings. Parse errors raise
        /// Newtonsoft's exceptions to the caller.
        /// </summary>
        public static T JsonDeserialize<T>(string response)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(response);
        }

        #endregion Internal Methods

        /// <summary>
        /// The values 1 to 12 match DateTime.Month, so (Month)date.Month gives the abbreviation,
        /// for example 10 gives OCT.
        /// </summary>
        public enum Month
        {
            JAN = 1, FEB = 2, MAR = 3, APR = 4, MAY = 5, JUN = 6, JUL = 7, AUG = 8, SEP = 9, OCT = 10, NOV = 11, DEC = 12
        }
    }
}
