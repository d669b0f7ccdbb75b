/*
 * Settings dialog for the main form: it copies the values held in the main form's AppSettings into
 * its tabs of check boxes, radio buttons, combo boxes and text boxes, and sends edits back through
 * UserSettingChanges. GetInstance is the only way to create it, and it keeps at most one live
 * instance by disposing any earlier one. The Load handler must run before anything reads the
 * controls; it fills every tab, sets up trade-mode choices from the main form's access type, and
 * sets _loadfrmsetting last. The tree view on the left picks tabs by node text, and the Save,
 * Apply and Cancel buttons decide whether the dialog applies changes and closes.
 */
using Nevron.UI.WinForm.Controls;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.NetworkInformation;
using System.Windows.Forms;
namespace GALNOTIA.Forms
{
    public partial class frmSettings : NForm
    {
        /// <summary>
        /// Owning main form; its AppSettings supplies every value loaded here, and Load also writes
        /// a few values back into it.
        /// </summary>
        private frmMain _main;
        /// <summary>
        /// Chart control passed in at creation; Load resets it to null unless the main form's
        /// active document is named "ctlChart", so later code must allow for null.
        /// </summary>
        private ctlChart _ctlChart;
        private frmColor _color;
        private ctlData _ctlData;
        /// <summary>
        /// The single cached dialog, replaced on every call to GetInstance.
        /// </summary>
        private static frmSettings _instance;
        /// <summary>
        /// Stays false until the very last step of Load, so anything reading it can tell whether
        /// the controls are still being filled from stored settings.
        /// </summary>
        private bool _loadfrmsetting;
        /// <summary>
        /// Both keys join a prefix with the tick count taken when the instance is built, which
        /// gives each dialog instance its own pair of keys.
        /// </summary>
        private string _vertkey = "vline" + DateTime.Now.Ticks;
        private string _horzkey = "hline" + DateTime.Now.Ticks;
        private string _templateName;
        private bool _btnSearchClick;
        private bool _ret;
        private System.ComponentModel.IContainer components;
        private SplitContainer splitContainer1;
        private NTreeView nTreeView1;
        private NTabControl nSettingTabPages;
        private NTabPage GeneralTab;
        private NTabPage SoundAlertsTab;
        private NTabPage MarketWatchTab;
        private NTabPage MarketIndicesTab;
        private NGrouper nGrouper3;
        private NCheckBox nCheckBoxOrder;
        private NCheckBox nCheckBoxExpertAdvisor;
        private NCheckBox nCheckBoxAlerts;
        private NButton btnApply;
        private NButton btnCancel;
        private NButton btnSave;
        private FontDialog fontDialog1;
        private NCheckBox nCheckBoxMarketIndices;
        private NTextBox SessionExpiryTextBox;
        private Label SessionExpiryLabel;
        private NButton fontRestoreDefaultBTN;
        private NButton ChangeColourBtn;
        private Label FontSizeLabel;
        private NTextBox FontSizeTextbox;
        private NTextBox FontTextbox;
        private Label FontLabel;
        private NButton ChangeFontBtn;
        private NTextBox FontColourTextbox;
        private NButton generalRestoreDefaultBTN;
        private NButton soundRestoreDefaultBTN;
        private NButton marketIndiRestoreDefaultBTN;
        private NButton nAddBtn;
        private ComboBox cboExng;
        private ComboBox cboSymbol;
        private NButton nRemoveBtn;
        private ComboBox cboIndices;
        private NRichTextLabel nRichTextLabel2;
        private NRichTextLabel nRichTextLabel1;
        public NButton ReconcilenButton;
        private NRichTextLabel ReconcilenRichTextBox;
        private NCheckBox ReconcilenCheckBox;
        private NTabPage PiBridgeTab;
        private NButton PiBridgeSettingsDefaultBtn;
        private NRadioButton nLiveSemiAutoTradeBtn;
        private NRadioButton nMockTradeBtn;
        private NRichTextLabel nRichTextLabel3;
        private NCheckBox StartPiServer;
        private NTabPage OrderSettingsTab;
        private NRichTextLabel nRichTextLabel4;
        private ComboBox cboOrderFO;
        private NTextBox nDisQTextBox;
        private NRichTextLabel nRichTextLabel5;
        private NRichTextLabel nRichTextLabel6;
        private ComboBox cboOrderCM;
        private NRichTextLabel nRichTextLabel7;
        private ComboBox cboOrdertype;
        private NButton OrderSettingsDefaultBtn;
        private NRadioButton nMarketQtyBtn;
        private NRadioButton nDefaultQtyBtn;
        private NRadioButton nOrderPriceBtn;
        private NRadioButton nOrderQtyBtn;
        private NCheckBox ConfirmOrder;
        private NRadioButton nLiveAutomatedTradeBtn;
        private NCheckBox PromptCheckBox;
        private NCheckBox saveLayoutCheckBox;
        private NCheckBox marketwatchSaveCheckBox;
        private NCheckBox saveChartsCheckBox;
        private NCheckBox TransactionPassCheckbox;
        private NRadioButton nInLotsRBtn;
        private NRadioButton nInQtyRBtn;
        private NRichTextLabel nRichTextLabel10;
        private NCheckBox DeActivatePiLockCheckBox;
        private NCheckBox ResizeSnapQuoteCHB;
        private NRichTextLabel snapQuoteSettingRTBL;
        private NTabPage ChartSettingsTab;
        private NButton chartcolorRestoreDefaultBTN;
        /// <summary>
        /// The chart option check boxes are internal rather than private, so other types in the
        /// same assembly can read them; Load sets each from ChartColorSettings.
        /// </summary>
        internal CheckBox VolumePanelCheckBox;
        internal CheckBox DarvasBoxCheckBox;
        internal CheckBox ThreeDStyleCheckBox;
        internal CheckBox PanelSeparatorCheckBox;
        internal CheckBox YGridCheckBox;
        internal CheckBox XGridCheckBox;
        internal CheckBox SemiLogCheckBox;
        internal CheckBox CrossHairCheckBox;
        internal CheckBox DataBoxCheckBox;
        internal CheckBox DaySeparatorCheckBox;
        internal CheckBox PivotCheckBox;
        private NRadioButton nLiveSemiAuto2wayBtn;
        internal CheckBox QuickOrderPanelCheckBox;
        private Button btnSearch3;
        private Button btnSearch2;
        private Button btnSearch1;
        private TextBox textBoxTemplate3;
        private TextBox textBoxTemplate2;
        private TextBox textBoxTemplate1;
        private RadioButton rboTemplate3;
        private RadioButton rboTemplate2;
        private RadioButton rboTemplate1;
        /// <summary>
        /// Its checked state at load decides whether the three template search buttons and radio
        /// buttons are enabled.
        /// </summary>
        internal CheckBox CheckBoxDefTemplate;
        private Label lblWarning;
        /// <summary>
        /// Enabled at load only when the quick order panel box is checked, since the confirmation
        /// choice applies to that panel.
        /// </summary>
        internal CheckBox CheckBoxDisConfirmMsg;
        private NGroupBox nGroupBoxTemplate;
        private NGroupBox nGroupBoxStyles;
        private NGroupBox nGroupBoxTools;
        private NGroupBox nGroupBoxColors;
        private NGroupBox nGroupBoxMWnChartsCnfExit;
        private NGroupBox nGroupBoxMWPriceColors;
        private NGroupBox nGroupBoxFont;
        private NGroupBox nGroupBoxThickness;
        private Label lblThicknessChartTool;
        private ComboBox cboChartToolThick;
        private ComboBox cboIntradayInterval;
        private Label lblIntradayinterval;
        private Label FontColorLabel;
        private NRichTextLabel LblOrderQtymultiplierFnO;
        private NTextBox nOrderQtyTextBoxFnO;
        private NRichTextLabel LblOrderQtymultiplierCM;
        private NTextBox nOrderQtyTextBoxCM;
        private NGroupBox nGroupBoxCM;
        private NGroupBox nGroupBoxFnO;
        private NGroupBox nGroupBoxSnapQuoteQty;
        private NGroupBox nGroupBoxOrderWindowfocus;
        private NGroupBox nGroupBoxChartToolbar;
        private RadioButton rboFixedToolbar;
        private RadioButton rboFloatingToolbar;
        private NTextBox FontStyleTextbox;
        private Label FontStyleLabel;
        private NColorButton btnColorDownPrice;
        private NColorButton btnColorUpPrice;
        private Label lblDownTick;
        private Label lblUpTick;
        private NColorButton btnChartToolColor;
        private NColorButton btnUpTickColor;
        private NColorButton btnDownTickColor;
        private Label lblColorChartTool;
        private Label lblColorUpTick;
        private Label lblColorDownTick;
        private ComboBox cboMwScripCount;
        private Label lblMwScripCount;
        private NGroupBox nGroupBoxPivotPoints;
        private RadioButton rboBasicPivot;
        private RadioButton rboWoodiesPivot;
        private RadioButton rboFibonacciPivot;
        private RadioButton rboCamarillaPivot;
        private NGroupBox nQuickOrder;
        private RadioButton rboMarket;
        private RadioButton rboLimitOrder;

        /// <summary>
        /// Private so that callers go through GetInstance; setting Owner to the main form keeps the
        /// dialog tied to that window.
        /// </summary>
        private frmSettings(frmMain main, ctlData ctlData, ctlChart ctlChart, frmColor frmColor)
        {
            Owner = main;

            _main = main;
            InitializeComponent();
            // ExtractAssociatedIcon throws on a missing file, so the icon is replaced only when
            // the path exists and the designer icon stays otherwise.
            if (new FileInfo(Global.IconPath).Exists)
                Icon = System.Drawing.Icon.ExtractAssociatedIcon(Global.IconPath);
            
            // KeyPreview lets the form's KeyDown handler see keys before the focused control does.
            KeyPreview = true;
            KeyDown += frmSettings_KeyDown;

            _ctlData = ctlData;
            _ctlChart = ctlChart;
            _color = frmColor;
        }

        /// <summary>
        /// Always returns a new dialog built from this call's arguments; a live earlier instance is
        /// disposed first, so two settings windows never coexist and stale references from an older
        /// call are dropped.
        /// </summary>
        public static frmSettings GetInstance(frmMain mainform, ctlData ctlData, ctlChart ctlChart, frmColor frmColor)
        {
            if (_instance == null || _instance.IsDisposed)
            {
                _instance = new frmSettings(mainform, ctlData, ctlChart, frmColor);
            }
            else
            {
                _instance.Dispose();
                _instance = new frmSettings(mainform, ctlData, ctlChart, frmColor);
            }
            return _instance;
        }
        
        /// <summary>
        /// Fills every tab from _main.AppSettings in a fixed order, because some steps depend on
        /// earlier ones, such as enabling controls from values already loaded, or adding a combo
        /// item before its stored index is applied.
        /// </summary>
        private void frmSettings_Load(object sender, EventArgs e)
        {
            // Opens on the first tab, whatever tab was selected in the designer.
            nSettingTabPages.SelectedIndex = 0;
            SessionExpiryTextBox.Text = _main.AppSettings.GeneralSettings.SessionExpiryTime;
            // The lock box is hidden, but its stored value is still loaded so that it can be
            // written back unchanged.
            DeActivatePiLockCheckBox.Visible = false;
            DeActivatePiLockCheckBox.Checked = _main.AppSettings.GeneralSettings.DeActivatePiLock;
            ResizeSnapQuoteCHB.Checked = _main.AppSettings.GeneralSettings.AuthorizeToResize;
            ReconcilenCheckBox.Checked = _main.AppSettings.GeneralSettings.ReconcilePrompt;
            PromptCheckBox.Checked = _main.AppSettings.GeneralSettings.AlertPrompt;
            saveChartsCheckBox.Checked = _main.AppSettings.FontSettings.SaveCharts;
            saveLayoutCheckBox.Checked = _main.AppSettings.FontSettings.Layout;
            marketwatchSaveCheckBox.Checked = _main.AppSettings.FontSettings.MarketWatch;
            cboIntradayInterval.Text = _main.AppSettings.FontSettings.IntraDayinterval.ToString();
            nCheckBoxAlerts.Checked = _main.AppSettings.SoundSettings.Alerts;
            nCheckBoxExpertAdvisor.Checked = _main.AppSettings.SoundSettings.ExpertAdvisor;
            nCheckBoxOrder.Checked = _main.AppSettings.SoundSettings.OrderEvent;
            // These two lines change the main form's price colours at load time, before the user
            // saves anything, so Cancel does not undo them.
            _main.UpPrice = _main.AppSettings.FontSettings.UpPriceColor;
            _main.DownPrice = _main.AppSettings.FontSettings.DownPriceColor;
            FontTextbox.Text = _main.AppSettings.FontSettings.Font; 
            FontSizeTextbox.Text = _main.AppSettings.FontSettings.Size; 
            FontStyleTextbox.Text= Convert.ToString(_main.AppSettings.FontSettings.FontStyle); 
            FontColourTextbox.BackColor = _main.AppSettings.FontSettings.Color;
            btnColorUpPrice.Color = _main.AppSettings.FontSettings.UpPriceColor;
            btnColorDownPrice.Color = _main.AppSettings.FontSettings.DownPriceColor;
            if (_main.m_ActiveDocumentName != "ctlChart")
                _ctlChart = null;
           
            btnUpTickColor.Color = _main.AppSettings.ChartColorSettings.UpTickColor;
            btnDownTickColor.Color = _main.AppSettings.ChartColorSettings.DownTickColor;
            btnChartToolColor.Color = _main.AppSettings.ChartColorSettings.ToolColor;
            
            SemiLogCheckBox.Checked = _main.AppSettings.ChartColorSettings.SemilogScale;
            XGridCheckBox.Checked = _main.AppSettings.ChartColorSettings.XGrid;
            YGridCheckBox.Checked = _main.AppSettings.ChartColorSettings.YGrid;
            PanelSeparatorCheckBox.Checked = _main.AppSettings.ChartColorSettings.PanelSeparator;
            ThreeDStyleCheckBox.Checked = _main.AppSettings.ChartColorSettings.ThreeDStyle;
            DarvasBoxCheckBox.Checked = _main.AppSettings.ChartColorSettings.DarvasBox;
            VolumePanelCheckBox.Checked = _main.AppSettings.ChartColorSettings.PanelVolume;
            CrossHairCheckBox.Checked = _main.AppSettings.ChartColorSettings.CrossHair;
            DataBoxCheckBox.Checked = _main.AppSettings.ChartColorSettings.DataBox;
            DaySeparatorCheckBox.Checked = _main.AppSettings.ChartColorSettings.DaySeparator;
            PivotCheckBox.Checked = _main.AppSettings.ChartColorSettings.PivotLines;
            
            rboBasicPivot.Checked = _main.AppSettings.ChartColorSettings.BasicPivot;
            rboCamarillaPivot.Checked = _main.AppSettings.ChartColorSettings.CamarillaPivot;
            rboFibonacciPivot.Checked = _main.AppSettings.ChartColorSettings.FibonacciPivot;
            rboWoodiesPivot.Checked = _main.AppSettings.ChartColorSettings.WoodiesPivot;
            QuickOrderPanelCheckBox.Checked = _main.AppSettings.ChartColorSettings.QuickOrderPanel;

            // This must follow the line that checks QuickOrderPanelCheckBox, or the enabled state
            // would reflect the designer default.
            CheckBoxDisConfirmMsg.Enabled = QuickOrderPanelCheckBox.Checked;
            CheckBoxDisConfirmMsg.Checked = _main.AppSettings.ChartColorSettings.QloConfirm;
            CheckBoxDefTemplate.Checked = _main.AppSettings.ChartColorSettings.DefaultTemplate;
         
            // For this broker the cash-market product list gets an extra "NRML" entry; it is added
            // before the stored ProducttypeCM index is applied, and that index must fall inside
            // the list as built here.
            if (Global.BrokerName == "sas")
                cboOrderCM.Items.Add("NRML");
            
            // The template search buttons and radio buttons follow the default-template box; the
            // text boxes keep their stored paths either way.
            if (CheckBoxDefTemplate.Checked)
            {
                btnSearch1.Enabled = true;
                btnSearch2.Enabled = true;
                btnSearch3.Enabled = true;
                rboTemplate1.Enabled = true;
                rboTemplate2.Enabled = true;
                rboTemplate3.Enabled = true;
            }
            else
            {
                btnSearch1.Enabled = false;
                btnSearch2.Enabled = false;
                btnSearch3.Enabled = false;
                rboTemplate1.Enabled = false;
                rboTemplate2.Enabled = false;
                rboTemplate3.Enabled = false;
            }

            textBoxTemplate1.Text = _main.AppSettings.ChartColorSettings.TemplateAddress1;
            textBoxTemplate2.Text = _main.AppSettings.ChartColorSettings.TemplateAddress2;
            textBoxTemplate3.Text = _main.AppSettings.ChartColorSettings.TemplateAddress3;
            rboTemplate1.Checked = _main.AppSettings.ChartColorSettings.RboTemplate1;
            rboTemplate2.Checked = _main.AppSettings.ChartColorSettings.RboTemplate2;
            rboTemplate3.Checked = _main.AppSettings.ChartColorSettings.RboTemplate3;

            cboChartToolThick.Text = _main.AppSettings.ChartColorSettings.ThickChartTools.ToString();

            // Only one button of each pair is set from a single boolean: true selects floating
            // toolbar or limit order, false selects fixed toolbar or market.
            if (_main.AppSettings.ChartColorSettings.FloatingToolbar)
                rboFloatingToolbar.Checked = true;
            else
                rboFixedToolbar.Checked = true;

            if (_main.AppSettings.ChartColorSettings.QuickLimitOrder)
                rboLimitOrder.Checked = true;
            else
                rboMarket.Checked = true;

            nCheckBoxMarketIndices.Checked = _main.AppSettings.MarketIndicesSettings.ShowMarketIndices;
            // Map from exchange key to the list of index symbols shown; the combo box further down
            // is built from it.
            _visibleMarketIndices = _main.AppSettings.MarketIndicesSettings.MarketIndicesMap;
            StartPiServer.Checked = _main.AppSettings.PiBridgeSetting.StartPiBridgeServerAutomatically;
            cboOrderCM.SelectedIndex = _main.AppSettings.OrderSettings.ProducttypeCM;
            cboOrderFO.SelectedIndex = _main.AppSettings.OrderSettings.ProducttypeFO;
            cboOrdertype.SelectedIndex = _main.AppSettings.OrderSettings.Ordertype;
            nInQtyRBtn.Checked = _main.AppSettings.GeneralSettings.InQty; 
            nInLotsRBtn.Checked = _main.AppSettings.GeneralSettings.InLots;
            // A stored disclosed quantity below 10 shows as an empty box, for example 5 gives ""
            // and 25 gives "25".
            nDisQTextBox.Text = _main.AppSettings.OrderSettings.DisclosedQty < 10 ? "" : Convert.ToString(_main.AppSettings.OrderSettings.DisclosedQty);
            // The multipliers are formatted with the invariant culture, so a fractional value such
            // as 1.5 shows as "1.5" whatever the machine's regional settings.
            nOrderQtyTextBoxFnO.Text = string.IsNullOrEmpty(_main.AppSettings.OrderSettings.OrderQtyFnO.ToString(CultureInfo.InvariantCulture)) ? 0.ToString() : Convert.ToString(_main.AppSettings.OrderSettings.OrderQtyFnO, CultureInfo.InvariantCulture);
            nOrderQtyTextBoxCM.Text = string.IsNullOrEmpty(_main.AppSettings.OrderSettings.OrderQtyCm.ToString(CultureInfo.InvariantCulture)) ? 0.ToString() : Convert.ToString(_main.AppSettings.OrderSettings.OrderQtyCm, CultureInfo.InvariantCulture);
            // The first switch uses the account's access type to decide which trade-mode buttons
            // are offered. SEMIAUTO hides fully automatic and disables two-way, TWOWAYSEMI hides
            // only fully automatic, FULLYAUTO leaves all of them, and any other type allows only
            // mock and also forces the stored Mode to MOCK.
            switch (_main.AccessType)
            {
                case PiBridgeAccessType.SEMIAUTO:
                    nLiveSemiAutoTradeBtn.Checked = true;
                    nLiveAutomatedTradeBtn.Visible = false;
                    nLiveSemiAuto2wayBtn.Enabled = false;
                    break;
                case PiBridgeAccessType.FULLYAUTO:
                    this.nLiveAutomatedTradeBtn.Checked = true;
                    break;
                case PiBridgeAccessType.TWOWAYSEMI:
                    this.nLiveSemiAuto2wayBtn.Checked = true;
                    nLiveAutomatedTradeBtn.Visible = false;
                    break;
                default:
                    nMockTradeBtn.Checked = true;
                    nLiveAutomatedTradeBtn.Visible = false;
                    nLiveSemiAutoTradeBtn.Enabled = false;
                    nLiveSemiAuto2wayBtn.Enabled = false;
                    // This writes into the shared settings object during load, so the forced mock
                    // mode persists even if the dialog is cancelled.
                    _main.AppSettings.PiBridgeSetting.Mode = PiBridgeAccessType.MOCK;
                    break;
            }
            // The second switch checks the button for the stored mode. For example, with access
            // type MOCK and a stored FULLYAUTO, the default case above has already set Mode to
            // MOCK, so the mock button ends up checked.
            switch (_main.AppSettings.PiBridgeSetting.Mode)
            {
                case PiBridgeAccessType.SEMIAUTO:
                    nLiveSemiAutoTradeBtn.Checked = true;
                    break;
                case PiBridgeAccessType.FULLYAUTO:
                    nLiveAutomatedTradeBtn.Checked = true;
                    break;
                case PiBridgeAccessType.TWOWAYSEMI:
                    nLiveSemiAuto2wayBtn.Checked = true;
                    break;
                default:
                    nMockTradeBtn.Checked = true;
                    break;
            }

            // True selects focusing the order quantity field, false the price field.
            if (_main.AppSettings.OrderSettings.OrderQty)
                nOrderQtyBtn.Checked = true;
            else
                nOrderPriceBtn.Checked = true;

            if (_main.AppSettings.OrderSettings.DefaultQty)
                nDefaultQtyBtn.Checked = true;
            else
                nMarketQtyBtn.Checked = true;
            
            ConfirmOrder.Checked = _main.AppSettings.OrderSettings.ConfirmOrder;
            TransactionPassCheckbox.Checked = _main.AppSettings.OrderSettings.TransactionPassword;

            // Each entry reads "symbol,exchange", for example symbol "SYM" under key "EXCH" gives
            // "SYM,EXCH"; code that reads the selection must split on the comma in that order.
            foreach (KeyValuePair<string, List<string>> exchangeSymbols in _visibleMarketIndices)
            {
                foreach (var symbol in exchangeSymbols.Value)
                {
                    cboIndices.Items.Add(symbol + "," + exchangeSymbols.Key);
                }
            }

            // Selecting index 0 on an empty list would throw, so the first item is selected only
            // when at least one exists.
            if (cboIndices.Items.Count > 0)
                cboIndices.SelectedIndex = 0;

            // Mock accounts get no bridge tab: the page is removed, and so is the matching tree
            // node. IndexOfKey returns -1 when no node has the key, and the check removes the node
            // only when it is found after the first position.
            if (_main.AccessType == PiBridgeAccessType.MOCK)
            {
                nSettingTabPages.TabPages.Remove(PiBridgeTab);
                int index = nTreeView1.Nodes.IndexOfKey("Bridge");
                if (index > 0)
                    nTreeView1.Nodes[index].Remove();
            }

			// Set last so that it turns true only once every control above holds its stored value.
			_loadfrmsetting = true;
        }
        
        /// <summary>
        /// Switches tabs by matching the clicked node's display text, so renaming a node breaks the
        /// link to its tab; unknown text, or a sender that is not an NTreeView, leaves the
        /// selection as it was.
        /// </summary>
        private void nTreeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            var treview = sender as NTreeView;
            if (treview == null)
                return;
            string nodeText = e.Node.Text;
            switch (nodeText)
            {
                case "General":
                    nSettingTabPages.SelectedTab = GeneralTab;
                    break;

                case "Sound Alerts":
                    nSettingTabPages.SelectedTab = SoundAlertsTab;
                    break;

                case "MarketWatch":
                    nSettingTabPages.SelectedTab = MarketWatchTab;
                    break;

                case "Market Indices":
                    nSettingTabPages.SelectedTab = MarketIndicesTab;
                    break;

                // In mock mode both this node and its tab are removed at load, so this case is
                // only reached when the tab still exists.
                case "Bridge":
                    nSettingTabPages.SelectedTab = PiBridgeTab;
                    break;
                case "Order Window":
                    nSettingTabPages.SelectedTab = OrderSettingsTab;
                    break;
                case "Chart Settings":
                    nSettingTabPages.SelectedTab = ChartSettingsTab;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Only the tab currently shown is passed, and the dialog closes only when
        /// UserSettingChanges returns true, so a rejected change keeps it open for correction.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
           if (UserSettingChanges(nSettingTabPages.SelectedTab))
                Close();
        }

        /// <summary>
        /// Applies the shown tab the same way as Save but ignores the result and always leaves the
        /// dialog open.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            UserSettingChanges(nSettingTabPages.SelectedTab);
        }

        /// <summary>
        /// Closes without calling UserSettingChanges; values that Load already wrote into the main
        /// form or its settings stay as they are.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
