/*
 * Saves the settings form's values to an XML file under the application's Res folder, and restores
 * groups of settings from a defaults file in the same folder. WriteToXmlFile turns an AppSettings
 * object into a flat userSettings element with one child per setting. It writes booleans as
 * "True"/"False", colors in HTML form, and the market indices map as one comma-joined key:value
 * list. Each restore handler asks for confirmation and streams defaultSettings.xml with a
 * forward-only reader. It copies matching element text into both a form control and
 * _main.AppSettings, then calls _main.ApplyUserApplSettings. The other handlers react to the
 * color, font and scrip-count controls, some of them gated by the _loadfrmsetting flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nevron.UI.WinForm.Controls;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Drawing;

namespace GALNOTIA.Forms
{
    public partial class frmSettings : NForm
    {
        /// <summary>
        /// Rebuilds userSettings.xml from scratch rather than editing it, so every setting is
        /// written on each call and elements left over from an older file cannot survive. The
        /// element names here are the keys the restore handlers below match against, so renaming
        /// one on either side breaks that round trip. Children are appended in a fixed order under
        /// a single root, and nothing is nested.
        /// </summary>
        private void WriteToXmlFile(AppSettings appSettings)
        {
            String filePath = Application.StartupPath + @"\Res\userSettings.xml";
            // Clearing the attributes before deleting lets a read-only copy of the file be
            // removed, because File.Delete refuses to remove read-only files.
            if (File.Exists(filePath))
            {
                File.SetAttributes(filePath, FileAttributes.Normal);
                File.Delete(filePath);
            }

            // The document has no XML declaration. The root element is appended directly and
            // becomes the document element that every setting hangs under.
            var destinationDoc = new XmlDocument();
            XmlNode nodeToAddTo = destinationDoc.CreateElement("userSettings");
            destinationDoc.AppendChild(nodeToAddTo);

            XmlElement newElement;
            newElement = destinationDoc.CreateElement("sessionExpiryTime");
            // Session expiry is stored as a string in AppSettings and is written through
            // unchanged. The general restore handler copies it back the same way, through
            // SessionExpiryTextBox.
            newElement.InnerText = appSettings.GeneralSettings.SessionExpiryTime;
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("DeActivatePiLockFlag");
            // Booleans are spelled out as "True"/"False" rather than bool.ToString(). The restore
            // handlers test for the exact string "True", so any other spelling would read back as
            // false.
            newElement.InnerText = appSettings.GeneralSettings.DeActivatePiLock ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("reconcilePromptFlag");
            newElement.InnerText = appSettings.GeneralSettings.ReconcilePrompt ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("alertPromptFlag");
            newElement.InnerText = appSettings.GeneralSettings.AlertPrompt ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("InQty");
            newElement.InnerText = appSettings.GeneralSettings.InQty ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("InLots");
            newElement.InnerText = appSettings.GeneralSettings.InLots ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("saveChartsFlag");
            newElement.InnerText = appSettings.FontSettings.SaveCharts ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("SaveLayoutFlag");
            newElement.InnerText = appSettings.FontSettings.Layout ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("marketWatchFlag");
            newElement.InnerText = appSettings.FontSettings.MarketWatch ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("alerts");
            newElement.InnerText = appSettings.SoundSettings.Alerts ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("expertAdvisor");
            newElement.InnerText = appSettings.SoundSettings.ExpertAdvisor ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("orderEvent");
            newElement.InnerText = appSettings.SoundSettings.OrderEvent ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("UpPrice");
            // ColorTranslator.ToHtml writes known colors by name (for example Color.Red gives
            // "Red") and other colors as "#RRGGBB". ColorTranslator.FromHtml in the font restore
            // handler accepts both forms.
            newElement.InnerText = ColorTranslator.ToHtml(appSettings.FontSettings.UpPriceColor);
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("DownPrice");
            newElement.InnerText = ColorTranslator.ToHtml(appSettings.FontSettings.DownPriceColor);
            nodeToAddTo.AppendChild(newElement);


            newElement = destinationDoc.CreateElement("IntraDayInterval");
            // The intraday interval is numeric and is written as its decimal string. The font
            // restore handler parses it back with Convert.ToInt32.
            newElement.InnerText = Convert.ToString(appSettings.FontSettings.IntraDayinterval);
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("font");
            newElement.InnerText = appSettings.FontSettings.Font;
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("fontSize");
            newElement.InnerText = appSettings.FontSettings.Size;
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("fontStyle");
            // A FontStyle with several flags converts to a comma list such as "Bold, Italic".
            // Enum.Parse in the font restore handler accepts that list form.
            newElement.InnerText = Convert.ToString(appSettings.FontSettings.FontStyle);
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("fontColor");
            newElement.InnerText = ColorTranslator.ToHtml(appSettings.FontSettings.Color);
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("showMarketIndices");
            newElement.InnerText = appSettings.MarketIndicesSettings.ShowMarketIndices ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);


            newElement = destinationDoc.CreateElement("MarketIndicesList");
            // The dictionary of lists is flattened into one string with one "key:value," entry per
            // list item. For example, a key NSE holding NIFTY and BANKNIFTY gives
            // "NSE:NIFTY,NSE:BANKNIFTY,", including the trailing comma.
            string indexMap = "";
            foreach (var kvp in appSettings.MarketIndicesSettings.MarketIndicesMap)
                foreach (var value in kvp.Value)
                    indexMap = indexMap + kvp.Key + ":" + value + ",";
            // An empty map is written as the literal text "null" instead of an empty element. The
            // reader in Marketindicesrestore finds no colon in that text and so turns it back into
            // an empty map.
            if (indexMap == "")
                indexMap = "null";
            newElement.InnerText = indexMap;
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("PiBridgeMode");
            // The PiBridge mode is written with ToString, so it is stored under its enum member
            // name.
            newElement.InnerText = appSettings.PiBridgeSetting.Mode.ToString();
            nodeToAddTo.AppendChild(newElement);
			
            newElement = destinationDoc.CreateElement("PiBridgeServer");
            newElement.InnerText = appSettings.PiBridgeSetting.StartPiBridgeServerAutomatically ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            /* Order Window settings */

            newElement = destinationDoc.CreateElement("ProducttypeFO");
            // The order window values are written through Convert.ToString, so each is stored in
            // its plain string form.
            newElement.InnerText = Convert.ToString(appSettings.OrderSettings.ProducttypeFO);
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("ProducttypeCM");
            newElement.InnerText = Convert.ToString(appSettings.OrderSettings.ProducttypeCM);
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("Ordertype");
            newElement.InnerText = Convert.ToString(appSettings.OrderSettings.Ordertype);
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("OrderQty");
            newElement.InnerText = appSettings.OrderSettings.OrderQty ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("DefaultQty");
            newElement.InnerText = appSettings.OrderSettings.DefaultQty ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("DisQty");
            newElement.InnerText = Convert.ToString(appSettings.OrderSettings.DisclosedQty);
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("OrderQtyFnO");
            newElement.InnerText = Convert.ToString(appSettings.OrderSettings.OrderQtyFnO);
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("OrderQtyCM");
            newElement.InnerText = Convert.ToString(appSettings.OrderSettings.OrderQtyCm);
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("ConfirmOrder");
            newElement.InnerText = appSettings.OrderSettings.ConfirmOrder ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("TransactionPassword");
            newElement.InnerText = appSettings.OrderSettings.TransactionPassword ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("SnapQuoteResizeAuthorization");
            // This flag comes from GeneralSettings even though it sits among the order window
            // entries. generalRestoreDefaultBTN_Click is the handler that reads it back.
            newElement.InnerText = appSettings.GeneralSettings.AuthorizeToResize ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            /* Chart Window settings */

            newElement = destinationDoc.CreateElement("UpTick");
            newElement.InnerText = ColorTranslator.ToHtml(appSettings.ChartColorSettings.UpTickColor);
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("DownTick");
            newElement.InnerText = ColorTranslator.ToHtml(appSettings.ChartColorSettings.DownTickColor);
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("ToolColor");
            newElement.InnerText = ColorTranslator.ToHtml(appSettings.ChartColorSettings.ToolColor);
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("SemilogFlag");
            newElement.InnerText = appSettings.ChartColorSettings.SemilogScale ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("XGridFlag");
            newElement.InnerText = appSettings.ChartColorSettings.XGrid ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("YGridFlag");
            newElement.InnerText = appSettings.ChartColorSettings.YGrid ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("PanelSepFlag");
            newElement.InnerText = appSettings.ChartColorSettings.PanelSeparator ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("ThreeDFlag");
            newElement.InnerText = appSettings.ChartColorSettings.ThreeDStyle ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("DarvasBoxFlag");
            newElement.InnerText = appSettings.ChartColorSettings.DarvasBox ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("CrossHairFlag");
            newElement.InnerText = appSettings.ChartColorSettings.CrossHair ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("DataBoxFlag");
            newElement.InnerText = appSettings.ChartColorSettings.DataBox ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);


            newElement = destinationDoc.CreateElement("DaySeparatorFlag");
            newElement.InnerText = appSettings.ChartColorSettings.DaySeparator ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("PivotLinesFlag");
            newElement.InnerText = appSettings.ChartColorSettings.PivotLines ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("BasicPivotFlag");
            newElement.InnerText = appSettings.ChartColorSettings.BasicPivot ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("CamarillaPivotFlag");
            newElement.InnerText = appSettings.ChartColorSettings.CamarillaPivot ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("FibonacciPivotFlag");
            newElement.InnerText = appSettings.ChartColorSettings.FibonacciPivot ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("WoodiesPivotFlag");
            newElement.InnerText = appSettings.ChartColorSettings.WoodiesPivot ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("QuickOrderPanelFlag");
            newElement.InnerText = appSettings.ChartColorSettings.QuickOrderPanel ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("ConfirmationQloFlag");
            newElement.InnerText = appSettings.ChartColorSettings.QloConfirm ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("DefaultTemplateFlag");
            newElement.InnerText = appSettings.ChartColorSettings.DefaultTemplate ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("EnableBtnSearch3Flag");
            newElement.InnerText = appSettings.ChartColorSettings.EnableBtnSearch3 ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("EnableBtnSearch2Flag");
            newElement.InnerText = appSettings.ChartColorSettings.EnableBtnSearch2 ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("EnableBtnSearch1Flag");
            newElement.InnerText = appSettings.ChartColorSettings.EnableBtnSearch1 ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("RboTemplate1Flag");
            newElement.InnerText = appSettings.ChartColorSettings.RboTemplate1 ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("RboTemplate2Flag");
            newElement.InnerText = appSettings.ChartColorSettings.RboTemplate2 ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("RboTemplate3Flag");
            newElement.InnerText = appSettings.ChartColorSettings.RboTemplate3 ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("TemplateAddress1Flag");
            // Template addresses are strings and are written as-is, even though their element
            // names end in Flag like the boolean entries.
            newElement.InnerText = appSettings.ChartColorSettings.TemplateAddress1;
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("TemplateAddress2Flag");
            newElement.InnerText = appSettings.ChartColorSettings.TemplateAddress2;
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("TemplateAddress3Flag");
            newElement.InnerText = appSettings.ChartColorSettings.TemplateAddress3;
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("ChartToolsThick");
            // The chart tool thickness is numeric and is written as its string form.
            newElement.InnerText = Convert.ToString(appSettings.ChartColorSettings.ThickChartTools);
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("FloatingToolbar");
            newElement.InnerText = appSettings.ChartColorSettings.FloatingToolbar ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("QLimit");
            newElement.InnerText = appSettings.ChartColorSettings.QuickLimitOrder ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);

            newElement = destinationDoc.CreateElement("VolumePanelFlag");
            newElement.InnerText = appSettings.ChartColorSettings.PanelVolume ? "True" : "False";
            nodeToAddTo.AppendChild(newElement);
            /* Chart Window settings ends */

            destinationDoc.Save(filePath);
        }

        /// <summary>
        /// Pushes the chosen up-price color straight to the main form so it applies without waiting
        /// for a save.
        /// </summary>
        private void btnColorUpPrice_ColorChanged(object sender, EventArgs e)
        {
            // While _loadfrmsetting is false, color changes are ignored and _main is not updated.
            if (!this._loadfrmsetting) return;
            this._main.UpPrice = this.btnColorUpPrice.Color;
        }

        /// <summary>
        /// This is the down-price counterpart of the up-price handler and is gated by the same
        /// flag.
        /// </summary>
        private void btnColorDownPrice_ColorChanged(object sender, EventArgs e)
        {
            if (!this._loadfrmsetting) return;
            this._main.DownPrice = this.btnColorDownPrice.Color;

        }

        /// <summary>
        /// Checks a new market watch scrip-count choice against _main.SymbolCountAcrossAllMw and
        /// against Global.DefaultMwPopout. _ret is a one-shot flag that lets the handler recognise
        /// the change it triggers itself when it moves the selection back.
        /// </summary>
        private void cboMwScripCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A change made while _loadfrmsetting is false also clears _ret, so a stale flag
            // cannot swallow a later real selection.
            if (!this._loadfrmsetting)
            {
                _ret = false;
                return;
            }
            // Index 0 is only allowed while the total scrip count across all market watches is 50
            // or less.
            if (this.cboMwScripCount.SelectedIndex == 0)
            {
                // When the count is over 50, the selection is moved to index 1. That assignment
                // raises this event again, and _ret is set first so that the re-entry returns
                // early without showing the over-50 warning below.
                if (_main.SymbolCountAcrossAllMw > 50)
                {
                    MessageBox.Show("More than 50 scrips are added across all MW, please maintain count of 50 scrips or less to avail this option.", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    _ret = true;
                    this.cboMwScripCount.SelectedIndex = 1;
                }
                return;
            }
            // This branch is the re-entry from the forced switch to index 1. It consumes the flag
            // and stops there.
            if (_ret)
            {
                _ret = false;
                return;
            }
            // While the default market watch is popped out, the text is put back to "50" and the
            // user is told to close it before choosing the larger count.
            if (Global.DefaultMwPopout == true)
            {
                this.cboMwScripCount.Text = "50";
                MessageBox.Show("Please close popped out Default MW to set the scrip count to 250.", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // Otherwise the larger count is kept, and the warning says that only the active
                // market watch ticks above 50 scrips.
                MessageBox.Show("WARNING: Only active market watch will tick on adding scrips greater than 50.", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// The chosen font is only shown in the three text boxes. Nothing is written to AppSettings
        /// here.
        /// </summary>
        private void ChangeFontBtn_Click(object sender, EventArgs e)
        {
            if (fontDialog1.ShowDialog() == DialogResult.OK)
            {
                // The style text is the enum's string form, such as "Bold, Italic", and the size
                // is formatted with the current culture, so 9.75 becomes "9.75". The font restore
                // handler fills these same boxes in the same formats.
                Font selectedFont = fontDialog1.Font;
                FontTextbox.Text = selectedFont.Name;
                FontStyleTextbox.Text = (selectedFont.Style).ToString();
                FontSizeTextbox.Text = string.Format("{0}", selectedFont.Size);
            }
        }

        /// <summary>
        /// FontColourTextbox's BackColor holds the chosen font color. The font restore handler also
        /// reads and writes the color through that property.
        /// </summary>
        private void ChangeColourBtn_Click(object sender, EventArgs e)
        {
            ColorDialog MyDialog = new ColorDialog();
            // Keeps the user from selecting a custom color.
            MyDialog.AllowFullOpen = false;
            // The dialog opens on red every time, whatever color is currently set. The text box
            // changes only when the user confirms with OK.
            MyDialog.AnyColor = true;
            MyDialog.SolidColorOnly = false;
            MyDialog.Color = Color.Red;
            // Update the text box color if the user clicks OK 
            if (MyDialog.ShowDialog() == DialogResult.OK)
                FontColourTextbox.BackColor = MyDialog.Color;
        }

        /// <summary>
        /// Restores only the general-tab entries. Elements in the defaults file that are not listed
        /// below are skipped, and entries absent from the file keep their current values.
        /// </summary>
        private void generalRestoreDefaultBTN_Click(object sender, EventArgs e)
        {

            // Any answer other than Yes leaves every setting untouched.
            DialogResult dialogResult = MessageBox.Show("Do you want to restore default general settings?", Global.AppName, MessageBoxButtons.YesNo);
            if (dialogResult == DialogResult.Yes)
            {
                // Defaults come from a separate defaultSettings.xml next to userSettings.xml. If
                // it is missing, the user is told and nothing changes.
                String settingsFilePath = Application.StartupPath + @"\Res\defaultSettings.xml";
                if (!File.Exists(settingsFilePath))
                {
                    MessageBox.Show("Default xml file missing", Global.AppName);
                    return;
                }
                // XmlTextReader reads the file one node at a time. The using block disposes it
                // even if a conversion below throws partway through.
                var reader = new XmlTextReader(settingsFilePath);
                // A null resolver stops the reader from fetching any external DTD or entity the
                // file might reference.
                reader.XmlResolver = null;
                // currentName remembers the last element name seen, so that the text node that
                // follows can be matched to its setting.
                string currentName = null;
                using (reader)
                while (reader.Read())
                {
                    // Every entry is a simple <name>text</name> element. Start and end tags both
                    // update currentName, and the text node in between carries the value. An empty
                    // element has no text node, so its setting is not changed.
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            currentName = reader.Name;
                            break;
                        // Each match sets the control first and then copies the control's value
                        // into AppSettings, so the form and the settings object end up holding the
                        // same value.
                        case XmlNodeType.Text:
                            if (currentName == "sessionExpiryTime")
                            {
                                SessionExpiryTextBox.Text = reader.Value;
                                _main.AppSettings.GeneralSettings.SessionExpiryTime = SessionExpiryTextBox.Text;
                            }
                            else if (currentName == "DeActivatePiLockFlag")
                            {
                                // Any text other than exactly "True" unchecks the box, and that
                                // includes "true" in lowercase.
                                DeActivatePiLockCheckBox.Checked = reader.Value == "True";
                                _main.AppSettings.GeneralSettings.DeActivatePiLock = DeActivatePiLockCheckBox.Checked;
                            }
                            else if (currentName == "reconcilePromptFlag")
                            {
                                ReconcilenCheckBox.Checked = reader.Value == "True";
                                _main.AppSettings.GeneralSettings.ReconcilePrompt = ReconcilenCheckBox.Checked;
                            }
                            else if (currentName == "alertPromptFlag")
                            {
                                PromptCheckBox.Checked = reader.Value == "True";
                                _main.AppSettings.GeneralSettings.AlertPrompt = PromptCheckBox.Checked;
                            }
                            else if (currentName == "InLots")
                            {
                                // InLots and InQty are stored separately and restored separately,
                                // so the file decides each radio button's state on its own.
                                nInLotsRBtn.Checked = reader.Value == "True";
                                _main.AppSettings.GeneralSettings.InLots = nInLotsRBtn.Checked;
                            }
                            else if (currentName == "SnapQuoteResizeAuthorization")
                            {
                                ResizeSnapQuoteCHB.Checked = reader.Value == "True";
                                _main.AppSettings.GeneralSettings.AuthorizeToResize = ResizeSnapQuoteCHB.Checked;
                            }
                            else if (currentName == "InQty")
                            {
                                nInQtyRBtn.Checked = reader.Value == "True";
                                _main.AppSettings.GeneralSettings.InQty = nInQtyRBtn.Checked;
                            }
                            break;
                        // Setting currentName to the closing tag's name means any stray text after
                        // the end tag would be matched against that same name.
                        case XmlNodeType.EndElement:
                            currentName = reader.Name;
                            break;
                    }
                }
                // Once every node has been read, the updated AppSettings is applied to the main
                // form in one pass. The false argument is passed through to ApplyUserApplSettings
                // unchanged.
                _main.ApplyUserApplSettings(_main.AppSettings, false);
            }
        }

        /// <summary>
        /// Same read-and-match loop as the general restore, limited to the three sound checkboxes.
        /// </summary>
        private void soundRestoreDefaultBTN_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult = MessageBox.Show("Do you want to restore default sound settings?", Global.AppName, MessageBoxButtons.YesNo);
            if (dialogResult == DialogResult.Yes)
            {
                String settingsFilePath = Application.StartupPath + @"\Res\defaultSettings.xml";
                if (!File.Exists(settingsFilePath))
                {
                    MessageBox.Show("Default xml file missing", Global.AppName);
                    return;
                }
                var reader = new XmlTextReader(settingsFilePath);
                reader.XmlResolver = null;
                string currentName = null;
                using (reader)
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            currentName = reader.Name;
                            break;
                        case XmlNodeType.Text:
                            if (currentName == "alerts")
                            {
                                // Each sound flag is checked only when its text is exactly "True".
                                nCheckBoxAlerts.Checked = reader.Value == "True";
                                _main.AppSettings.SoundSettings.Alerts = nCheckBoxAlerts.Checked;
                            }
                            else if (currentName == "expertAdvisor")
                            {
                                nCheckBoxExpertAdvisor.Checked = reader.Value == "True";
                                _main.AppSettings.SoundSettings.ExpertAdvisor = nCheckBoxExpertAdvisor.Checked;
                            }
                            else if (currentName == "orderEvent")
                            {
                                nCheckBoxOrder.Checked = reader.Value == "True";
                                _main.AppSettings.SoundSettings.OrderEvent = nCheckBoxOrder.Checked;
                            }
                            break;
                        case XmlNodeType.EndElement:
                            currentName = reader.Name;
                            break;
                    }
                }
                // The sound changes are applied once, after the whole file has been read.
                _main.ApplyUserApplSettings(_main.AppSettings, false);
            }
        }

        /// <summary>
        /// Restores font, price colors, intraday interval and the save-on-exit flags on the
        /// MarketWatch tab, using the same element-matching loop.
        /// </summary>
        private void fontRestoreDefaultBtn_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult = MessageBox.Show("Do you want to restore default MarketWatch settings?", Global.AppName, MessageBoxButtons.YesNo);
            if (dialogResult == DialogResult.Yes)
            {
                string settingsFilePath = Application.StartupPath + @"\Res\defaultSettings.xml";
                if (!File.Exists(settingsFilePath))
                {
                    MessageBox.Show("Default xml file missing", Global.AppName);
                    return;
                }
                var reader = new XmlTextReader(settingsFilePath);
                reader.XmlResolver = null;
                string currentName = null;
                using (reader)
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            currentName = reader.Name;
                            break;
                        case XmlNodeType.Text:
                            if (currentName == "font")
                            {
                                FontTextbox.Text = reader.Value;
                                _main.AppSettings.FontSettings.Font = FontTextbox.Text;
                            }
                            else if (currentName == "UpPrice")
                            {
                                // The parsed color is stored on _main first and then copied into
                                // AppSettings and onto the button, so all three hold the same
                                // color.
                                _main.UpPrice = ColorTranslator.FromHtml(reader.Value);
                                _main.AppSettings.FontSettings.UpPriceColor = _main.UpPrice;
                                this.btnColorUpPrice.Color = _main.AppSettings.FontSettings.UpPriceColor;
                            }
                            else if (currentName == "DownPrice")
                            {
                                _main.DownPrice = ColorTranslator.FromHtml(reader.Value);
                                _main.AppSettings.FontSettings.DownPriceColor = _main.DownPrice;
                                this.btnColorDownPrice.Color = _main.AppSettings.FontSettings.DownPriceColor;
                            }
                            else if (currentName == "IntraDayInterval")
                            {
                                // The value passes through Convert.ToInt32 before it reaches the
                                // combo box, which normalises text like "05" to "5". Non-numeric
                                // text makes Convert.ToInt32 throw a FormatException.
                                cboIntradayInterval.Text = Convert.ToInt32(reader.Value).ToString();
                                _main.AppSettings.FontSettings.IntraDayinterval = Convert.ToInt32(cboIntradayInterval.Text);
                            }
                            else if (currentName == "fontSize")
                            {
                                FontSizeTextbox.Text = reader.Value;
                                _main.AppSettings.FontSettings.Size = FontSizeTextbox.Text;
                            }
                            else if (currentName == "fontStyle")
                            {
                                FontStyleTextbox.Text = reader.Value;
                                // Enum.Parse ignores case and accepts comma-separated flags, so
                                // "bold, italic" becomes FontStyle.Bold | FontStyle.Italic. A name
                                // that is not a FontStyle member makes it throw.
                                _main.AppSettings.FontSettings.FontStyle = (FontStyle)Enum.Parse(typeof(FontStyle), FontStyleTextbox.Text, true);
                            }
                            else if (currentName == "fontColor")
                            {
                                // As in ChangeColourBtn_Click, the text box's BackColor holds the
                                // font color, and AppSettings copies it from there.
                                FontColourTextbox.BackColor = ColorTranslator.FromHtml(reader.Value);
                                _main.AppSettings.FontSettings.Color = FontColourTextbox.BackColor;
                            }
                            else if (currentName == "saveChartsFlag")
                            {
                                saveChartsCheckBox.Checked = reader.Value == "True";
                                _main.AppSettings.FontSettings.SaveCharts = saveChartsCheckBox.Checked;
                            }
                            else if (currentName == "SaveLayoutFlag")
                            {
                                saveLayoutCheckBox.Checked = reader.Value == "True";
                                _main.AppSettings.FontSettings.Layout = saveLayoutCheckBox.Checked;
                            }
                            else if (currentName == "marketWatchFlag")
                            {
                                marketwatchSaveCheckBox.Checked = reader.Value == "True";
                                _main.AppSettings.FontSettings.MarketWatch = marketwatchSaveCheckBox.Checked;
                            }
                            break;
                        case XmlNodeType.EndElement:
                            currentName = reader.Name;
                            break;
                    }
                }
                _main.ApplyUserApplSettings(_main.AppSettings, false);
            }
        }

        /// <summary>
        /// The button always asks for confirmation first, because it relies on the parameter's
        /// default value.
        /// </summary>
        private void marketIndiRestoreDefaultBTN_Click(object sender, EventArgs e)
        {
            Marketindicesrestore();
        }

        /// <summary>
        /// The messagebox flag lets a caller restore the market indices defaults without the Yes/No
        /// prompt. When it is false, the restore goes ahead straight away.
        /// </summary>
        internal void Marketindicesrestore(bool messagebox = true)
        {
            if (messagebox)
            {
                DialogResult dialogResult = MessageBox.Show("Do you want to restore default market indices settings?", Global.AppName, MessageBoxButtons.YesNo);
                if (dialogResult != DialogResult.Yes)
                {
                    return;
                }
            }
            // A missing defaults file still produces a message box, even when the confirmation
            // prompt was skipped.
            string settingsFilePath = Application.StartupPath + @"\Res\defaultSettings.xml";
            if (!File.Exists(settingsFilePath))
            {
                MessageBox.Show("Default xml file missing", Global.AppName);
                return;
            }
            var reader = new XmlTextReader(settingsFilePath);
            reader.XmlResolver = null;
            string currentName = null;
            using (reader)
            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        currentName = reader.Name;
                        break;
                    case XmlNodeType.Text:
                        // The two name tests are separate ifs, but only one can match a given
                        // currentName, so each text node is handled at most once.
                        if (currentName == "showMarketIndices")
                        {
                            nCheckBoxMarketIndices.Checked = reader.Value == "True";
                            _main.AppSettings.MarketIndicesSettings.ShowMarketIndices = nCheckBoxMarketIndices.Checked;
                        }
                        // Rebuilds the exchange-to-indices map from the flattened "key:value,"
                        // text that WriteToXmlFile produces.
                        if (currentName == "MarketIndicesList")
                        {
                            // The trailing comma leaves an empty last piece after the split. The
                            // literal "null" becomes a single piece with no colon. Both are
                            // dropped by the length check below.
                            var indexMap = reader.Value.Split(',');
                            var marketIndicesMap = new Dictionary<string, List<string>>();
                            foreach (var indexComma in indexMap)
                            {
                                var index = indexComma.Split(':');
                                // Pieces with fewer than two colon-separated parts are skipped,
                                // and only the first two parts are used.
                                if (index.Count() >= 2)
                                {
                                    // Entries with the same key are gathered into one list in file
                                    // order, so "NSE:NIFTY,NSE:BANKNIFTY," gives NSE mapped to
                                    // [NIFTY, BANKNIFTY]. Duplicate values are kept.
                                    if (marketIndicesMap.ContainsKey(index[0]))
                                        marketIndicesMap[index[0]].Add(index[1]);
                                    else
                                        marketIndicesMap[index[0]] = new List<string> { index[1] };
                                }
                            }
                            // The combo box is emptied before refilling, and the field is replaced
                            // with the new map rather than merged into the old one.
                            this.cboIndices.Items.Clear();
                            _visibleMarketIndices = marketIndicesMap;
                            foreach (var kvp in _visibleMarketIndices)
                            {
                                foreach (var value in kvp.Value)
                                {
                                    // Each item is shown as value then key, the reverse of the
                                    // file order. For example, NSE:NIFTY appears as "NIFTY,NSE".
                                    cboIndices.Items.Add(value + "," + kvp.Key);
                                }
                            }
                            // The first index is selected when there is one. An empty map clears
                            // the combo box's text, so no stale selection stays on screen.
                            if (cboIndices.Items.Count > 0)
                                cboIndices.SelectedIndex = 0;
                            else
                                cboIndices.ResetText();
                        }
                        break;
                    case XmlNodeType.EndElement:
                        currentName = reader.Name;
                        break;
                }
                // This call is inside the read loop, so AppSettings is reapplied after every node
                // read from the file rather than once at the end.
                _main.ApplyUserApplSettings(_main.AppSettings, false);
            }
        }
    }
}
