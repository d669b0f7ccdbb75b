/*
 * Event handlers for the settings dialog of frmSettings. They move choices between the form's
 * controls, the shared _main.AppSettings object and any open chart documents. Three
 * restore-default handlers read the same Res\defaultSettings.xml, node by node. Each one keeps the
 * name of the last element tag it saw and, on each text node, copies the value into a control and
 * the matching AppSettings field. Each calls _main.ApplyUserApplSettings once, after reading
 * finishes. The other handlers keep typed input numeric, keep the cboIndices list and the
 * _visibleMarketIndices dictionary in step, and react to check box and color changes; several do
 * nothing while _loadfrmsetting is false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Security.Cryptography;
using Nevron.UI.WinForm.Controls;
using PiCHARTLib;
using System.ServiceModel;
using Microsoft.Win32;
using Nevron.UI;
using Nevron.UI.WinForm.Docking;
using Newtonsoft.Json;
using GALNOTIA.Forms;

namespace GALNOTIA.Forms
{
    public partial class frmSettings : NForm
    {
        /// <summary>
        /// Restores only the PiBridge group from the defaults file, after a Yes/No prompt. Any
        /// answer other than Yes, or a missing file, returns before AppSettings is touched.
        /// </summary>
        void PiBridgeSettingsDefaultBtn_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("Do you want to restore default PiBridge settings?", Global.AppName, MessageBoxButtons.YesNo);
            if (result != DialogResult.Yes)
                return;
            // The path is built from the executable's folder, so the defaults file must ship under
            // Res next to the application.
            string path = Application.StartupPath + "\\Res\\defaultSettings.xml";
            if (!File.Exists(path))
            {
                MessageBox.Show("Default xml file missing", Global.AppName);
                return;
            }
            // The using block disposes the reader, which closes the file even if a conversion
            // inside the loop throws.
            using (XmlTextReader textReader = new XmlTextReader(path))
            {
            // A null resolver stops the reader from fetching external resources such as a DTD
            // referenced by the file.
            textReader.XmlResolver = null;
            // ltype holds the name of the most recent start or end tag, and each text node is
            // matched against it. With the reader's default whitespace handling, indentation
            // arrives as Whitespace nodes, not Text, so the switch ignores it.
            string ltype = null;
            // Read until end of file	
            while (textReader.Read())
            {
                XmlNodeType nType = textReader.NodeType;

                switch (nType)
                {
                    case XmlNodeType.Element:
                        ltype = textReader.Name;
                        break;
                    case XmlNodeType.Text:
                        if (ltype == "PiBridgeServer")
                        {
                            // Only the exact string "True" turns the option on; "true", "1" or any
                            // other text turns it off.
                            if (textReader.Value == "True")
                            {
                                StartPiServer.Checked = true;
                            }
                            else
                                StartPiServer.Checked = false;
                            // The setting is copied from the check box after it is set, so the
                            // control and AppSettings always end this branch equal.
                            _main.AppSettings.PiBridgeSetting.StartPiBridgeServerAutomatically = StartPiServer.Checked;

                        }
                        else if (ltype == "PiBridgeMode")
                        {
                            // Only SEMIAUTO is acted on. Any other mode value leaves both the
                            // radio button and AppSettings as they were before the restore.
                            if (textReader.Value == "SEMIAUTO")
                            {
                                nLiveSemiAutoTradeBtn.Checked = true;
                                _main.AppSettings.PiBridgeSetting.Mode = PiBridgeAccessType.SEMIAUTO;
                            }
                        }
                        break;
                    // An end tag also overwrites ltype. This means text that follows a closing tag
                    // inside a parent element is matched against the closed element's name.
                    case XmlNodeType.EndElement:
                        ltype = textReader.Name;
                        break;
                }
            }
            }
            // Applied once after the whole file is read, so every changed field goes out in a
            // single call rather than per element.
            _main.ApplyUserApplSettings(_main.AppSettings, false);
        }

        /// <summary>
        /// Keeps the session expiry box to digits and backspace by switching ReadOnly instead of
        /// setting Handled. The box is made writable again at the start of every key press, so a
        /// rejected key only blocks itself.
        /// </summary>
        private void SessionExpiryTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Restrict to number only
            TextBox txtBox = sender as TextBox;
            if (txtBox == null)
                return;

            txtBox.ReadOnly = false;

            // Character 8 is backspace, which must still be allowed so the user can delete digits.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)8)  
            {
                txtBox.ReadOnly = true;
                return;
            }
        }
        /// <summary>
        /// Catches text that reaches the box without key presses, such as a paste. On the first
        /// non-numeric character it warns and empties the box.
        /// </summary>
        private void SessionExpiryTextBox_TextChanged(object sender, EventArgs e)
        {
            string strNumber = SessionExpiryTextBox.Text;

            // Blank or whitespace-only text returns at once. This also ends the second TextChanged
            // event raised when the loop below clears the box.
            if (strNumber.Trim() == "")
                return;
            for (int i = 0; i < strNumber.Length; i++)
            {
                // Char.IsNumber accepts more than ASCII digits; for example '½' and other Unicode
                // numeric characters pass this check.
                if (!Char.IsNumber(strNumber[i]))
                {
                    MessageBox.Show("Provide integer values", Global.AppName);
                    SessionExpiryTextBox.Text = "";
                    break;
                }
            }

        }

        /// <summary>
        /// The button only forwards to ReconcilePromptConfirm, which is public so the same
        /// confirmation and refresh can be started from outside the form.
        /// </summary>
        private void ReconcilenButton_Click(object sender, EventArgs e)  //CR 19240
        {
            ReconcilePromptConfirm();
        }

        /// <summary>
        /// After a Yes answer, refreshes the book and position views that are open, then deletes
        /// the local offline data file and clears the saved layout when one is found.
        /// </summary>
        public void ReconcilePromptConfirm()
        {
            DialogResult result = MessageBox.Show("Do you want to Reconcile?", Global.AppName, MessageBoxButtons.YesNo);
            if (result != DialogResult.Yes)
                return;

            {
                // Documents are matched by exact title. The loop body does not use doc; it fetches
                // the view through GetInstance and clicks its refresh button once per matching
                // document.
                foreach (NUIDocument doc in _main.m_DocMan.Documents.Where(doc => doc.Text == "Order Book"))
                {
                    User_Controls.OrderBook ctlOrderBook = User_Controls.OrderBook.GetInstance(_main, _ctlData);
                    ctlOrderBook.btnRefresh.PerformClick();
                }

                foreach (NUIDocument doc in _main.m_DocMan.Documents.Where(doc => doc.Text == "Trade Book"))
                {
                    User_Controls.TradeBook ctlTradeBook = User_Controls.TradeBook.GetInstance(_main, _ctlData);
                    ctlTradeBook.btnRefresh.PerformClick();
                }

                foreach (NUIDocument doc in _main.m_DocMan.Documents.Where(doc => doc.Text == "Admin Positions"))
                {
                    User_Controls.ctlHoldings ctlHoldings = User_Controls.ctlHoldings.GetInstance(_main, _ctlData);  //CR 20171
                    // Positions are refreshed through btnPosition rather than a btnRefresh button.
                    ctlHoldings.btnPosition.PerformClick();
                }

                string OfflineDataPath = Application.StartupPath + "\\Res\\Data\\local.sdf";  //CR15195
                string LayoutPath = Application.StartupPath + "\\Layout";
                // Deleting local.sdf removes the offline cache; the File.Exists check keeps
                // File.Delete from being called when no cache was written yet.
                if (File.Exists(OfflineDataPath))
                {
                    File.Delete(OfflineDataPath);
                }
                // File.Exists returns false for a directory, so Clearlayout runs only when a file,
                // not a folder, exists at the Layout path.
                if (File.Exists(LayoutPath))
                {
                    _main.Clearlayout(); 
                }
            }
        }

        /// <summary>
        /// Rebuilds the symbol list for the chosen exchange. The lookup key joins the exchange text
        /// with fixed parts; for example, exchange X gives the key X_NORMAL_INDEX.
        /// </summary>
        private void cboExng_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboSymbol.Items.Clear();
            cboSymbol.ResetText();
            var keyName = cboExng.Text + "_" + "NORMAL" + "_" + "INDEX";
            // An exchange with no entry in DDFDataManager.Symbols leaves the list empty and its
            // text reset, and no selection is made.
            if (DDFDataManager.Symbols.ContainsKey(keyName))
                cboSymbol.Items.AddRange(DDFDataManager.Symbols[keyName].ToArray());
            if (cboSymbol.Items.Count > 0)
                cboSymbol.SelectedIndex = 0;
            
        }

        /// <summary>
        /// Adds the selected symbol and exchange as one visible index. The pair is stored twice: as
        /// a "symbol,exchange" string in cboIndices and as a symbol in the per-exchange list of
        /// _visibleMarketIndices.
        /// </summary>
        private void nAddBtn_Click(object sender, EventArgs e)
        {
          if((cboExng.SelectedItem!=null) && (cboSymbol.SelectedItem!=null))
            {
                // Duplicate check on the display string; for example, symbol A on exchange B is
                // looked up as "A,B".
                if(!cboIndices.Items.Contains((((cboSymbol.SelectedItem)?.ToString()) + ",")+(cboExng.SelectedItem?.ToString()) ))
                {
                    // The first symbol for an exchange creates its list; later ones are appended
                    // to the existing list.
                    if (!_visibleMarketIndices.ContainsKey(cboExng.SelectedItem.ToString()))
                    {
                        _visibleMarketIndices[cboExng.SelectedItem.ToString()] = new List<string>() { cboSymbol.SelectedItem.ToString() };
                    }
                    else
                    {
                        // The dictionary is checked separately, because it can already hold the
                        // symbol even when the combo box does not.
                        if (!_visibleMarketIndices[cboExng.SelectedItem.ToString()].Contains(cboSymbol.SelectedItem.ToString()))
                            _visibleMarketIndices[cboExng.SelectedItem.ToString()].Add(cboSymbol.SelectedItem.ToString());
                    }
                    
                    cboIndices.Items.Add(((cboSymbol.SelectedItem)?.ToString()) + "," + (cboExng.SelectedItem)?.ToString());
                    // The count is at least one after the Add, so the first entry is always
                    // selected, not the one just added.
                    if (cboIndices.Items.Count > 0)
                        cboIndices.SelectedIndex = 0;
                }
                    
               
            }
        }

        /// <summary>
        /// Removes the selected index from both cboIndices and _visibleMarketIndices, then selects
        /// the first remaining entry or clears the text when none are left.
        /// </summary>
        private void nRemoveBtn_Click(object sender, EventArgs e)
        {
            if (cboIndices.SelectedItem==null)
                return;
            if (cboIndices.Text != "")
            {
                if (cboIndices.SelectedItem != null)
                {
                    // Splitting the "symbol,exchange" string gives [symbol, exchange], the reverse
                    // of how nAddBtn_Click joined them.
                    var item = cboIndices.SelectedItem.ToString().Split(',');
                    // The dictionary indexer throws if the exchange key is absent. Entries added
                    // through nAddBtn_Click always have their key, and removing the last symbol
                    // leaves an empty list under that key.
                    _visibleMarketIndices[item[1]].Remove(item[0]);
                }

                cboIndices.Items.Remove(cboIndices.SelectedItem);
            }
            // Reselecting keeps cboIndices.SelectedItem non-null while items remain, which the
            // next removal depends on.
            if (cboIndices.Items.Count > 0)
                cboIndices.SelectedIndex = 0;
            else
                cboIndices.ResetText();
        }

        private void cboOrderFO_SelectedIndexChanged(object sender, EventArgs e)
        {
            var ind=cboOrderFO.SelectedIndex;
        }

        /// <summary>
        /// Blocks every key except the ASCII digits 0 to 9 and backspace by marking it handled.
        /// Pasted text is not checked here.
        /// </summary>
        private void nOrderQtyTextBoxFnO_KeyPress(object sender, KeyPressEventArgs e)   //CR 19240
        {
            if (!(e.KeyChar >= '0' && e.KeyChar <= '9'))
            {
                if (e.KeyChar != (char)8)
                {
                    e.Handled = true;
                }
                return;
            }
        }

        /// <summary>
        /// Same digits-and-backspace rule as the F&amp;O quantity box, applied to the CM quantity
        /// box.
        /// </summary>
        private void nOrderQtyTextBoxCM_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(e.KeyChar >= '0' && e.KeyChar <= '9'))
            {
                if (e.KeyChar != (char)8)
                {
                    e.Handled = true;
                }
                return;
            }
        }

        /// <summary>
        /// Restores the order window settings from the shared defaults file, using the same prompt,
        /// file check and tag-tracking read as the PiBridge restore.
        /// </summary>
        private void OrderSettingsDefaultBtn_Click_1(object sender, EventArgs e) //CR 17149
        {
            DialogResult result = MessageBox.Show("Do you want to restore default Order Window Settings?", Global.AppName, MessageBoxButtons.YesNo);
            if (result != DialogResult.Yes)
                return;
            string path = Application.StartupPath + "\\Res\\defaultSettings.xml";
            if (!File.Exists(path))
            {
                MessageBox.Show("Default xml file missing", Global.AppName);
                return;
            }
            using (XmlTextReader textReader = new XmlTextReader(path))
            {
            textReader.XmlResolver = null;
            string ltype = null;
            // Read until end of file	
            while (textReader.Read())
            {
                XmlNodeType nType = textReader.NodeType;

                switch (nType)
                {
                    case XmlNodeType.Element:
                        ltype = textReader.Name;
                        break;
                    case XmlNodeType.Text:
                        // Convert.ToInt32 throws on non-numeric text, and SelectedIndex throws
                        // when the value is outside the combo's item range. Either way the
                        // exception leaves the handler with earlier fields already written and
                        // ApplyUserApplSettings not called.
                        if (ltype == "ProducttypeFO")
                        {
                            cboOrderFO.SelectedIndex = Convert.ToInt32(textReader.Value);
                            _main.AppSettings.OrderSettings.ProducttypeFO = cboOrderFO.SelectedIndex;
                        }
                        if (ltype == "ProducttypeCM")
                        {
                            cboOrderCM.SelectedIndex = Convert.ToInt32(textReader.Value);
                            _main.AppSettings.OrderSettings.ProducttypeCM = cboOrderCM.SelectedIndex;
                        }
                        // This if starts a new chain apart from the two checks above. Since each
                        // tag name differs, at most one branch still runs per text node.
                        if (ltype == "Ordertype")
                        {
                            cboOrdertype.SelectedIndex = Convert.ToInt32(textReader.Value);
                            _main.AppSettings.OrderSettings.Ordertype = cboOrdertype.SelectedIndex;
                        }
                        else if (ltype == "OrderQty")
                        {
                            // Unlike the PiBridge and chart restores, this handler accepts both
                            // "True" and "true".
                            if (textReader.Value == "True" || textReader.Value == "true")
                            {
                                nOrderQtyBtn.Checked = true;
                                _main.AppSettings.OrderSettings.OrderQty = nOrderQtyBtn.Checked;
                            }
                            else
                            {
                                // Any other value checks the price option instead, so one of the
                                // two buttons is always checked after the restore.
                                nOrderPriceBtn.Checked = true;
                                _main.AppSettings.OrderSettings.OrderQty = false;
                            }
                        }
                        else if (ltype == "DefaultQty")
                        {
                            if (textReader.Value == "True" || textReader.Value == "true")
                            {
                                // The same true-or-false pattern is used for the default quantity
                                // choice; a false value checks nMarketQtyBtn instead.
                                nDefaultQtyBtn.Checked = true;
                                _main.AppSettings.OrderSettings.DefaultQty = nDefaultQtyBtn.Checked;
                            }
                            else
                            {
                                nMarketQtyBtn.Checked = true;
                                _main.AppSettings.OrderSettings.DefaultQty = false;
                            }
                        }
                        else if (ltype == "DisQty")
                        {
                            nDisQTextBox.Text = textReader.Value;
                            _main.AppSettings.OrderSettings.DisclosedQty = Convert.ToDouble(nDisQTextBox.Text);
                        }
                        else if (ltype == "OrderQtyFnO")
                        {
                            // Both quantity boxes are set through Text, so their KeyPress digit
                            // filter does not apply to restored values.
                            nOrderQtyTextBoxFnO.Text = textReader.Value;
                            _main.AppSettings.OrderSettings.OrderQtyFnO = Convert.ToDouble(nOrderQtyTextBoxFnO.Text);
                        }
                        else if (ltype == "OrderQtyCM")
                        {
                            nOrderQtyTextBoxCM.Text = textReader.Value;
                            _main.AppSettings.OrderSettings.OrderQtyCm = Convert.ToDouble(nOrderQtyTextBoxCM.Text);
                        }
                        else if (ltype == "ConfirmOrder")
                        {
                            // ConfirmOrder and TransactionPassword both use the same pattern: set
                            // the check box, then store its state.
                            if (textReader.Value == "True" || textReader.Value == "true")
                            {
                                ConfirmOrder.Checked = true;
                                _main.AppSettings.OrderSettings.ConfirmOrder = ConfirmOrder.Checked;
                            }
                            else
                            {
                                ConfirmOrder.Checked = false;
                                _main.AppSettings.OrderSettings.ConfirmOrder = false;
                            }
                        }
                        else if (ltype == "TransactionPassword")
                        {
                            if (textReader.Value == "True" || textReader.Value == "true")
                            {
                                TransactionPassCheckbox.Checked = true;
                                _main.AppSettings.OrderSettings.TransactionPassword = TransactionPassCheckbox.Checked;
                            }
                            else
                            {
                                TransactionPassCheckbox.Checked = false;
                                _main.AppSettings.OrderSettings.TransactionPassword = false;
                            }
                        }
                        break;
                    case XmlNodeType.EndElement:
                        ltype = textReader.Name;
                        break;
                }
            }
            }
            // A single apply after reading, as in the PiBridge restore.
            _main.ApplyUserApplSettings(_main.AppSettings, false);
        }

        private void nLiveTradeBtn_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Enter triggers the Save button and Escape closes the form, so both work from the
        /// keyboard without clicking.
        /// </summary>
        private void frmSettings_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    btnSave.PerformClick();
                    break;
                case Keys.Escape:
                    Close();
                    break;
            }

        }

        /// <summary>
        /// Deactivating the lock disables both the expiry input and the main window's lock menu
        /// item; reactivating enables both again.
        /// </summary>
        private void DeActivatePiLockCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (DeActivatePiLockCheckBox.Checked == true)
            {
                this.SessionExpiryTextBox.Enabled = false;
                _main.mnuFilePiLock.Enabled = false;
                return;
            }
            this.SessionExpiryTextBox.Enabled = true;
            _main.mnuFilePiLock.Enabled = true;
        }

        private void PivotCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The pivot point options can be changed only while pivot lines are turned on.
            nGroupBoxPivotPoints.Enabled = PivotCheckBox.Checked;
        }

        /// <summary>
        /// The three color handlers only store the new color in AppSettings; they do not repaint
        /// open charts. Changes are ignored while _loadfrmsetting is false.
        /// </summary>
        private void btnChartToolColor_ColorChanged(object sender, EventArgs e)
        {
            if (!_loadfrmsetting) return;
            _main.AppSettings.ChartColorSettings.ToolColor = btnChartToolColor.Color;
        }

        private void btnDownTickColor_ColorChanged(object sender, EventArgs e)
        {
            if (!_loadfrmsetting) return;
            _main.AppSettings.ChartColorSettings.DownTickColor = btnDownTickColor.Color;
        }

        private void btnUpTickColor_ColorChanged(object sender, EventArgs e)
        {
            if (!_loadfrmsetting) return;
            _main.AppSettings.ChartColorSettings.UpTickColor = btnUpTickColor.Color;
        }

        /// <summary>
        /// Changes the scale of the single chart held in _ctlChart right away, and skips it when
        /// none is set; AppSettings is not changed here.
        /// </summary>
        private void SemiLogCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (_ctlChart == null) return;
            _ctlChart.StockChartX1.ScaleType = SemiLogCheckBox.Checked ? PiCHARTLib.ScaleType.SCALE_LOG : PiCHARTLib.ScaleType.SCALE_LINEAR;
        }

        /// <summary>
        /// Shows or hides the quick order panel on every open chart document. It also enables or
        /// disables the confirmation option, and forces that option checked in both cases.
        /// </summary>
        private void QuickOrderPanelCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!_loadfrmsetting) return;
            if (QuickOrderPanelCheckBox.Checked)
            {
                _main.mnuViewQuickOrder.Checked = QuickOrderPanelCheckBox.Checked;
                CheckBoxDisConfirmMsg.Enabled = true;
                // Setting Checked raises CheckedChanged. CheckBoxDisConfirmMsg_CheckedChanged then
                // stores QloConfirm as true without showing its warning, because the box is being
                // checked.
                CheckBoxDisConfirmMsg.Checked = true;

                foreach (NUIDocument doc in _main.m_DocMan.Documents)
                {
                    // Documents are picked by the client control's Name and then cast to ctlChart.
                    // Documents with the excluded title are skipped even though their client has
                    // that name.
                    if (doc.Client.Name == "ctlChart")
                    {
                        if (doc.Text != "Excel Chart")
                        {
                            var objCtlChart = (ctlChart)doc.Client;
                            objCtlChart.QuickOrderNPanel.Visible = true;
                            // Pins the panel at a fixed offset inside each chart each time it is
                            // shown.
                            objCtlChart.QuickOrderNPanel.Location = new Point(5, 48);
                        }
                    }
                }
                // The stored value is read back from the menu item, which was set from this check
                // box above, so the two always agree.
                _main.AppSettings.ChartColorSettings.QuickOrderPanel = _main.mnuViewQuickOrder.Checked;
            }
            else
            {
                _main.mnuViewQuickOrder.Checked = QuickOrderPanelCheckBox.Checked;
                CheckBoxDisConfirmMsg.Enabled = false;
                CheckBoxDisConfirmMsg.Checked = true;


                foreach (NUIDocument doc in _main.m_DocMan.Documents)
                {
                    if (doc.Client.Name == "ctlChart")
                    {
                        if (doc.Text != "Excel Chart")
                        {
                            var objCtlChart = (ctlChart)doc.Client;
                            objCtlChart.QuickOrderNPanel.Visible = false;
                        }
                    }
                }

                _main.AppSettings.ChartColorSettings.QuickOrderPanel = _main.mnuViewQuickOrder.Checked;
            }
        }

        /// <summary>
        /// Turning confirmation on is stored at once. Turning it off needs the user to answer Yes
        /// to a warning; any other answer re-checks the box.
        /// </summary>
        private void CheckBoxDisConfirmMsg_CheckedChanged(object sender, EventArgs e)
        {
            if (!_loadfrmsetting) return;
            if (CheckBoxDisConfirmMsg.Checked)
            {
                _main.AppSettings.ChartColorSettings.QloConfirm = CheckBoxDisConfirmMsg.Checked;
            }
            else
            {
                if (MessageBox.Show("WARNING: Your selection will place orders from Quick Limit Order panel, without any confirmation. Do you agree for this selection?", Global.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != System.Windows.Forms.DialogResult.Yes)
                {
                    // Re-checking raises this handler again with Checked true, which stores
                    // QloConfirm as true before this call returns.
                    CheckBoxDisConfirmMsg.Checked = true;
                    return;
                }
                else
                {
                    _main.AppSettings.ChartColorSettings.QloConfirm = CheckBoxDisConfirmMsg.Checked;
                }
            }
        }

        /// <summary>
        /// Restores the chart settings from the shared defaults file. Colors are pushed to every
        /// open chart straight away, while most flags are only set on controls and AppSettings
        /// before the final apply.
        /// </summary>
        private void chartcolorRestoreDefaultBTN_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("Do you want to restore default Chart Settings?", Global.AppName, MessageBoxButtons.YesNo);
            if (result != DialogResult.Yes)
                return;
            string path = Application.StartupPath + "\\Res\\defaultSettings.xml";
            if (!File.Exists(path))
            {
                MessageBox.Show("Default xml file missing", Global.AppName);
                return;
            }
            using (XmlTextReader textReader = new XmlTextReader(path))
            {
            textReader.XmlResolver = null;
            string ltype = null;
            // Read until end of file	
            while (textReader.Read())
            {
                XmlNodeType nType = textReader.NodeType;

                switch (nType)
                {
                    case XmlNodeType.Element:
                        ltype = textReader.Name;
                        break;
                    case XmlNodeType.Text:
                        if (ltype == "UpTick")
                        {
                            // ColorTranslator.FromHtml takes HTML-style text; for example
                            // "#FF0000" gives pure red, and a known color name also works.
                            _main.AppSettings.ChartColorSettings.UpTickColor = ColorTranslator.FromHtml(textReader.Value);
                            foreach (NUIDocument doc in _main.m_DocMan.Documents)
                            {
                                if (doc.Client.Name == "ctlChart")
                                {
                                    if (doc.Text != "Excel Chart")
                                    {
                                        var objCtlChart = (ctlChart)doc.Client;
                                        objCtlChart.StockChartX1.UpColor = _main.AppSettings.ChartColorSettings.UpTickColor;
                                    }
                                }
                            }

                            // Setting the button color raises its ColorChanged event. When
                            // _loadfrmsetting is true, the handler stores the same color again.
                            btnUpTickColor.Color = _main.AppSettings.ChartColorSettings.UpTickColor;
                        }
                        else if (ltype == "DownTick")
                        {

                            _main.AppSettings.ChartColorSettings.DownTickColor = ColorTranslator.FromHtml(textReader.Value);
                            foreach (NUIDocument doc in _main.m_DocMan.Documents)
                            {
                                if (doc.Client.Name == "ctlChart")
                                {
                                    if (doc.Text != "Excel Chart")
                                    {
                                        var objCtlChart = (ctlChart)doc.Client;
                                        objCtlChart.StockChartX1.DownColor = _main.AppSettings.ChartColorSettings.DownTickColor;
                                    }
                                }
                            }

                            btnDownTickColor.Color = _main.AppSettings.ChartColorSettings.DownTickColor;
                        }
                        else if (ltype == "ToolColor")
                        {

                            _main.AppSettings.ChartColorSettings.ToolColor = ColorTranslator.FromHtml(textReader.Value);
                            foreach (NUIDocument doc in _main.m_DocMan.Documents)
                            {
                                if (doc.Client.Name == "ctlChart")
                                {
                                    if (doc.Text != "Excel Chart")
                                    {
                                        var objCtlChart = (ctlChart)doc.Client;
                                        objCtlChart.StockChartX1.LineColor = _main.AppSettings.ChartColorSettings.ToolColor;
                                    }
                                }
                            }
                            btnChartToolColor.Color = _main.AppSettings.ChartColorSettings.ToolColor;
                        }
                        else if (ltype == "SemilogFlag")
                        {
                            // Like the PiBridge restore, each flag here is on only for the exact
                            // text "True". Setting a check box raises its CheckedChanged event, so
                            // handlers such as the pivot and quick order ones run during the
                            // restore.
                            this.SemiLogCheckBox.Checked = textReader.Value == "True" ? true : false;
                            _main.AppSettings.ChartColorSettings.SemilogScale = SemiLogCheckBox.Checked;

                        }
                        else if (ltype == "XGridFlag")
                        {
                            this.XGridCheckBox.Checked = textReader.Value == "True" ? true : false;
                            _main.AppSettings.ChartColorSettings.XGrid = XGridCheckBox.Checked;
                        }
                        else if (ltype == "YGridFlag")
                        {
                            this.YGridCheckBox.Checked = textReader.Value == "True" ? true : false;
                            _main.AppSettings.ChartColorSettings.YGrid = YGridCheckBox.Checked;
                        }
                        else if (ltype == "PanelSepFlag")
                        {
                            this.PanelSeparatorCheckBox.Checked = textReader.Value == "True" ? true : false;
                            _main.AppSettings.ChartColorSettings.PanelSeparator = PanelSeparatorCheckBox.Checked;
                        }
                        else if (ltype == "ThreeDFlag")
                        {
                            this.ThreeDStyleCheckBox.Checked = textReader.Value == "True" ? true : false;
                            _main.AppSettings.ChartColorSettings.ThreeDStyle = ThreeDStyleCheckBox.Checked;

                        }
                        else if (ltype == "DarvasBoxFlag")
                        {
                            this.DarvasBoxCheckBox.Checked = textReader.Value == "True" ? true : false;
                            _main.AppSettings.ChartColorSettings.DarvasBox = DarvasBoxCheckBox.Checked;

                        }
                        else if (ltype == "CrossHairFlag")
                        {
                            this.CrossHairCheckBox.Checked = textReader.Value == "True" ? true : false;
                            _main.AppSettings.ChartColorSettings.CrossHair = CrossHairCheckBox.Checked;
                        }
                        else if (ltype == "DataBoxFlag")
                        {
                            this.DataBoxCheckBox.Checked = textReader.Value == "True" ? true : false;
                            _main.AppSettings.ChartColorSettings.DataBox = DataBoxCheckBox.Checked;

                        }
                        else if (ltype == "DaySeparatorFlag")
                        {
                            this.DaySeparatorCheckBox.Checked = textReader.Value == "True" ? true : false;
                            _main.AppSettings.ChartColorSettings.DaySeparator = DaySeparatorCheckBox.Checked;

                        }
                        else if (ltype == "PivotLinesFlag")
                        {
                            this.PivotCheckBox.Checked = textReader.Value == "True" ? true : false;
                            _main.AppSettings.ChartColorSettings.PivotLines = PivotCheckBox.Checked;


                        }
                        else if (ltype == "BasicPivotFlag")
                        {
                            this.rboBasicPivot.Checked = textReader.Value == "True" ? true : false;
                            _main.AppSettings.ChartColorSettings.BasicPivot = rboBasicPivot.Checked;

                        }
                        else if (ltype == "CamarillaPivotFlag")
                        {
                            this.rboCamarillaPivot.Checked = textReader.Value == "True" ? true : false;
                            _main.AppSettings.ChartColorSettings.CamarillaPivot = rboCamarillaPivot.Checked;

                        }
                        else if (ltype == "FibonacciPivotFlag")
                        {
                            this.rboFibonacciPivot.Checked = textReader.Value == "True" ? true : false;
                            _main.AppSettings.ChartColorSettings.FibonacciPivot = rboFibonacciPivot.Checked;
                        }
                        else if (ltype == "WoodiesPivotFlag")
                        {
                            this.rboWoodiesPivot.Checked = textReader.Value == "True" ? true : false;
                            _main.AppSettings.ChartColorSettings.WoodiesPivot = rboWoodiesPivot.Checked;
                        }
                        else if (ltype == "QuickOrderPanelFlag")
                        {
                            // Changing this check box runs the quick order handler when
                            // _loadfrmsetting is true. That handler shows or hides the panel on
                            // open charts and forces the confirmation box checked. The later
                            // ConfirmationQloFlag element then sets the confirmation box again.
                            this.QuickOrderPanelCheckBox.Checked = textReader.Value == "True" ? true : false;
                            _main.AppSettings.ChartColorSettings.QuickOrderPanel = QuickOrderPanelCheckBox.Checked;
                        }
                        else if (ltype == "ConfirmationQloFlag")
                        {
                            this.CheckBoxDisConfirmMsg.Checked = textReader.Value == "True" ? true : false;
                            _main.AppSettings.ChartColorSettings.QloConfirm =CheckBoxDisConfirmMsg.Checked;

                        }
                        else if (ltype == "DefaultTemplateFlag")
                        {
                            // If this changes the check state, the handler of that name below
                            // checks rboTemplate1 or clears it. The RboTemplate flags that come
                            // later in the file therefore decide which template is finally
                            // selected.
                            this.CheckBoxDefTemplate.Checked = textReader.Value == "True" ? true : false;
                            _main.AppSettings.ChartColorSettings.DefaultTemplate = CheckBoxDefTemplate.Checked;

                        }
                        else if (ltype == "EnableBtnSearch3Flag")
                        {
                            // The search buttons' Enabled state itself is the stored setting, so
                            // no check box stands behind these flags.
                            this.btnSearch3.Enabled = textReader.Value == "True" ? true : false;
                            _main.AppSettings.ChartColorSettings.EnableBtnSearch3 = btnSearch3.Enabled;

                        }
                        else if (ltype == "EnableBtnSearch2Flag")
                        {
                            this.btnSearch2.Enabled = textReader.Value == "True" ? true : false;
                            _main.AppSettings.ChartColorSettings.EnableBtnSearch2 = btnSearch2.Enabled;
                        }
                        else if (ltype == "EnableBtnSearch1Flag")
                        {
                            this.btnSearch1.Enabled = textReader.Value == "True" ? true : false;
                            _main.AppSettings.ChartColorSettings.EnableBtnSearch1 = btnSearch1.Enabled;
                        }
                        else if (ltype == "RboTemplate1Flag")
                        {
                            this.rboTemplate1.Checked = textReader.Value == "True" ? true : false;
                            _main.AppSettings.ChartColorSettings.RboTemplate1 = rboTemplate1.Checked;

                        }
                        else if (ltype == "RboTemplate2Flag")
                        {
                            this.rboTemplate2.Checked = textReader.Value == "True" ? true : false;
                            _main.AppSettings.ChartColorSettings.RboTemplate2 = rboTemplate2.Checked;

                        }
                        else if (ltype == "RboTemplate3Flag")
                        {
                            this.rboTemplate3.Checked = textReader.Value == "True" ? true : false;
                            _main.AppSettings.ChartColorSettings.RboTemplate3 = rboTemplate3.Checked;

                        }
                        else if (ltype == "TemplateAddress1Flag")
                        {
                            this.textBoxTemplate1.Text = textReader.Value;
                            _main.AppSettings.ChartColorSettings.TemplateAddress1 = textBoxTemplate1.Text;

                        }
                        else if (ltype == "TemplateAddress2Flag")
                        {
                            this.textBoxTemplate2.Text = textReader.Value;
                            _main.AppSettings.ChartColorSettings.TemplateAddress2 = textBoxTemplate2.Text; 


                        }
                        else if (ltype == "TemplateAddress3Flag")
                        {
                            this.textBoxTemplate3.Text = textReader.Value;
                            _main.AppSettings.ChartColorSettings.TemplateAddress3 = textBoxTemplate3.Text;


                        }
                        else if (ltype == "FloatingToolbar")
                        {
                            // The radio button follows the value, but the per-chart toolbar work
                            // below and the hiding of the two main docking toolbars run whether
                            // the value is "True" or not.
                            this.rboFloatingToolbar.Checked = textReader.Value == "True" ? true : false;
                            foreach (NUIDocument doc in _main.m_DocMan.Documents)
                            {
                                if (doc.Client.Name == "ctlChart")
                                {
                                    if (doc.Text != "Excel Chart")
                                    {
                                        var objCtlChart = (ctlChart)doc.Client;
                                        objCtlChart.mnuPriceStyleChart.Properties.Text = objCtlChart.Chartpricestyle;
                                        // The chart's timeframe is read from the last words of its
                                        // title; the last word is the period name, and the word
                                        // before it can be the bar size.
                                        var items = doc.Text.Split(' ');
                                        if (items[items.Length - 1] == "Daily")
                                        {
                                            // A title ending in "Daily" disables the timeframe
                                            // menu and labels it "Daily".
                                            objCtlChart.mnuMTFC.Enabled = false; objCtlChart.mnuMTFC.Properties.Text = items[items.Length - 1];
                                        }
                                        else
                                        {
                                            if (items.Length >= 3)
                                            {
                                                // A stored MfBarSize of zero falls back to the
                                                // number in the title. For example, a title "ABC 5
                                                // Minute" gives items[1] = "5", so barSize is 5;
                                                // Convert.ToInt16 throws if that word is not a
                                                // number.
                                                var barSize = objCtlChart.MfBarSize;
                                                if (barSize == 0)
                                                    barSize = Convert.ToInt16(items[items.Length - 2]);
                                                // Minutely gives a label such as "5 M" and Hourly
                                                // one such as "5 H"; other periodicities leave the
                                                // menu text unchanged.
                                                switch (objCtlChart.m_Periodicity)
                                                {
                                                    case DataManager.Periodicity.Minutely:
                                                        objCtlChart.mnuMTFC.Properties.Text = barSize.ToString() + " " + "M"; break;
                                                    case DataManager.Periodicity.Hourly:
                                                        objCtlChart.mnuMTFC.Properties.Text = barSize.ToString() + " " + "H"; break;
                                                }
                                            }
                                        }
                                        objCtlChart.ToolbarChartMenu.Visible = true;
                                        objCtlChart.mnuViewToolBar.Properties.Visible = true;
                                    }
                                }
                            }
                            _main.nDockingToolbar5.Visible = false;
                            _main.nDockingToolbar2.Visible = false;
                            _main.AppSettings.ChartColorSettings.FloatingToolbar = rboFloatingToolbar.Checked;
                        }
                        else if (ltype == "QLimit")
                        {
                            this.rboLimitOrder.Checked = textReader.Value == "True" ? true : false;
                            _main.AppSettings.ChartColorSettings.QuickLimitOrder = rboLimitOrder.Checked;
                        }
                        else if (ltype == "ChartToolsThick")
                        {
                            // The combo text is set from the file and parsed back with
                            // Convert.ToInt32, so a non-integer value throws before any chart is
                            // changed.
                            cboChartToolThick.Text = textReader.Value;
                            _main.AppSettings.ChartColorSettings.ThickChartTools = Convert.ToInt32(cboChartToolThick.Text);

                            foreach (NUIDocument doc in _main.m_DocMan.Documents)
                            {
                                if (doc.Client.Name == "ctlChart")
                                {
                                    if (doc.Text != "Excel Chart")
                                    {
                                        var objCtlChart = (ctlChart)doc.Client;
                                        // The thickness is applied to the horizontal line object
                                        // registered under _horzkey on each chart. Horizontal and
                                        // vertical lines are then repainted so the new weight
                                        // shows.
                                        objCtlChart.StockChartX1.set_ObjectWeight(ObjectType.OBJECT_HORZ_LINE, _horzkey, _main.AppSettings.ChartColorSettings.ThickChartTools);
                                        objCtlChart.RepaintHorizontalLines(false, false);
                                        objCtlChart.RepaintVerticalLines(false);
                                    }
                                }
                            }
                        }
                        else if (ltype == "VolumePanelFlag")
                        {
                            this.VolumePanelCheckBox.Checked = textReader.Value == "True" ? true : false;
                            _main.AppSettings.ChartColorSettings.PanelVolume = VolumePanelCheckBox.Checked;
                        }
                        break;
                    case XmlNodeType.EndElement:
                        ltype = textReader.Name;
                        break;
                }
            }
            }
            _main.ApplyUserApplSettings(_main.AppSettings, false);
        }

        /// <summary>
        /// Shows a file open dialog and returns the chosen path, or an empty string when the user
        /// cancels. A null or empty filter falls back to chart template files.
        /// </summary>
        private static string OpenDialog(string Filter, string Directory)
        {
            OpenFileDialog objOpenFileDialog = new OpenFileDialog();
            objOpenFileDialog.Filter = ((string.IsNullOrEmpty(Filter)) ? "Stock Chart Files|*.icx" : Filter);
            // Only an empty string selects the default Chart Template folder; a null directory is
            // passed through as is.
            objOpenFileDialog.InitialDirectory = ((Directory == "") ? Application.StartupPath + "\\Chart Template" : Directory);
            objOpenFileDialog.Title = "Open";
            objOpenFileDialog.CheckFileExists = true;
            // If the initial folder does not exist, the default Chart Template folder is created,
            // even when the caller asked for a different folder.
            if (System.IO.Directory.Exists(objOpenFileDialog.InitialDirectory))
            {
                objOpenFileDialog.ShowDialog();
            }
            else
            {
                System.IO.Directory.CreateDirectory(Application.StartupPath + "\\Chart Template");
                objOpenFileDialog.ShowDialog();
            }
            return objOpenFileDialog.FileName;
        }

        /// <summary>
        /// Turning default templates on enables the three template choices and their search buttons
        /// and selects template 1. Turning it off disables them all and clears template 1.
        /// </summary>
        private void CheckBoxDefTemplate_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBoxDefTemplate.Checked)
            {
                rboTemplate1.Enabled = true;
                rboTemplate2.Enabled = true;
                rboTemplate3.Enabled = true;
                rboTemplate1.Checked = true;
                btnSearch1.Enabled = true;
                btnSearch2.Enabled = true;
                btnSearch3.Enabled = true;
            }
            else
            {
                rboTemplate1.Enabled = false;
                rboTemplate2.Enabled = false;
                rboTemplate3.Enabled = false;
                rboTemplate1.Checked = false;
                btnSearch1.Enabled = false;
                btnSearch2.Enabled = false;
                btnSearch3.Enabled = false;
            }
        }
    }
}
