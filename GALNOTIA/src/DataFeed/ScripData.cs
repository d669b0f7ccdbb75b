/*
 * Holds one contract's reference data as public fields with no logic. Most values, including
 * dates, margins and units, are text. Circuit limits, warning, freeze and tick_size are decimal,
 * and issue_rate and open_interest are int.
 */
namespace GALNOTIA.DataFeed
{
    public class ScripData
    {
        public string symbol;
        public string series;
        public string board_lot_quantity;
        public string instrument_type;
        public string exchange;
        public string issue_start_date;
        public int issue_rate;
        public string list_date;
        public string nodel_start_date;
        public string nodel_end_time;
        public string book_cls_start_time;
        public string record_date;
        public string remarks;
        public decimal warning;
        public decimal freeze;
        public string readmdate;
        public string expulsion_date;
        public string int_pay_date;
        public string expiry_date;
        public string local_update_time;
        public string price_units;
        public string price_numerator;
        public string quantity_units;
        public string price_denominator;
        public string delivery_units;
        public string general_numerator;
        public string tender_period_start_date;
        public string general_denominator;
        public string tender_period_end_date;
        public string last_trading_date;
        public string other_buy_margin;
        public string dpr;
        public string buy_var_margin;
        public string max_order_size;
        public string price_quotation;
        public decimal lower_circuit_limit;
        public int open_interest;
        public string delivery_end_date;
        public string exposure_margin;
        public string circuit_rating;
        public decimal higher_circuit_limit;
        public string issue_maturity_date;
        public string market_type;
        public string issue_capital;
        /// <summary>
        /// The only field with an initial value: it starts as the text "TRUE" rather than a bool,
        /// while every other field starts null or zero.
        /// </summary>
        public string tradable = "TRUE";
        public string sell_var_margin;
        public string im_spread_benifit;
        public string comments;
        /// <summary>
        /// Defaults to 0 until filled, so dividing a decimal price by it before assignment throws
        /// DivideByZeroException.
        /// </summary>
        public decimal tick_size;
        public string delivery_start_date;
        public string other_sell_margin;
    }
}
