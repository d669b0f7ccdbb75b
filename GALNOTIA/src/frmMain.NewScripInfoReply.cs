/*
 * Applies a scrip-info reply to its matching contract on the UI thread. The reply's exchange code
 * is mapped back to an exchange name, its short code gets any non-zero surveillance indicator
 * appended, and the contract found by trading symbol, or by symbol as a fallback, receives that
 * asset code in ContractDictionary.
 */
using Nevron.UI.WinForm.Controls;
using System;
using System.Windows.Forms;

namespace GALNOTIA
{
    public partial class frmMain : NForm
    {
        private void NewApi_ScripInfoReply(string message)
        {
            if (InvokeRequired)
            {
                // Reposts the call to the UI thread without waiting; the return stops the calling
                // thread from also running the update.
                BeginInvoke(new MethodInvoker(() => NewApi_ScripInfoReply(message)));
                return;
            }

            dynamic jsonResult = Global.JsonDeserialize<dynamic>(message);

            dynamic exchangeTmp = Convert.ToString(jsonResult["result"]["exchange"]);
            // Kept when no ExchangeCodeMap value's string matches the reply's exchange code.
            string exchange = "NSE";

            foreach (var exchangePair in Global.ExchangeCodeMap.Keys)
            {
                if (exchangeTmp == Global.ExchangeCodeMap[exchangePair].ToString())
                {
                    exchange = exchangePair;
                    break;
                }
            }

            dynamic tradingSymbol = Convert.ToString(jsonResult["result"]["trading_symbol"]);
            dynamic ticker = Convert.ToString(jsonResult["result"]["symbol"]);
            dynamic strAssetCode = Convert.ToString(jsonResult["result"]["short_code"]);

            dynamic surveillanceIndicator = Convert.ToString(jsonResult["result"]["surveillance_indicator"]);

            // Example: short code "ABC" with indicator "2" becomes "ABC (2)".
            if (surveillanceIndicator != "0" && !string.IsNullOrEmpty(strAssetCode))
                strAssetCode = strAssetCode + " (" + surveillanceIndicator + ")";

            GALNOTIA.DataFeed.Contract contractNew = m_ctlData.ReturnContractGivenExcgAndTrdSymbol(exchange, tradingSymbol);

            // BSE always falls back to a lookup by symbol, even when the trading symbol matched.
            if (contractNew == null || exchange == "BSE")
            {
                contractNew = m_ctlData.ReturnContractGivenExcgAndTrdSymbol(exchange, ticker);
            }

            // An empty short code leaves the contract untouched.
            if (contractNew != null && !string.IsNullOrEmpty(strAssetCode))
            {
                contractNew.StrAssetCode = strAssetCode;
                ContractDictionary[exchange][contractNew.Token] = contractNew;
            }
        }
    }
}
