/*
 * Saves the settings for one tab page of the settings form and applies them to the running
 * program. The page's caption picks one branch, and that branch copies control values into the
 * matching section of _main.AppSettings. The chart branch also pushes the new values into every
 * open chart document and switches the main window's docking toolbars. The general and order
 * branches check numeric input and can return false before anything is written. Otherwise the
 * whole settings object is written to XML and handed to _main.ApplyUserApplSettings, and the
 * method returns true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PiCHARTLib;
using Nevron.UI.WinForm.Controls;
using System.Linq;
namespace GALNOTIA.Forms
{
    public partial class frmSettings : NForm
    {
        /// <summary>
        /// Branches on an exact, case-sensitive match of the page Text against seven captions. A
        /// caption that matches none of them copies nothing but still reaches the XML write and the
        /// apply step at the end. Returns false only when the session expiry check fails or an
        /// order-window field throws a format error; in those cases WriteToXmlFile is skipped.
        /// </summary>
        private bool UserSettingChanges(NTabPage tabs)
        {
            //General Settings
            if (tabs.Text == "General")
            {
                int sessionExpiry;
                // TryParse rejects empty or non-numeric text, and the || short-circuits so a
                // failed parse is never compared. For example "5" or "abc" is rejected and "15"
                // passes. int.TryParse also accepts leading and trailing spaces, so " 15" passes
                // too.
                if (!int.TryParse(SessionExpiryTextBox.Text, out sessionExpiry) || sessionExpiry < 10)
                {
                    MessageBox.Show(
                        "Can not set system locking time below 10 minutes",
                        Global.AppName);
                    // The box is reset to the minimum before returning, so the next Apply sees a
                    // valid value. No General field has been assigned yet, so the in-memory
                    // settings are unchanged.
                    SessionExpiryTextBox.Text = "10";
                    return false;
                }
                // Stores the raw box text, not the parsed number, so " 15" is saved with its
                // spaces.
                _main.AppSettings.GeneralSettings.SessionExpiryTime = SessionExpiryTextBox.Text;
                _main.AppSettings.GeneralSettings.DeActivatePiLock = DeActivatePiLockCheckBox.Checked;
                _main.AppSettings.GeneralSettings.ReconcilePrompt = ReconcilenCheckBox.Checked;
                _main.AppSettings.GeneralSettings.AlertPrompt = PromptCheckBox.Checked;
                // The two radio buttons are stored as separate flags, InQty and InLots.
                _main.AppSettings.GeneralSettings.InQty = nInQtyRBtn.Checked;
                _main.AppSettings.GeneralSettings.InLots = nInLotsRBtn.Checked;
                _main.AppSettings.GeneralSettings.AuthorizeToResize = ResizeSnapQuoteCHB.Checked;
                _main.AppSettings.GeneralSettings.InLots = nInLotsRBtn.Checked;
            }
            //Sound Alert Settings
            else if (tabs.Text == "Sound Alerts")
            {
                // Each sound flag mirrors one checkbox, with no validation.
                _main.AppSettings.SoundSettings.Alerts = nCheckBoxAlerts.Checked;
                _main.AppSettings.SoundSettings.ExpertAdvisor = nCheckBoxExpertAdvisor.Checked;
                _main.AppSettings.SoundSettings.OrderEvent = nCheckBoxOrder.Checked;
            }
            // Marketwatch Settings
            else if (tabs.Text == "MarketWatch")
            {
                // The up and down colours come from _main.UpPrice and _main.DownPrice, not from
                // controls on this form. Each is copied both to Global and to the font settings.
                Global.MwupPrice = _main.UpPrice;
                _main.AppSettings.FontSettings.UpPriceColor = _main.UpPrice;
                Global.MwdownPrice = _main.DownPrice;
                _main.AppSettings.FontSettings.DownPriceColor = _main.DownPrice;
                // There is no try around this, so a null SelectedItem or non-numeric item text
                // throws to the caller before any later MarketWatch field is stored.
                _main.AppSettings.FontSettings.IntraDayinterval = Convert.ToInt32(cboIntradayInterval.GetItemText(cboIntradayInterval.SelectedItem.ToString()));
                _main.AppSettings.FontSettings.Font = FontTextbox.Text;
                _main.AppSettings.FontSettings.Size = FontSizeTextbox.Text;
                // Trimmed and parsed ignoring case, so "bold" gives FontStyle.Bold and "Bold,
                // Italic" gives the combined flags. Unknown text throws ArgumentException, which
                // is not caught here.
                _main.AppSettings.FontSettings.FontStyle =
                    (FontStyle)Enum.Parse(typeof(FontStyle), FontStyleTextbox.Text.Trim(), true);
                // The colour is read from the textbox's BackColor, not from its Text.
                _main.AppSettings.FontSettings.Color = FontColourTextbox.BackColor;
                _main.AppSettings.FontSettings.SaveCharts = saveChartsCheckBox.Checked;
                _main.AppSettings.FontSettings.Layout = saveLayoutCheckBox.Checked;
                _main.AppSettings.FontSettings.MarketWatch = marketwatchSaveCheckBox.Checked;
            }
            //Market Idndices Settings
            else if (tabs.Text == "Market Indices")
            {
                _main.AppSettings.MarketIndicesSettings.ShowMarketIndices = nCheckBoxMarketIndices.Checked;
                // The market indices map is set to the form's _visibleMarketIndices field.
                _main.AppSettings.MarketIndicesSettings.MarketIndicesMap = _visibleMarketIndices;
            }
            //Bridge Setting
            else if (tabs.Text == "Bridge")
            {
                // The first checked button wins, in the order mock, semi-auto, fully automated,
                // two-way semi. If none is checked, Mode keeps its previous value.
                if (nMockTradeBtn.Checked)
                {
                    _main.AppSettings.PiBridgeSetting.Mode = PiBridgeAccessType.MOCK;
                }
                else if (nLiveSemiAutoTradeBtn.Checked)
                {
                    _main.AppSettings.PiBridgeSetting.Mode = PiBridgeAccessType.SEMIAUTO;
                }
                else if (nLiveAutomatedTradeBtn.Checked)
                {
                    _main.AppSettings.PiBridgeSetting.Mode = PiBridgeAccessType.FULLYAUTO;
                }
                else if (nLiveSemiAuto2wayBtn.Checked)
                {
                    _main.AppSettings.PiBridgeSetting.Mode = PiBridgeAccessType.TWOWAYSEMI;
                }
                // The auto-start flag is stored whichever mode was chosen.
                _main.AppSettings.PiBridgeSetting.StartPiBridgeServerAutomatically = StartPiServer.Checked;
            }
            //Chart Settings
            else if (tabs.Text == "Chart Settings")
            {
                _main.AppSettings.ChartColorSettings.SemilogScale = SemiLogCheckBox.Checked;
                _main.AppSettings.ChartColorSettings.XGrid = XGridCheckBox.Checked;
                _main.AppSettings.ChartColorSettings.YGrid = YGridCheckBox.Checked;
                _main.AppSettings.ChartColorSettings.PanelSeparator = PanelSeparatorCheckBox.Checked;
                _main.AppSettings.ChartColorSettings.ThreeDStyle = ThreeDStyleCheckBox.Checked;
                _main.AppSettings.ChartColorSettings.DarvasBox = DarvasBoxCheckBox.Checked;
                _main.AppSettings.ChartColorSettings.PanelVolume = VolumePanelCheckBox.Checked;
                _main.AppSettings.ChartColorSettings.CrossHair = CrossHairCheckBox.Checked;
                _main.AppSettings.ChartColorSettings.DataBox = DataBoxCheckBox.Checked;
                _main.AppSettings.ChartColorSettings.DaySeparator = DaySeparatorCheckBox.Checked;
                _main.AppSettings.ChartColorSettings.PivotLines = PivotCheckBox.Checked;
                // The four pivot kinds are stored independently. When the charts are updated
                // below, Basic is tested first, then Camarilla, Fibonacci and Woodies, and only
                // one is applied.
                _main.AppSettings.ChartColorSettings.BasicPivot = rboBasicPivot.Checked;
                _main.AppSettings.ChartColorSettings.CamarillaPivot = rboCamarillaPivot.Checked;
                _main.AppSettings.ChartColorSettings.FibonacciPivot = rboFibonacciPivot.Checked;
                _main.AppSettings.ChartColorSettings.WoodiesPivot = rboWoodiesPivot.Checked;
                _main.AppSettings.ChartColorSettings.QuickOrderPanel = QuickOrderPanelCheckBox.Checked;
                _main.AppSettings.ChartColorSettings.QloConfirm = CheckBoxDisConfirmMsg.Checked;
                _main.AppSettings.ChartColorSettings.DefaultTemplate = CheckBoxDefTemplate.Checked;
                // The template paths, the enabled state of the three search buttons and the chosen
                // template radio are all persisted, so the form can restore them later.
                _main.AppSettings.ChartColorSettings.TemplateAddress1 = textBoxTemplate1.Text;
                _main.AppSettings.ChartColorSettings.TemplateAddress2 = textBoxTemplate2.Text;
                _main.AppSettings.ChartColorSettings.TemplateAddress3 = textBoxTemplate3.Text;
                _main.AppSettings.ChartColorSettings.EnableBtnSearch1 = btnSearch1.Enabled;
                _main.AppSettings.ChartColorSettings.EnableBtnSearch2 = btnSearch2.Enabled;
                _main.AppSettings.ChartColorSettings.EnableBtnSearch3 = btnSearch3.Enabled;
                _main.AppSettings.ChartColorSettings.RboTemplate1 = rboTemplate1.Checked;
                _main.AppSettings.ChartColorSettings.RboTemplate2 = rboTemplate2.Checked;
                _main.AppSettings.ChartColorSettings.RboTemplate3 = rboTemplate3.Checked;

                // Colours are read from the colour buttons' Color property.
                _main.AppSettings.ChartColorSettings.ToolColor = btnChartToolColor.Color;
                _main.AppSettings.ChartColorSettings.UpTickColor = btnUpTickColor.Color;
                _main.AppSettings.ChartColorSettings.DownTickColor = btnDownTickColor.Color;
                // Convert.ToInt32 on the combo text throws FormatException for empty or
                // non-numeric text, and nothing here catches it.
                _main.AppSettings.ChartColorSettings.ThickChartTools = Convert.ToInt32(cboChartToolThick.Text);
                // FloatingToolbar
                _main.AppSettings.ChartColorSettings.FloatingToolbar = rboFloatingToolbar.Checked;
                _main.AppSettings.ChartColorSettings.QuickLimitOrder = rboLimitOrder.Checked;
                // Runs only when the default template is enabled. It first normalises the radio
                // selection so one template is chosen: 2 or 3 clears the other two, and anything
                // else falls back to template 1.
                if (_main.AppSettings.ChartColorSettings.DefaultTemplate)
                {
                    if (rboTemplate2.Checked == true)
                    {
                        rboTemplate1.Checked = false;
                        rboTemplate3.Checked = false;
                    }
                    else if (rboTemplate3.Checked == true)
                    {
                        rboTemplate1.Checked = false;
                        rboTemplate2.Checked = false;
                    }
                    else
                    {
                        // This fallback also sets the RboTemplate1 flag, so the flag-driven chain
                        // below takes the template 1 branch.
                        rboTemplate1.Checked = true;
                        _main.AppSettings.ChartColorSettings.RboTemplate1 = rboTemplate1.Checked;
                    }
                    // The settings flags, not the radios, choose the branch, with the first true
                    // flag winning in 1, 2, 3 order. The chosen branch clears the other two flags,
                    // so afterwards at most one template flag is true.
                    if (_main.AppSettings.ChartColorSettings.RboTemplate1)
                    {
                        // The template is applied only when _btnSearchClick is false.
                        // ApplyDefaultTemplate receives the radio's control name as a string.
                        if ((rboTemplate1.Checked) && (_btnSearchClick == false))
                        {
                            this.btnSearch1.Enabled = true;
                            this.ApplyDefaultTemplate("rboTemplate1");
                            _main.AppSettings.ChartColorSettings.RboTemplate1 = rboTemplate1.Checked;
                            // This changes only the textbox. TemplateAddress1 still holds the text
                            // read earlier in this branch, and "Template1.sct" is kept as it is
                            // while any other name is replaced by _templateName.
                            if (textBoxTemplate1.Text == "Template1.sct")
                            {
                                textBoxTemplate1.Text = "Template1.sct";
                            }
                            else
                            {
                                textBoxTemplate1.Text = _templateName;
                            }

                        }
                        _main.AppSettings.ChartColorSettings.RboTemplate2 = false;
                        _main.AppSettings.ChartColorSettings.RboTemplate3 = false;
                    }
                    else if (_main.AppSettings.ChartColorSettings.RboTemplate2)
                    {
                        // Same steps as template 1, for the second radio, search button and
                        // textbox.
                        if ((rboTemplate2.Checked) && (_btnSearchClick == false))
                        {
                            this.btnSearch2.Enabled = true;
                            this.ApplyDefaultTemplate("rboTemplate2");
                            _main.AppSettings.ChartColorSettings.RboTemplate2 = rboTemplate2.Checked;
                            if (textBoxTemplate2.Text == "Template2.sct")
                            {
                                textBoxTemplate2.Text = "Template2.sct";
                            }
                            else
                            {
                                textBoxTemplate2.Text = _templateName;
                            }

                        }
                        _main.AppSettings.ChartColorSettings.RboTemplate1 = false;
                        _main.AppSettings.ChartColorSettings.RboTemplate3 = false;
                    }
                    else if (_main.AppSettings.ChartColorSettings.RboTemplate3)
                    {
                        // Same steps as template 1, for the third radio, search button and
                        // textbox.
                        if ((rboTemplate3.Checked) && (_btnSearchClick == false))
                        {
                            this.btnSearch3.Enabled = true;
                            this.ApplyDefaultTemplate("rboTemplate3");
                            _main.AppSettings.ChartColorSettings.RboTemplate3 = rboTemplate3.Checked;
                            if (textBoxTemplate3.Text == "Template3.sct")
                            {
                                textBoxTemplate3.Text = "Template3.sct";
                            }
                            else
                            {
                                textBoxTemplate3.Text = _templateName;
                            }

                        }
                        _main.AppSettings.ChartColorSettings.RboTemplate1 = false;
                        _main.AppSettings.ChartColorSettings.RboTemplate2 = false;
                    }
                    // The style update runs only inside the default-template block.
                    _main.UpdateStyle(true);
                }


                // Visits every open document, but only clients named "ctlChart" whose caption is
                // not "Excel Chart" are changed. Each one gets the new colours, grids, 3D and
                // Darvas flags, trend-line weight keyed by _vertkey, and repainted lines.
                foreach (var item in _main.m_DocMan.Documents)
                {

                    // The name is tested before the cast, so clients that are not ctlChart are
                    // never cast.
                    if ((item.Client.Name == "ctlChart") && item.Text != "Excel Chart")
                    {
                        ((ctlChart)item.Client).StockChartX1.LineColor = _main.AppSettings.ChartColorSettings.ToolColor;
                        ((ctlChart)item.Client).StockChartX1.DownColor = _main.AppSettings.ChartColorSettings.DownTickColor;
                        ((ctlChart)item.Client).StockChartX1.UpColor = _main.AppSettings.ChartColorSettings.UpTickColor;
                        ((ctlChart)item.Client).StockChartX1.HorizontalSeparators = _main.AppSettings.ChartColorSettings.PanelSeparator;
                        ((ctlChart)item.Client).StockChartX1.YGrid = _main.AppSettings.ChartColorSettings.YGrid;
                        ((ctlChart)item.Client).StockChartX1.XGrid = _main.AppSettings.ChartColorSettings.XGrid;
                        ((ctlChart)item.Client).StockChartX1.ThreeDStyle = _main.AppSettings.ChartColorSettings.ThreeDStyle;
                        ((ctlChart)item.Client).StockChartX1.DarvasBoxes = _main.AppSettings.ChartColorSettings.DarvasBox;

                        ((ctlChart)item.Client).StockChartX1.set_ObjectWeight(ObjectType.oTrendLine, _vertkey,
                                _main.AppSettings.ChartColorSettings.ThickChartTools);
                        ((ctlChart)item.Client).RepaintHorizontalLines(true);
                        ((ctlChart)item.Client).RepaintVerticalLines();
                        // Checked is set to the opposite of the wanted state before PerformClick,
                        // so the click handler always starts from a known state. EnableDaySep then
                        // records the target. The volume item below uses the same pattern.
                        if (_main.AppSettings.ChartColorSettings.DaySeparator)
                        {
                            ((ctlChart)item.Client).mnuDaySeparator.Checked = false;
                            ((ctlChart)item.Client).mnuDaySeparator.PerformClick();
                            ((ctlChart)item.Client).EnableDaySep = true;
                        }
                        else
                        {
                            ((ctlChart)item.Client).mnuDaySeparator.Checked = true;
                            ((ctlChart)item.Client).mnuDaySeparator.PerformClick();
                            ((ctlChart)item.Client).EnableDaySep = false;
                        }
                        // Pivot lines need PivotLines plus one pivot kind, each applied with the
                        // same set-opposite-then-click pattern. If PivotLines is off or no kind is
                        // set, RemovePivot runs and EnablePivot is cleared.
                        if (_main.AppSettings.ChartColorSettings.PivotLines && _main.AppSettings.ChartColorSettings.BasicPivot)
                        {
                            ((ctlChart)item.Client).mnuBasicPivot.Checked = false;
                            ((ctlChart)item.Client).mnuBasicPivot.PerformClick();
                            ((ctlChart)item.Client).EnablePivot = true;
                        }
                        else if (_main.AppSettings.ChartColorSettings.PivotLines && _main.AppSettings.ChartColorSettings.CamarillaPivot)
                        {
                            ((ctlChart)item.Client).mnuCamarillaPivot.Checked = false;
                            ((ctlChart)item.Client).mnuCamarillaPivot.PerformClick();
                            ((ctlChart)item.Client).EnablePivot = true;
                        }
                        else if (_main.AppSettings.ChartColorSettings.PivotLines && _main.AppSettings.ChartColorSettings.FibonacciPivot)
                        {
                            ((ctlChart)item.Client).mnuFibonacciPivot.Checked = false;
                            ((ctlChart)item.Client).mnuFibonacciPivot.PerformClick();
                            ((ctlChart)item.Client).EnablePivot = true;
                        }
                        else if (_main.AppSettings.ChartColorSettings.PivotLines && _main.AppSettings.ChartColorSettings.WoodiesPivot)
                        {
                            ((ctlChart)item.Client).mnuWoodiePivot.Checked = false;
                            ((ctlChart)item.Client).mnuWoodiePivot.PerformClick();
                            ((ctlChart)item.Client).EnablePivot = true;
                        }
                        else
                        {
                            ((ctlChart)item.Client).RemovePivot();
                            ((ctlChart)item.Client).EnablePivot = false;
                        }
                        // Unlike the day separator, the crosshair is clicked only when its current
                        // Checked differs from the target, and Checked is then forced to match.
                        if (_main.AppSettings.ChartColorSettings.CrossHair)
                        {
                            if (!((ctlChart)item.Client).menuCrossHair.Checked)
                            {
                                ((ctlChart)item.Client).menuCrossHair.PerformClick();
                                ((ctlChart)item.Client).menuCrossHair.Checked = true;
                            }
                            ((ctlChart)item.Client).EnableCrosshair = true;
                        }
                        else
                        {
                            // Turning it off also resets the item caption and
                            // StockChartX1.CrossHairs. Zoom-selected-region is re-enabled only
                            // when the crosshair had been on.
                            if (((ctlChart)item.Client).menuCrossHair.Checked)
                            {
                                ((ctlChart)item.Client).menuCrossHair.PerformClick();
                                ((ctlChart)item.Client).menuCrossHair.Checked = false;
                                ((ctlChart)item.Client).mnuZoomSelectedRegion.Enabled = true;
                            }
                            ((ctlChart)item.Client).menuCrossHair.Properties.Text = "Cross Hair";
                            ((ctlChart)item.Client).StockChartX1.CrossHairs = false;
                            ((ctlChart)item.Client).EnableCrosshair = false;
                        }
                        // The data box follows the crosshair pattern of clicking only on a state
                        // change. The ohlcText label's visibility follows it.
                        if (_main.AppSettings.ChartColorSettings.DataBox)
                        {
                            if (!((ctlChart)item.Client).mnuOHLChover.Checked)
                            {
                                ((ctlChart)item.Client).mnuOHLChover.PerformClick();
                                ((ctlChart)item.Client).mnuOHLChover.Checked = true;
                                ((ctlChart)item.Client).ohlcText.Visible = true;
                            }
                            ((ctlChart)item.Client).EnableDatabox = true;
                        }
                        else
                        {
                            if (((ctlChart)item.Client).mnuOHLChover.Checked)
                            {
                                ((ctlChart)item.Client).mnuOHLChover.PerformClick();
                                ((ctlChart)item.Client).mnuOHLChover.Checked = false;
                                ((ctlChart)item.Client).mnuOHLChover.Properties.Text = "Data Box";
                                ((ctlChart)item.Client).ohlcText.Visible = false;
                            }
                            ((ctlChart)item.Client).EnableDatabox = false;
                        }
                        // The volume panel uses the set-opposite-then-click pattern, so the
                        // handler runs on every apply whatever the current state.
                        if (_main.AppSettings.ChartColorSettings.PanelVolume)
                        {
                            ((ctlChart)item.Client).mnuVolume.Checked = false;
                            ((ctlChart)item.Client).mnuVolume.PerformClick();
                            ((ctlChart)item.Client).EnableVolPanel = true;
                        }
                        else
                        {
                            ((ctlChart)item.Client).mnuVolume.Checked = true;
                            ((ctlChart)item.Client).mnuVolume.PerformClick();
                            ((ctlChart)item.Client).EnableVolPanel = false;
                        }
                        // With the floating toolbar on, each chart's own toolbar is refreshed and
                        // shown. With it off, the chart toolbar is hidden and the main window's
                        // fixed toolbar labels are updated instead.
                        if (_main.AppSettings.ChartColorSettings.FloatingToolbar)
                        {
                            ((ctlChart)item.Client).UpdateChartIcon(); // mtfc image change
                            ((ctlChart)item.Client).PriceStyleName(((ctlChart)item.Client).Chartpricestyle);
                            ((ctlChart)item.Client).cboPriceStyleChart.SelectedIndex = ((ctlChart)item.Client).
                                cboPriceStyleChart.FindStringExact(((ctlChart)item.Client).Chartpricestyle);

                            // set dynamic name in 3rd or 4th parameters
                            string[] pname = item.Text.Split();
                            // Split() with no arguments splits on whitespace, and the last word
                            // names the interval. For example "NIFTY 5 Minute" gives
                            // ["NIFTY","5","Minute"]; the last word is not Daily, Weekly or
                            // Monthly and the length is 3, so it falls to the intraday branch.
                            if (pname[pname.Length - 1] == "Daily")
                            {
                                ((ctlChart)item.Client).mnuMTFC.Properties.Text = " Day";
                                ((ctlChart)item.Client).ChangeMonthtoyearsettings(((ctlChart)item.Client).Localvarmonths);
                            }
                            else if (pname[pname.Length - 1] == "Weekly")
                            {
                                ((ctlChart)item.Client).mnuMTFC.Properties.Text = " Wkl";
                                ((ctlChart)item.Client).ChangeMonthtoyearsettings(((ctlChart)item.Client).Localvarmonths);
                            }
                            else if (pname[pname.Length - 1] == "Monthly")
                            {
                                ((ctlChart)item.Client).mnuMTFC.Properties.Text = " Mo";
                                ((ctlChart)item.Client).ChangeMonthtoyearsettings(((ctlChart)item.Client).Localvarmonths);
                            }
                            else if (pname.Length >= 3)
                            {
                                // The chart's MfBarSize is used when non-zero. Otherwise the
                                // second-to-last word is parsed, so "NIFTY 5 Minute" gives 5. A
                                // non-numeric word throws FormatException, which is not caught
                                // here.
                                int BarSize = ((ctlChart)item.Client).MfBarSize;
                                if (BarSize == 0)
                                    BarSize = Convert.ToInt16(pname[pname.Length - 2]);
                                ((ctlChart)item.Client).DisplayToolbarIntervalText(((ctlChart)item.Client).m_Periodicity, BarSize);
                                ((ctlChart)item.Client).DisplayToolbarDaysMenusettings(((ctlChart)item.Client).localvardays);

                            }
                            ((ctlChart)item.Client).ChangeDaysMonthsRange(((ctlChart)item.Client).m_Periodicity);
                            ((ctlChart)item.Client).mnuViewToolBar.Properties.Visible = true;
                            ((ctlChart)item.Client).mnuViewToolBar.Checked = false;
                            ((ctlChart)item.Client).mnuViewToolBar.PerformClick();
                        }
                        else
                        {

                            ((ctlChart)item.Client).mnuViewToolBar.Properties.Visible = false;
                            ((ctlChart)item.Client).mnuViewToolBar.Checked = true;
                            ((ctlChart)item.Client).mnuViewToolBar.PerformClick();

                            // Only a "Daily" caption sets fixed text here; PadLeft(4) turns "Day"
                            // into " Day". Any other interval is left to AdvancedChartToolbar.
                            string[] pname = item.Text.Split();
                            if (pname[pname.Length - 1] == "Daily")   // set dynamic name in 3rd or 4th parameters
                            {
                                _main.cmdMTFCFixed.Properties.Text = "Day".PadLeft(4);
                            }
                            else
                            {
                                _main.AdvancedChartToolbar();
                            }

                            // The main window has one fixed price-style label, so when several
                            // charts are open, the last chart visited sets it.
                            _main.PriceStyleNameFixed(((ctlChart)item.Client).Chartpricestyle);
                        }
                        // The quick limit order panel of each chart is shown or hidden to match
                        // the QuickLimitOrder flag.
                        if (!_main.AppSettings.ChartColorSettings.QuickLimitOrder)
                        {
                            ((ctlChart)item.Client).Quicklimitorderdisplay(false);
                        }
                        else if (_main.AppSettings.ChartColorSettings.QuickLimitOrder)
                        {
                            ((ctlChart)item.Client).Quicklimitorderdisplay(true);
                        }
                    }

                }
                // These main-window toolbar changes run once after the loop, even when no chart
                // document is open.
                if (_main.AppSettings.ChartColorSettings.FloatingToolbar)
                {
                    _main.nDockingToolbar5.Visible = false;
                    _main.nDockingToolbar2.Visible = false;
                    _main.EnableDisableMtfcnScripsearch();
                }
                else
                {
                    _main.nDockingToolbar5.Visible = true;
                    _main.nDockingToolbar2.Visible = true;
                    _main.AdvancedChartToolbar();
                    _main.EnableDisableMtfcnScripsearch();
                    // condition to check if ctlChart is present in document or else disable the 
                    // buttons
                    if (_main.m_DockManager.DocumentManager.Documents.Count(document => document.Client.Name == "ctlChart") == 0)
                    {
                        // Reached when no document's client is named "ctlChart". That count
                        // ignores the "Excel Chart" caption, so a lone Excel Chart document keeps
                        // these buttons enabled.
                        _main.cmdMTFCFixed.Enabled = false;
                        _main.cmdDayFixed.Enabled = false;
                        _main.cmdSearchScripFixed.Enabled = false;
                    }
                }
            }
            //Order Window Settings
            else if (tabs.Text == "Order Window")
            {

                // SelectedIndex is stored as an index, not as text, and is -1 when nothing is
                // selected.
                _main.AppSettings.OrderSettings.ProducttypeFO = Convert.ToInt32(cboOrderFO.SelectedIndex);
                _main.AppSettings.OrderSettings.ProducttypeCM = Convert.ToInt32(cboOrderCM.SelectedIndex);
                _main.AppSettings.OrderSettings.Ordertype = Convert.ToInt32(cboOrdertype.SelectedIndex);

                // These flags and the three indexes are stored before the numeric checks below. A
                // later return false leaves them changed in memory but not written to XML.
                _main.AppSettings.OrderSettings.OrderQty = nOrderQtyBtn.Checked;
                _main.AppSettings.OrderSettings.DefaultQty = nDefaultQtyBtn.Checked;
                _main.AppSettings.OrderSettings.ConfirmOrder = ConfirmOrder.Checked;
                _main.AppSettings.OrderSettings.TransactionPassword = TransactionPassCheckbox.Checked;
                try
                {
                    if (nDisQTextBox.Text == "" || Convert.ToDouble(nDisQTextBox.Text) == 0)
                    {
                        _main.AppSettings.OrderSettings.DisclosedQty = 0;
                    }
                    else if (Convert.ToDouble(nDisQTextBox.Text) < 10)
                    {
                        MessageBox.Show("Disclosed Quantity cannot be less than 10%");
                    }
                    else if (Convert.ToDouble(nDisQTextBox.Text) > 100)
                    {
                        nDisQTextBox.Text = "100";
                        _main.AppSettings.OrderSettings.DisclosedQty = Convert.ToDouble(nDisQTextBox.Text);
                    }
                    else
                    {
                        _main.AppSettings.OrderSettings.DisclosedQty = Convert.ToDouble(nDisQTextBox.Text);
                    }
                }
                catch (Exception)
                {
                    // An error here returns before the multipliers are read, so neither multiplier
                    // is changed.
                    MessageBox.Show("Please enter details in correct format!");
                    return false;
                }
                try
                {
                    // "0.5" or empty shows a warning, stores 1 and puts "1" in the box, but does
                    // not return false, so processing continues. "2.5" is stored as 2.5, and "abc"
                    // throws into the catch.
                    if (nOrderQtyTextBoxFnO.Text == "" || Convert.ToDouble(nOrderQtyTextBoxFnO.Text) < 1)
                    {
                        MessageBox.Show("Multiplier should " +
                                        "not be less than 1 or empty!", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // The box is cleared and then refilled from the stored value, so it ends
                        // up showing "1".
                        nOrderQtyTextBoxFnO.Clear();
                        _main.AppSettings.OrderSettings.OrderQtyFnO = 1;
                        nOrderQtyTextBoxFnO.Text = _main.AppSettings.OrderSettings.OrderQtyFnO.ToString();
                        nOrderQtyTextBoxFnO.Focus();
                    }
                    else
                    {
                        _main.AppSettings.OrderSettings.OrderQtyFnO = Convert.ToDouble(nOrderQtyTextBoxFnO.Text);
                        // Each chart is told to refresh its quick order quantity so it uses the
                        // new multiplier. Excel Chart documents are skipped, as above.
                        foreach (var item in _main.m_DocMan.Documents)
                        {

                            if ((item.Client.Name == "ctlChart") && !(item.Text == "Excel Chart"))
                            {
                                ((ctlChart)item.Client).QuickOrderQty();
                            }
                        }
                    }

                }
                catch (Exception)
                {
                    MessageBox.Show("Please enter details in correct format!",
                        Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    nOrderQtyTextBoxFnO.Focus();
                    return false;
                }
                try
                {
                    // Same rules as the F&O multiplier, applied to the CM box and OrderQtyCm. This
                    // runs only if the F&O block did not return false.
                    if (nOrderQtyTextBoxCM.Text == "" || Convert.ToDouble(nOrderQtyTextBoxCM.Text) < 1)
                    {
                        MessageBox.Show("Multiplier should " +
                                        "not be less than 1 or empty!", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        nOrderQtyTextBoxCM.Clear();
                        _main.AppSettings.OrderSettings.OrderQtyCm = 1;
                        nOrderQtyTextBoxCM.Text = _main.AppSettings.OrderSettings.OrderQtyCm.ToString();
                        nOrderQtyTextBoxCM.Focus();
                    }
                    else
                    {
                        // A valid value is stored and every non-Excel chart refreshes its quick
                        // order quantity again.
                        _main.AppSettings.OrderSettings.OrderQtyCm = Convert.ToDouble(nOrderQtyTextBoxCM.Text);
                        foreach (var item in _main.m_DocMan.Documents)
                        {

                            if ((item.Client.Name == "ctlChart") && !(item.Text == "Excel Chart"))
                            {
                                ((ctlChart)item.Client).QuickOrderQty();
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("Please enter details in correct format!",
                        Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    nOrderQtyTextBoxCM.Focus();
                    return false;
                }

            }
            // The whole AppSettings object is written, not only the section for this tab.
            // ApplyUserApplSettings then receives the same object with false as its second
            // argument.
            WriteToXmlFile(_main.AppSettings);
            _main.ApplyUserApplSettings(_main.AppSettings, false);
            return true;
        }
    }
}
