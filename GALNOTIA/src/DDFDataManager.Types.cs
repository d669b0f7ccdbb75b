/*
 * Holds ctlData's shared lookup state and nested data types for the ddfplus feed. Static
 * dictionaries keyed by string hold string lists, and two lock objects sit beside them. The nested
 * types are a per-symbol simulation record, a Win32 message layout, delegate signatures for
 * ddfplus status and timestamp events, a full quote snapshot and a history-request result.
 */
using System;
using System.Collections.Generic;
using ddfplus;
using Microsoft.Office.Interop.Excel;
using Microsoft.CSharp.RuntimeBinder;
using DataTable = System.Data.DataTable;
using ListViewItem = System.Windows.Forms.ListViewItem;

namespace GALNOTIA
{
	public partial class ctlData : DataManager
	{
		private static readonly object _object = new object();

		/// <summary>
		/// Only this dictionary starts with keys: the three segments nse_cm, bse_cm and mcx_fo,
		/// each with an empty list. The dictionaries below start empty.
		/// </summary>
		public static Dictionary<string,List<string>> IndexExchangeList = new Dictionary<string,List<string>>()
		{
			{ "nse_cm", new List<string>() },
			{ "bse_cm", new List<string>() },
			{ "mcx_fo", new List<string>() }
		};

		private static readonly object _objectDatagridWrite = new object();

		public static readonly Dictionary<string,List<string>> NormOrSpread = new Dictionary<string,List<string>>();

		public static readonly Dictionary<string,List<string>> InstName = new Dictionary<string,List<string>>();

		public static readonly Dictionary<string,List<string>> Symbols = new Dictionary<string,List<string>>();

		public static readonly Dictionary<string,List<string>> TrdSymbols = new Dictionary<string,List<string>>();

		/// <summary>
		/// Unlike the readonly dictionaries above, Expiry and Strike can be replaced as whole
		/// objects, not only filled.
		/// </summary>
		public static Dictionary<string,List<string>> Expiry = new Dictionary<string,List<string>>();

		public static Dictionary<string,List<string>> Strike = new Dictionary<string,List<string>>();
		private class SimulatedSymbol
		{
			public string Symbol;
			public double LastSimPrice;
			public long LastSimVolume;
			public long VolSize;
			public long StartVolume;
			/// <summary>
			/// Sets only Symbol, so the price and volume fields start at zero.
			/// </summary>
			public SimulatedSymbol(string symbol)
			{
				Symbol = symbol;
			}
		}
		/// <summary>
		/// The fields follow the Win32 MSG layout in order, with the point split into pt_x and
		/// pt_y. Reordering or retyping them would break that layout.
		/// </summary>
		private struct MSG
		{
			public IntPtr hwnd;
			public int message;
			public IntPtr wParam;
			public IntPtr lParam;
			public int time;
			public int pt_x;
			public int pt_y;
		}
		/// <summary>
		/// These match handlers taking ddfplus status-change and timestamp event arguments.
		/// </summary>
		private delegate void NewConnectionStatusDelegate(object sender, ddfplus.Net.StatusChangeEventArgs e);
		private delegate void NewTimestampDelegate(object sender, ddfplus.Client.NewTimestampEventArgs e);

		public class PriceUpdate
		{
			public string Key;
			public int Divisor;
			public string DivFormat;
			public int Precision;
			public DateTime TradeDateTime;
			public string TradingSymbol;
			public string StrSymbol;
			public double Price;
			public long Volume;
			public double Bid;
			public long BidSize;
			public double Ask;
			public long AskSize;
			public double OpenPrice;
			public double HighPrice;
			public double LowPrice;
			public double ClosePrice;
			public double PrevClose;
			public double LowPriceRange;
			public double HighPriceRange;
			public double AvgPrice;
			public int TotBuyQuan;
			public int TotSellQuan;
			public double CurrentOpenInterest;
			public double InitialOpenInterest;
			public int LastTradeQty;
			public double YearlyHigh;
			public double YearlyLow;
			public bool SystemWatch;
			public BarData OhlcBarData;
			public string Exchange;
			public int LotQuantity;
			public string IsinCode;
			public string OptionType;
			public string MarketType;
			public DateTime ExpiryDate;
			public string InstrumentName;
			/// <summary>
			/// Nullable so that a missing strike can be told apart from zero. Strike below holds a
			/// separate text form.
			/// </summary>
			public double? StrikePrice;
			public string Strike;
			public string SeriesExpiry;
			public string Symbol;
			public DateTime ExchangeTradeTime;
			public long QtyWindow;
			public double MovingAvg;
			public string Token;
			public bool AddedinMW;
		}
		/// <summary>
		/// Carries the fetched bars in Data, or sets HasError with an ErrorMessage.
		/// </summary>
		public class HistoryRequestAnswer
		{
			public List<BarData> Data;
			public bool HasError;
			public string ErrorMessage;
		}

	}
}
