using System.Collections.Generic;

namespace GALNOTIA
{
    /// <summary>
    /// Static holder for user profile related information
    /// </summary>
    static internal class UserProfile
    {
        /// <summary>
        /// Userid of the logged in user
        /// </summary>
        public static string LoginId { get; set; }
        /// <summary>
        /// Last logged in Time
        /// </summary>
        public static string LastLoginTime { get; set; }
        /// <summary>
        /// Name of the logged in user
        /// </summary>
        public static string Name { get; set; }
        /// <summary>
        /// Pan Number of the logged in user
        /// </summary>
        public static string PanNumber { get; set; }
        /// <summary>
        /// DMAT Number of the logged in user
        /// </summary>
        public static List<string> DematId = new List<string>();
        public static List<string> Products = new List<string>();
        public static List<string> OrderTypes = new List<string>();
        public static List<string> Exchanges = new List<string>();

        public static List<Dictionary<string, string>> Banks = new List<Dictionary<string, string>>();

        public static Dictionary<string, int> ExchangeCodes = new Dictionary<string, int>();

        public static bool Reset_password = false;
        /// <summary>
        /// Email Id of the logged in user
        /// </summary>
        public static string EmailId { get; set; }
        /// <summary>
        /// Broker Name
        /// </summary>
        public static string BrokerName { get; set; }
        internal class BankDetails
        {
            public string BranchName { get; set; }
            public string BankName { get; set; }
            public string AccontId { get; set; }
        }
        public static List<Dictionary<string, List<string>>> Mws = new List<Dictionary<string, List<string>>>();

        public static List<string> MarketWatchNames = new List<string>();
        public static bool BackOfficeEnabled = false;
    }
}
