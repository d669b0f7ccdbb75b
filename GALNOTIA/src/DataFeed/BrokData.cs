/*
 * Holds a charge breakdown as text only; nothing here sums the parts into total_charges, and any
 * arithmetic needs parsing first.
 */
namespace GALNOTIA.DataFeed {
    public class BrokData {
        public string brokerage;
        public string stt;
        public string gst;
        public string stamp_charges;
        public string transaction_charges;
        public string sebi_chrges_per_crore;
        public string total_charges;
    }
}
