// ReSharper disable once CheckNamespace
namespace GALNOTIA.DataFeed
{
    public class Accounts
    {
        /// <summary>
        /// Client ID
        /// </summary>
        public string StrAccId;
        public string StrAccName;
        public string StrClientStatus;
        /// <summary>
        /// NRI/HUF/INDIVIDUAL/CORPORATE/TRUST
        /// </summary>
        public string StrClientContext;
    }
}
