/*
 * Shows live market data in the snap-quote window and cleans up when the window closes.
 * UpdateSnapQuote takes a depth quote and/or a price update and moves itself onto the UI thread.
 * It scales raw prices by an exchange-specific divisor, fills a five-level buy/sell order book,
 * and then fills one of two label layouts chosen by Global.SnapQuoteResizeFlag. It finishes by
 * calling UpdateAvgValues for the same trading symbol, which totals the main form's position
 * entries into weighted average prices, net quantity and P&L. The fields lastchange, lasttime,
 * lastupdtime and LastOpenInterest carry values from one call to the next, so labels keep their
 * last good text. Dispose saves the window size and position and detaches the feed handlers.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using GALNOTIA.DataFeed;
using Nevron.UI.WinForm.Controls;
using System.Resources;
using System.Reflection;

namespace GALNOTIA.Forms
{
    public partial class frmSnapQuote : NForm
    {
        /// <summary>
        /// Either argument may be null. A call without snap returns before anything is drawn, so
        /// the order book is filled only when a price update comes with the quote. Values that are
        /// zero or negative are skipped, so their cells and labels keep whatever an earlier call
        /// wrote.
        /// </summary>
        public void UpdateSnapQuote(SnapQuote quote, DDFDataManager.PriceUpdate snap)
        {
            // When called from a thread other than the form's own, the call is re-queued with
            // BeginInvoke and this invocation returns at once without waiting. Controls are only
            // touched on the second, UI-thread pass.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => UpdateSnapQuote(quote, snap)));
            }
            else
            {

                if (quote == null && snap == null)
                    return;

                // Identifiers come from the quote when there is one, otherwise from the price
                // update. They key the contract lookup below and the position totals at the end.
                string strexchange = "";
                string IndexTradingSymbol = "";
                string strsymbol = "";
                #region Exchange and Strsymbol
                if (quote != null)
                {
                    IndexTradingSymbol = quote.TrdSymbol;
                    strexchange = quote.StrExchange;
                    strsymbol = quote.StrSymbol;
                }
                else if (snap != null)
                {
                    IndexTradingSymbol = snap.TradingSymbol;
                    strexchange = snap.Exchange;
                    strsymbol = snap.StrSymbol;
                }
                #endregion

                // The scaling settings are stored on snap, so without it nothing below could be
                // formatted.
                if (snap == null)
                    return;

                // CDS prices are divided by 10,000,000 and shown to four decimals. Every other
                // exchange uses a divisor of 100 and two decimals; for example, a raw 123450 shows
                // as 1234.50. These settings are written onto snap itself before any value is
                // formatted.
                if (string.Compare(strexchange, "CDS", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    snap.Divisor = 10000000;
                    snap.Precision = 4;
                    snap.DivFormat = "{0:0.0000}";

                }
                else
                {
                    snap.Divisor = 100;
                    snap.Precision = 2;
                    snap.DivFormat = "{0:0.00}";
                }

                // Looks up the contract by exchange, then by symbol; both keys are expected to be
                // present.
                var currentContract = _main.ContractDictionary[strexchange][strsymbol];

                // The form tracks a single contract, and updates for any other trading symbol are
                // dropped here.
                if (ContractData.StrTrdSymbol != currentContract.StrTrdSymbol)
                    return;

                if (snap.DivFormat == null)
                    return;

                int multiplier = currentContract.LMultiplier;

                // A multiplier of zero or below is treated as 1, so depth prices are never divided
                // by zero or flipped in sign.
                multiplier = multiplier > 0 ? multiplier : 1;

                if (quote != null)
                {
                    // Five rows, one per depth level, are created the first time only. Later calls
                    // overwrite those cells in place.
                    if (BuySideOrderBookGridView.RowCount == 0)
                        BuySideOrderBookGridView.Rows.Add(5);

                    if (SellSideOrderBookGridView.RowCount == 0)
                        SellSideOrderBookGridView.Rows.Add(5);

                    for (int i = 0; i <= 4; i++)
                    {
                        // Depth price is raw / Divisor / multiplier, rounded to Precision. For
                        // example, raw 250050 with divisor 100 and multiplier 1 gives 2500.50.
                        var itemBuy = quote.BestBuyPrice[i];
                        if (itemBuy > 0)
                            BuySideOrderBookGridView.Rows[i].Cells["BestBuyPrice"].Value = string.Format(snap.DivFormat, Math.Round((double)itemBuy / snap.Divisor / multiplier, snap.Precision));

                        // When the exchange name contains MCX, size is shown in lots by dividing
                        // by the contract lot size. For example, 500 with a lot size of 100 shows
                        // 5; other exchanges show the raw size.
                        var itemBuyQty = quote.BestBuySize[i];
                        if (itemBuyQty > 0)
                            BuySideOrderBookGridView.Rows[i].Cells["BestBuySize"].Value = quote.StrExchange.Contains("MCX") ? itemBuyQty / currentContract.LLotSize : itemBuyQty;

                        // BestBuyQuan is written unchanged into the BestBuyQty column.
                        var itemBuyPrice = quote.BestBuyQuan[i];
                        if (itemBuyPrice > 0)
                            BuySideOrderBookGridView.Rows[i].Cells["BestBuyQty"].Value = itemBuyPrice;

                        // Sell levels use the same scaling and lot rules as buy levels, written
                        // into the sell-side grid.
                        var itemSell = quote.BestSellPrice[i];
                        if (itemSell > 0)
                            SellSideOrderBookGridView.Rows[i].Cells["BestSellPrice"].Value = string.Format(snap.DivFormat, Math.Round((double)(itemSell / snap.Divisor / multiplier), snap.Precision));

                        var itemSellQty = quote.BestSellSize[i];
                        if (itemSellQty > 0)
                            SellSideOrderBookGridView.Rows[i].Cells["BestSellSize"].Value = quote.StrExchange.Contains("MCX") ? itemSellQty / currentContract.LLotSize : itemSellQty;

                        var itemsellPrice = quote.BestSellQuan[i];
                        if (itemsellPrice > 0)
                            SellSideOrderBookGridView.Rows[i].Cells["BestSellQty"].Value = itemsellPrice;
                    }
                }

                if (snap != null)
                {
                    // The flag picks the compact layout. Its labels carry their own captions such
                    // as "Open: " and show times as HH:mm:ss. The other layout writes bare values
                    // into separate value labels and shows dates with the times.
                    if (Global.SnapQuoteResizeFlag)
                    {

                        // Open, high, low, close and last price are all divided by Divisor and
                        // rounded to Precision before formatting.
                        if (snap.OpenPrice > 0)
                            Openlbl.Text = "Open: " + string.Format(snap.DivFormat, Math.Round(snap.OpenPrice / snap.Divisor, snap.Precision));

                        if (snap.HighPrice > 0)
                            Highlbl.Text = "High: " + string.Format(snap.DivFormat, Math.Round(snap.HighPrice / snap.Divisor, snap.Precision));

                        if (snap.LowPrice > 0)
                            Lowlbl.Text = "Low: " + string.Format(snap.DivFormat, Math.Round(snap.LowPrice / snap.Divisor, snap.Precision));

                        if (snap.PrevClose > 0)
                            Closelbl.Text = "Close: " + string.Format(snap.DivFormat, Math.Round(snap.PrevClose / snap.Divisor, snap.Precision));

                        // Quantity labels show lots when the contract's Exchange is exactly "MCX",
                        // and raw quantities otherwise. Both are formatted with the invariant
                        // culture.
                        if (snap.LastTradeQty > 0)
                        {
                            if (currentContract.Exchange != "MCX")
                                Ltqlbl.Text = "LTQ: " + snap.LastTradeQty.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            else
                                Ltqlbl.Text = "LTQ: " + (snap.LastTradeQty / currentContract.LLotSize).ToString(System.Globalization.CultureInfo.InvariantCulture);
                        }
                        if (snap.Price > 0)
                            Ltplbl.Text = "LTP: " + string.Format(snap.DivFormat, Math.Round(snap.Price / snap.Divisor, snap.Precision));
                        if (snap.TotBuyQuan > 0)
                        {
                            if (currentContract.Exchange != "MCX")
                                TotalBidQtyLabel.Text = "TBQ: " + snap.TotBuyQuan.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            else
                                TotalBidQtyLabel.Text = "TBQ: " + (snap.TotBuyQuan / currentContract.LLotSize).ToString(System.Globalization.CultureInfo.InvariantCulture);
                        }
                        if (snap.TotSellQuan > 0)
                        {
                            if (currentContract.Exchange != "MCX")
                                TotalAskQtyLabel.Text = "TSQ: " + snap.TotSellQuan.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            else
                                TotalAskQtyLabel.Text = "TSQ: " + (snap.TotSellQuan / currentContract.LLotSize).ToString(System.Globalization.CultureInfo.InvariantCulture);
                        }

                        // The label is first reset to the last computed change, so it keeps its
                        // text when PrevClose is zero. Percent change uses raw prices because the
                        // divisor cancels out: Price 10500 and PrevClose 10000 give 5.00. The
                        // 0.0001 guard stops a division by zero.
                        PerChangelbl.Text = lastchange;
                        if (Math.Abs(snap.PrevClose - 0) > 0.0001)
                        {
                            PerChangelbl.Text = "%Change: " + string.Format(snap.DivFormat, Math.Round((snap.Price - snap.PrevClose) / snap.PrevClose * 100, snap.Precision));
                            lastchange = PerChangelbl.Text;
                        }
                        if (snap.Volume > 0)
                        {
                            if (currentContract.Exchange != "MCX")
                                Vollbl.Text = "Vol: " + snap.Volume.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            else
                                Vollbl.Text = "Vol: " + (snap.Volume / currentContract.LLotSize).ToString(System.Globalization.CultureInfo.InvariantCulture);
                        }

                        // Both branches show the contract's Hpr rounded to Precision.
                        // snap.HighPriceRange only decides whether it is shown, and otherwise a
                        // positive Hpr alone is enough. Hpr is not divided by Divisor.
                        if (snap.HighPriceRange > 0)
                            UCktlbl.Text = "UP CKT: " + string.Format(snap.DivFormat, Math.Round((decimal)currentContract.Hpr, snap.Precision));
                        else if (currentContract.Hpr > 0)
                            UCktlbl.Text = "UP CKT: " + string.Format(snap.DivFormat, Math.Round((decimal)currentContract.Hpr, snap.Precision));

                        // The lower circuit follows the same rule with the contract's Lpr.
                        if (snap.LowPriceRange > 0)
                            LCktlbl.Text = "LO CKT: " + string.Format(snap.DivFormat, Math.Round((decimal)currentContract.Lpr, snap.Precision));
                        else if (currentContract.Lpr > 0)
                            LCktlbl.Text = "LO CKT: " + string.Format(snap.DivFormat, Math.Round((decimal)currentContract.Lpr, snap.Precision));

                        // Both time labels fall back to their cached text first. A new time
                        // replaces it only when its hash code is non-zero, so a default time
                        // leaves the last shown value in place.
                        LTTlbl.Text = lasttime;
                        LUTlbl.Text = lastupdtime;

                        if (snap.ExchangeTradeTime.GetHashCode() != 0)
                        {
                            LTTlbl.Text = "LTT:  " + string.Format("{0:HH:mm:ss}", snap.ExchangeTradeTime);
                            lasttime = LTTlbl.Text;
                        }
                        if (snap.TradeDateTime.GetHashCode() != 0)
                        {
                            LUTlbl.Text = "LUT:  " + string.Format("{0:HH:mm:ss}", snap.TradeDateTime);
                            lastupdtime = LUTlbl.Text;
                        }
                        if (snap.YearlyHigh > 0)
                            YrHlbl.Text = "Yr(H): " + string.Format(snap.DivFormat, Math.Round((double)snap.YearlyHigh / snap.Divisor, snap.Precision));
                        if (snap.YearlyLow > 0)
                            YrLlbl.Text = "Yr(L): " + string.Format(snap.DivFormat, Math.Round((double)snap.YearlyLow / snap.Divisor, snap.Precision));
                        // Percent change in open interest compares against LastOpenInterest from
                        // the previous update. It must therefore run before LastOpenInterest is
                        // overwritten below, and nothing is shown on the first update.
                        if (LastOpenInterest > 0 && snap.CurrentOpenInterest > 0)
                            PerChngOpnIntlbl.Text = "% Ch(O)Int: " + Math.Round(((snap.CurrentOpenInterest - LastOpenInterest) / LastOpenInterest) * 100, 4).ToString();
                        if (snap.CurrentOpenInterest > 0)
                        {
                            if (currentContract.Exchange != "MCX")
                            {
                                // Open interest is shown to two decimals. For MCX it is divided by
                                // lot size, so 2500 with a lot size of 100 shows 25.
                                OpnIntlbl.Text = "(O) Int: " + Math.Round((decimal)snap.CurrentOpenInterest, 2).ToString();
                                LastOpenInterest = snap.CurrentOpenInterest;
                            }
                            else
                            {
                                OpnIntlbl.Text = "(O) Int: " + Math.Round((decimal)snap.CurrentOpenInterest / (decimal)currentContract.LLotSize, 2).ToString();
                                LastOpenInterest = snap.CurrentOpenInterest;
                            }
                        }
                        // Average price is divided by Divisor but not rounded here; the format
                        // string limits the decimals.
                        if (snap.AvgPrice > 0)
                            Atplbl.Text = "ATP: " + string.Format(snap.DivFormat, (snap.AvgPrice / snap.Divisor));
                    }
                    else
                    {
                        // This layout writes the same values as the compact branch, without
                        // captions, into the dedicated value labels.
                        if (snap.OpenPrice > 0)
                            openValueLabel.Text = string.Format(snap.DivFormat, Math.Round(snap.OpenPrice / snap.Divisor, snap.Precision));

                        if (snap.HighPrice > 0)
                            highValueLabel.Text = string.Format(snap.DivFormat, Math.Round(snap.HighPrice / snap.Divisor, snap.Precision));

                        if (snap.LowPrice > 0)
                            lowValueLabel.Text = string.Format(snap.DivFormat, Math.Round(snap.LowPrice / snap.Divisor, snap.Precision));

                        if (snap.PrevClose > 0)
                            closeValueLabel.Text = string.Format(snap.DivFormat, Math.Round(snap.PrevClose / snap.Divisor, snap.Precision));

                        if (snap.LastTradeQty > 0)
                        {
                            if (currentContract.Exchange != "MCX")
                                ltqValueLabel.Text = snap.LastTradeQty.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            else
                                ltqValueLabel.Text = (snap.LastTradeQty / currentContract.LLotSize).ToString(System.Globalization.CultureInfo.InvariantCulture);
                        }

                        if (snap.Price > 0)
                            ltpValueLabel.Text = string.Format(snap.DivFormat, Math.Round(snap.Price / snap.Divisor, snap.Precision));

                        if (snap.TotBuyQuan > 0)
                        {
                            if (currentContract.Exchange != "MCX")
                                TotalBidQtyLabel.Text = "TBQ: " + snap.TotBuyQuan.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            else
                                TotalBidQtyLabel.Text = "TBQ: " + (snap.TotBuyQuan / currentContract.LLotSize).ToString(System.Globalization.CultureInfo.InvariantCulture);
                        }
                        if (snap.TotSellQuan > 0)
                        {
                            if (currentContract.Exchange != "MCX")
                                TotalAskQtyLabel.Text = "TSQ: " + snap.TotSellQuan.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            else
                                TotalAskQtyLabel.Text = "TSQ: " + (snap.TotSellQuan / currentContract.LLotSize).ToString(System.Globalization.CultureInfo.InvariantCulture);
                        }

                        // The same cached-fallback pattern as the compact layout: the last percent
                        // change stays when PrevClose is zero.
                        percChangeValueLabel.Text = lastchange;
                        if (Math.Abs(snap.PrevClose - 0) > 0.0001)
                        {
                            percChangeValueLabel.Text = string.Format(snap.DivFormat, Math.Round((snap.Price - snap.PrevClose) / snap.PrevClose * 100, snap.Precision));
                            lastchange = percChangeValueLabel.Text;
                        }

                        if (snap.Volume > 0)
                        {
                            if (currentContract.Exchange != "MCX")
                                volValueLabel.Text = snap.Volume.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            else
                                volValueLabel.Text = (snap.Volume / currentContract.LLotSize).ToString(System.Globalization.CultureInfo.InvariantCulture);
                        }

                        if (snap.HighPriceRange > 0)
                            upperCktValueLabel.Text = string.Format(snap.DivFormat, Math.Round((decimal)currentContract.Hpr, snap.Precision));
                        else if (currentContract.Hpr > 0)
                            upperCktValueLabel.Text = string.Format(snap.DivFormat, Math.Round((decimal)currentContract.Hpr, snap.Precision));

                        if (snap.LowPriceRange > 0)
                            lowCktLimitValueLabel.Text = string.Format(snap.DivFormat, Math.Round((decimal)currentContract.Lpr, snap.Precision));
                        else if (currentContract.Lpr > 0)
                            lowCktLimitValueLabel.Text = string.Format(snap.DivFormat, Math.Round((decimal)currentContract.Lpr, snap.Precision));

                        lastTradeTimelbl.Text = lasttime;
                        lastUpdatedTimelbl.Text = lastupdtime;

                        // This layout includes the date, using the format dd/MM/yyyy HH:mm:ss.
                        if (snap.ExchangeTradeTime.GetHashCode() != 0)
                        {
                            lastTradeTimelbl.Text = "LTT:  " + string.Format("{0:dd/MM/yyyy HH:mm:ss}", snap.ExchangeTradeTime);
                            lasttime = lastTradeTimelbl.Text;
                        }
                        if (snap.TradeDateTime.GetHashCode() != 0)
                        {
                            lastUpdatedTimelbl.Text = "LUT:  " + string.Format("{0:dd/MM/yyyy HH:mm:ss}", snap.TradeDateTime);
                            lastupdtime = lastUpdatedTimelbl.Text;
                        }
                        if (snap.YearlyHigh > 0)
                            yrlyHighValueLabel.Text = string.Format(snap.DivFormat, Math.Round((double)snap.YearlyHigh / snap.Divisor, snap.Precision));
                        if (snap.YearlyLow > 0)
                            yrlyLowValueLabel.Text = string.Format(snap.DivFormat, Math.Round((double)snap.YearlyLow / snap.Divisor, snap.Precision));
                        // Unlike the compact layout, this also requires open interest to have
                        // changed, so the last non-zero change stays visible between identical
                        // updates.
                        if (snap.CurrentOpenInterest > 0 && LastOpenInterest > 0 && LastOpenInterest != snap.CurrentOpenInterest)
                            percChangeOpnIntLabel.Text = "% Change Open Interest:  " + Math.Round(((snap.CurrentOpenInterest - LastOpenInterest) / LastOpenInterest) * 100, 4).ToString();
                        if (snap.CurrentOpenInterest > 0)
                        {
                            if (currentContract.Exchange != "MCX")
                            {
                                OpnInterestLabel.Text = "Open Interest:  " + Math.Round((decimal)snap.CurrentOpenInterest, 2).ToString();
                                LastOpenInterest = snap.CurrentOpenInterest;
                            }
                            else
                            {
                                // For MCX the caption says lots, because the value is divided by
                                // the contract lot size.
                                OpnInterestLabel.Text = "Open Interest (Lots):  " + Math.Round((decimal)snap.CurrentOpenInterest / (decimal)currentContract.LLotSize, 2).ToString();
                                LastOpenInterest = snap.CurrentOpenInterest;
                            }
                        }
                        if (snap.AvgPrice > 0)
                            AtpValuetxt.Text = string.Format(snap.DivFormat, (snap.AvgPrice / snap.Divisor));
                    }
                    // Position figures are refreshed for the same symbol after every price update,
                    // but not after a depth-only update.
                    UpdateAvgValues(IndexTradingSymbol);
                }
            }
        }

        /// <summary>
        /// Totals every position entry in the main form's list whose TradingSymbol matches exactly.
        /// Average prices are weighted by quantity: buys of 10 at 100 and 30 at 120 give (1000 +
        /// 3600) / 40 = 115. Net quantity and P&amp;L are plain sums.
        /// </summary>
        public void UpdateAvgValues(string TradingSymbol)
        {
            if (InvokeRequired)
            {
                // Re-queues onto the UI thread like UpdateSnapQuote, since it writes to labels.
                BeginInvoke(new MethodInvoker(() => UpdateAvgValues(TradingSymbol)));
            }
            else
            {
                // With an empty list the labels are left unchanged.
                if (_main._SnapQuoteAvgPriceList.Count <= 0)
                    return;

                int matchCount = 0;
                double buyValue = 0;
                double buyQty = 0;
                double sellValue = 0;
                double sellQty = 0;
                double netQty = 0;
                double pnl = 0;
                double avgBuyPrice = 0;
                double avgSellPrice = 0;

                foreach (SnapQuoteAvgPrice item in _main._SnapQuoteAvgPriceList)
                {
                    if (item.TradingSymbol != TradingSymbol)
                        continue;

                    netQty += item.NetQty;
                    sellQty += item.SellAvgQty;
                    buyQty += item.BuyAvgQty;
                    buyValue += item.BuyAvgPrice * item.BuyAvgQty;
                    sellValue += item.SellAvgPrice * item.SellAvgQty;
                    pnl += item.PNL;
                    matchCount++;
                }

                // A side with no quantity keeps an average of 0 rather than dividing by zero.
                if (buyQty > 0)
                    avgBuyPrice = buyValue / buyQty;
                if (sellQty > 0)
                    avgSellPrice = sellValue / sellQty;

                // When no entry matches, the labels keep their previous text instead of showing
                // zeros. Every value is rounded to two decimals.
                if (matchCount > 0)
                {
                    AvgBuyPriceLabel.Text = "Avg Buy Price:  " + Math.Round(avgBuyPrice, 2).ToString();
                    AvgSellPriceLabel.Text = "Avg Sell Price:  " + Math.Round(avgSellPrice, 2).ToString();
                    QtyLabel.Text = "Qty:  " + Math.Round(netQty, 2).ToString();
                    MtmLabel.Text = "P&L:  " + Math.Round(pnl, 2).ToString();
                }
            }
        }

        /// <summary>
        /// Stores the window size and location in the application settings. It also detaches this
        /// form's handlers from KeyDown and from both data feed events, so the feed stops calling
        /// into a disposed form, before components and the base form are released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Properties.Settings.Default.SnapQuoteSize = new Size(Width, Height);
            this.KeyDown -= frmOrder_KeyDown;
            _main.DataApi.MarketDataUpdate -= CallBackObj_MarketDataUpdate;
            _main.DataApi.OrderBookSnapUpdate -= CallBackObj_OrderBookSnapUpdate;
            Properties.Settings.Default.LastPositionSnapQuote = this.Location;
            // Designer components are released only on an explicit dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
            // Once this form is disposed, focus goes to the first form owned by the main window if
            // there is one, otherwise to the main window itself.
            if (frmMain.GInstance.OwnedForms.Length >= 1)
            {
                frmMain.GInstance.OwnedForms[0].Select();
            }
            else
            {
                frmMain.GInstance.Select();
            }
        }
    }
}
