using System;

namespace GALNOTIA.Forms
{
    public partial class frmSettings : Nevron.UI.WinForm.Controls.NForm
    {
        void InitializeComponent()
        {
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            nTreeView1 = new Nevron.UI.WinForm.Controls.NTreeView();
            nSettingTabPages = new Nevron.UI.WinForm.Controls.NTabControl();
            GeneralTab = new Nevron.UI.WinForm.Controls.NTabPage();
            ResizeSnapQuoteCHB = new Nevron.UI.WinForm.Controls.NCheckBox();
            snapQuoteSettingRTBL = new Nevron.UI.WinForm.Controls.NRichTextLabel();
            DeActivatePiLockCheckBox = new Nevron.UI.WinForm.Controls.NCheckBox();
            nInLotsRBtn = new Nevron.UI.WinForm.Controls.NRadioButton();
            nInQtyRBtn = new Nevron.UI.WinForm.Controls.NRadioButton();
            nRichTextLabel10 = new Nevron.UI.WinForm.Controls.NRichTextLabel();
            PromptCheckBox = new Nevron.UI.WinForm.Controls.NCheckBox();
            ReconcilenButton = new Nevron.UI.WinForm.Controls.NButton();
            ReconcilenRichTextBox = new Nevron.UI.WinForm.Controls.NRichTextLabel();
            ReconcilenCheckBox = new Nevron.UI.WinForm.Controls.NCheckBox();
            generalRestoreDefaultBTN = new Nevron.UI.WinForm.Controls.NButton();
            SessionExpiryTextBox = new Nevron.UI.WinForm.Controls.NTextBox();
            SessionExpiryLabel = new System.Windows.Forms.Label();
            SoundAlertsTab = new Nevron.UI.WinForm.Controls.NTabPage();
            soundRestoreDefaultBTN = new Nevron.UI.WinForm.Controls.NButton();
            nGrouper3 = new Nevron.UI.WinForm.Controls.NGrouper();
            nCheckBoxOrder = new Nevron.UI.WinForm.Controls.NCheckBox();
            nCheckBoxExpertAdvisor = new Nevron.UI.WinForm.Controls.NCheckBox();
            nCheckBoxAlerts = new Nevron.UI.WinForm.Controls.NCheckBox();
            MarketWatchTab = new Nevron.UI.WinForm.Controls.NTabPage();
            cboIntradayInterval = new System.Windows.Forms.ComboBox();
            lblIntradayinterval = new System.Windows.Forms.Label();
            cboMwScripCount = new System.Windows.Forms.ComboBox();
            lblMwScripCount = new System.Windows.Forms.Label();
            nGroupBoxFont = new Nevron.UI.WinForm.Controls.NGroupBox();
            FontStyleTextbox = new Nevron.UI.WinForm.Controls.NTextBox();
            FontSizeTextbox = new Nevron.UI.WinForm.Controls.NTextBox();
            FontStyleLabel = new System.Windows.Forms.Label();
            FontTextbox = new Nevron.UI.WinForm.Controls.NTextBox();
            FontSizeLabel = new System.Windows.Forms.Label();
            FontLabel = new System.Windows.Forms.Label();
            nGroupBoxMWnChartsCnfExit = new Nevron.UI.WinForm.Controls.NGroupBox();
            saveChartsCheckBox = new Nevron.UI.WinForm.Controls.NCheckBox();
            saveLayoutCheckBox = new Nevron.UI.WinForm.Controls.NCheckBox();
            marketwatchSaveCheckBox = new Nevron.UI.WinForm.Controls.NCheckBox();
            nGroupBoxMWPriceColors = new Nevron.UI.WinForm.Controls.NGroupBox();
            lblDownTick = new System.Windows.Forms.Label();
            lblUpTick = new System.Windows.Forms.Label();
            btnColorDownPrice = new Nevron.UI.WinForm.Controls.NColorButton();
            btnColorUpPrice = new Nevron.UI.WinForm.Controls.NColorButton();
            ChangeColourBtn = new Nevron.UI.WinForm.Controls.NButton();
            ChangeFontBtn = new Nevron.UI.WinForm.Controls.NButton();
            FontColorLabel = new System.Windows.Forms.Label();
            FontColourTextbox = new Nevron.UI.WinForm.Controls.NTextBox();
            fontRestoreDefaultBTN = new Nevron.UI.WinForm.Controls.NButton();
            MarketIndicesTab = new Nevron.UI.WinForm.Controls.NTabPage();
            nRichTextLabel2 = new Nevron.UI.WinForm.Controls.NRichTextLabel();
            nRichTextLabel1 = new Nevron.UI.WinForm.Controls.NRichTextLabel();
            nRemoveBtn = new Nevron.UI.WinForm.Controls.NButton();
            cboIndices = new System.Windows.Forms.ComboBox();
            nAddBtn = new Nevron.UI.WinForm.Controls.NButton();
            cboExng = new System.Windows.Forms.ComboBox();
            cboSymbol = new System.Windows.Forms.ComboBox();
            marketIndiRestoreDefaultBTN = new Nevron.UI.WinForm.Controls.NButton();
            nCheckBoxMarketIndices = new Nevron.UI.WinForm.Controls.NCheckBox();
            PiBridgeTab = new Nevron.UI.WinForm.Controls.NTabPage();
            nLiveSemiAuto2wayBtn = new Nevron.UI.WinForm.Controls.NRadioButton();
            nLiveAutomatedTradeBtn = new Nevron.UI.WinForm.Controls.NRadioButton();
            StartPiServer = new Nevron.UI.WinForm.Controls.NCheckBox();
            nLiveSemiAutoTradeBtn = new Nevron.UI.WinForm.Controls.NRadioButton();
            nMockTradeBtn = new Nevron.UI.WinForm.Controls.NRadioButton();
            nRichTextLabel3 = new Nevron.UI.WinForm.Controls.NRichTextLabel();
            PiBridgeSettingsDefaultBtn = new Nevron.UI.WinForm.Controls.NButton();
            OrderSettingsTab = new Nevron.UI.WinForm.Controls.NTabPage();
            nGroupBoxOrderWindowfocus = new Nevron.UI.WinForm.Controls.NGroupBox();
            nOrderPriceBtn = new Nevron.UI.WinForm.Controls.NRadioButton();
            nOrderQtyBtn = new Nevron.UI.WinForm.Controls.NRadioButton();
            nGroupBoxSnapQuoteQty = new Nevron.UI.WinForm.Controls.NGroupBox();
            nMarketQtyBtn = new Nevron.UI.WinForm.Controls.NRadioButton();
            nDefaultQtyBtn = new Nevron.UI.WinForm.Controls.NRadioButton();
            nGroupBoxFnO = new Nevron.UI.WinForm.Controls.NGroupBox();
            nRichTextLabel4 = new Nevron.UI.WinForm.Controls.NRichTextLabel();
            cboOrderFO = new System.Windows.Forms.ComboBox();
            LblOrderQtymultiplierFnO = new Nevron.UI.WinForm.Controls.NRichTextLabel();
            nOrderQtyTextBoxFnO = new Nevron.UI.WinForm.Controls.NTextBox();
            nGroupBoxCM = new Nevron.UI.WinForm.Controls.NGroupBox();
            nRichTextLabel6 = new Nevron.UI.WinForm.Controls.NRichTextLabel();
            cboOrderCM = new System.Windows.Forms.ComboBox();
            nOrderQtyTextBoxCM = new Nevron.UI.WinForm.Controls.NTextBox();
            LblOrderQtymultiplierCM = new Nevron.UI.WinForm.Controls.NRichTextLabel();
            nRichTextLabel5 = new Nevron.UI.WinForm.Controls.NRichTextLabel();
            nDisQTextBox = new Nevron.UI.WinForm.Controls.NTextBox();
            TransactionPassCheckbox = new Nevron.UI.WinForm.Controls.NCheckBox();
            ConfirmOrder = new Nevron.UI.WinForm.Controls.NCheckBox();
            OrderSettingsDefaultBtn = new Nevron.UI.WinForm.Controls.NButton();
            nRichTextLabel7 = new Nevron.UI.WinForm.Controls.NRichTextLabel();
            cboOrdertype = new System.Windows.Forms.ComboBox();
            ChartSettingsTab = new Nevron.UI.WinForm.Controls.NTabPage();
            nGroupBoxChartToolbar = new Nevron.UI.WinForm.Controls.NGroupBox();
            rboFixedToolbar = new System.Windows.Forms.RadioButton();
            rboFloatingToolbar = new System.Windows.Forms.RadioButton();
            nGroupBoxThickness = new Nevron.UI.WinForm.Controls.NGroupBox();
            cboChartToolThick = new System.Windows.Forms.ComboBox();
            lblThicknessChartTool = new System.Windows.Forms.Label();
            nGroupBoxTemplate = new Nevron.UI.WinForm.Controls.NGroupBox();
            CheckBoxDefTemplate = new System.Windows.Forms.CheckBox();
            rboTemplate1 = new System.Windows.Forms.RadioButton();
            rboTemplate2 = new System.Windows.Forms.RadioButton();
            rboTemplate3 = new System.Windows.Forms.RadioButton();
            textBoxTemplate1 = new System.Windows.Forms.TextBox();
            textBoxTemplate2 = new System.Windows.Forms.TextBox();
            lblWarning = new System.Windows.Forms.Label();
            textBoxTemplate3 = new System.Windows.Forms.TextBox();
            btnSearch3 = new System.Windows.Forms.Button();
            btnSearch1 = new System.Windows.Forms.Button();
            btnSearch2 = new System.Windows.Forms.Button();
            nGroupBoxStyles = new Nevron.UI.WinForm.Controls.NGroupBox();
            PanelSeparatorCheckBox = new System.Windows.Forms.CheckBox();
            XGridCheckBox = new System.Windows.Forms.CheckBox();
            YGridCheckBox = new System.Windows.Forms.CheckBox();
            ThreeDStyleCheckBox = new System.Windows.Forms.CheckBox();
            DarvasBoxCheckBox = new System.Windows.Forms.CheckBox();
            VolumePanelCheckBox = new System.Windows.Forms.CheckBox();
            nGroupBoxTools = new Nevron.UI.WinForm.Controls.NGroupBox();
            CrossHairCheckBox = new System.Windows.Forms.CheckBox();
            DataBoxCheckBox = new System.Windows.Forms.CheckBox();
            DaySeparatorCheckBox = new System.Windows.Forms.CheckBox();
            PivotCheckBox = new System.Windows.Forms.CheckBox();
            CheckBoxDisConfirmMsg = new System.Windows.Forms.CheckBox();
            QuickOrderPanelCheckBox = new System.Windows.Forms.CheckBox();
            nGroupBoxColors = new Nevron.UI.WinForm.Controls.NGroupBox();
            lblColorChartTool = new System.Windows.Forms.Label();
            lblColorUpTick = new System.Windows.Forms.Label();
            lblColorDownTick = new System.Windows.Forms.Label();
            btnChartToolColor = new Nevron.UI.WinForm.Controls.NColorButton();
            btnUpTickColor = new Nevron.UI.WinForm.Controls.NColorButton();
            btnDownTickColor = new Nevron.UI.WinForm.Controls.NColorButton();
            SemiLogCheckBox = new System.Windows.Forms.CheckBox();
            chartcolorRestoreDefaultBTN = new Nevron.UI.WinForm.Controls.NButton();
            btnApply = new Nevron.UI.WinForm.Controls.NButton();
            btnCancel = new Nevron.UI.WinForm.Controls.NButton();
            btnSave = new Nevron.UI.WinForm.Controls.NButton();
            fontDialog1 = new System.Windows.Forms.FontDialog();
            nGroupBoxPivotPoints = new Nevron.UI.WinForm.Controls.NGroupBox();
            rboCamarillaPivot = new System.Windows.Forms.RadioButton();
            rboFibonacciPivot = new System.Windows.Forms.RadioButton();
            rboWoodiesPivot = new System.Windows.Forms.RadioButton();
            rboBasicPivot = new System.Windows.Forms.RadioButton();
            nQuickOrder = new Nevron.UI.WinForm.Controls.NGroupBox();
            rboMarket = new System.Windows.Forms.RadioButton();
            rboLimitOrder = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(splitContainer1)).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            nSettingTabPages.SuspendLayout();
            GeneralTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(snapQuoteSettingRTBL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(nRichTextLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ReconcilenRichTextBox)).BeginInit();
            SoundAlertsTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(nGrouper3)).BeginInit();
            nGrouper3.SuspendLayout();
            MarketWatchTab.SuspendLayout();
            nGroupBoxFont.SuspendLayout();
            nGroupBoxMWnChartsCnfExit.SuspendLayout();
            nGroupBoxMWPriceColors.SuspendLayout();
            MarketIndicesTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(nRichTextLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(nRichTextLabel1)).BeginInit();
            PiBridgeTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(nRichTextLabel3)).BeginInit();
            OrderSettingsTab.SuspendLayout();
            nGroupBoxOrderWindowfocus.SuspendLayout();
            nGroupBoxSnapQuoteQty.SuspendLayout();
            nGroupBoxFnO.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(nRichTextLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(LblOrderQtymultiplierFnO)).BeginInit();
            nGroupBoxCM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(nRichTextLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(LblOrderQtymultiplierCM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(nRichTextLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(nRichTextLabel7)).BeginInit();
            ChartSettingsTab.SuspendLayout();
            nGroupBoxChartToolbar.SuspendLayout();
            nGroupBoxThickness.SuspendLayout();
            nGroupBoxTemplate.SuspendLayout();
            nGroupBoxStyles.SuspendLayout();
            nGroupBoxTools.SuspendLayout();
            nGroupBoxColors.SuspendLayout();
            nGroupBoxPivotPoints.SuspendLayout();
            nQuickOrder.SuspendLayout();
            SuspendLayout();
            //
            // splitContainer1
            //
            splitContainer1.Dock =
                System.Windows.Forms.DockStyle.Top;
            splitContainer1.Location =
                new System.Drawing.Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            //
            // splitContainer1.Panel1
            //
            splitContainer1.Panel1.Controls.Add(nTreeView1);
            //
            // splitContainer1.Panel2
            //
            splitContainer1.Panel2.Controls.Add(nSettingTabPages);
            splitContainer1.Size = new System.Drawing.Size(879, 345);
            splitContainer1.SplitterDistance = 192;
            splitContainer1.SplitterWidth = 5;
            splitContainer1.TabIndex = 0;
            //
            // nTreeView1
            //
            nTreeView1.BorderStyle =
                System.Windows.Forms.BorderStyle.None;
            nTreeView1.Dock =
                System.Windows.Forms.DockStyle.Fill;
            nTreeView1.Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            nTreeView1.ImeMode =
                System.Windows.Forms.ImeMode.Off;
            nTreeView1.LineColor =
                System.Drawing.Color.FromArgb(127, 127, 127);
            nTreeView1.Location =
                new System.Drawing.Point(0, 0);
            nTreeView1.Name = "nTreeView1";
            var GeneralNode = new System.Windows.Forms.TreeNode("General");
            GeneralNode.Name = "GeneralNode";
            GeneralNode.Text = "General";
            var SoundAlertsNode = new System.Windows.Forms.TreeNode("Sound Alerts");
            SoundAlertsNode.Name = "SoundAlertsNode";
            SoundAlertsNode.Text = "Sound Alerts";
            var MarketWatchNode = new System.Windows.Forms.TreeNode("MarketWatch");
            MarketWatchNode.Name = "MarketWatchNode";
            MarketWatchNode.Text = "MarketWatch";
            var MarketIndicesNode = new System.Windows.Forms.TreeNode("Market Indices");
            MarketIndicesNode.Name = "MarketIndicesNode";
            MarketIndicesNode.Text = "Market Indices";
            var BridgeNode = new System.Windows.Forms.TreeNode("Bridge");
            BridgeNode.Name = "Bridge";
            BridgeNode.Text = "Bridge";
            var OrderSettingsNode = new System.Windows.Forms.TreeNode("Order Window");
            OrderSettingsNode.Name = "OrderSettingsNode";
            OrderSettingsNode.Text = "Order Window";
            var ChartSettingNode = new System.Windows.Forms.TreeNode("Chart Settings");
            ChartSettingNode.Name = "ChartSettingNode";
            ChartSettingNode.Text = "Chart Settings";
            this.nTreeView1.Nodes.AddRange(new[] {
                                GeneralNode, SoundAlertsNode, MarketWatchNode, MarketIndicesNode, BridgeNode, OrderSettingsNode,
                                ChartSettingNode});
            nTreeView1.Size = new System.Drawing.Size(192, 345);
            nTreeView1.TabIndex = 0;
            nTreeView1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(nTreeView1_NodeMouseClick);
            //
            // nSettingTabPages
            //
            nSettingTabPages.Controls.Add(GeneralTab);
            nSettingTabPages.Controls.Add(SoundAlertsTab);
            nSettingTabPages.Controls.Add(MarketWatchTab);
            nSettingTabPages.Controls.Add(MarketIndicesTab);
            nSettingTabPages.Controls.Add(PiBridgeTab);
            nSettingTabPages.Controls.Add(OrderSettingsTab);
            nSettingTabPages.Controls.Add(ChartSettingsTab);
            nSettingTabPages.Dock =
                System.Windows.Forms.DockStyle.Fill;
            nSettingTabPages.Location =
                new System.Drawing.Point(0, 0);
            nSettingTabPages.Name = "nSettingTabPages";
            nSettingTabPages.Padding =
                new System.Windows.Forms.Padding(4, 30, 4, 4);
            nSettingTabPages.Selectable = true;
            nSettingTabPages.SelectedIndex = 0;
            nSettingTabPages.Size =
                new System.Drawing.Size(682, 345);
            nSettingTabPages.TabFitMode =
                Nevron.UI.WinForm.Controls.TabFitMode.None;
            nSettingTabPages.TabIndex = 0;
            //
            // GeneralTab
            //
            GeneralTab.Controls.Add(ResizeSnapQuoteCHB);
            GeneralTab.Controls.Add(snapQuoteSettingRTBL);
            GeneralTab.Controls.Add(DeActivatePiLockCheckBox);
            GeneralTab.Controls.Add(nInLotsRBtn);
            GeneralTab.Controls.Add(nInQtyRBtn);
            GeneralTab.Controls.Add(nRichTextLabel10);
            GeneralTab.Controls.Add(PromptCheckBox);
            GeneralTab.Controls.Add(ReconcilenButton);
            GeneralTab.Controls.Add(ReconcilenRichTextBox);
            GeneralTab.Controls.Add(ReconcilenCheckBox);
            GeneralTab.Controls.Add(generalRestoreDefaultBTN);
            GeneralTab.Controls.Add(SessionExpiryTextBox);
            GeneralTab.Controls.Add(SessionExpiryLabel);
            GeneralTab.Location =
                new System.Drawing.Point(4, 30);
            GeneralTab.Name = "GeneralTab";
            GeneralTab.Size = new System.Drawing.Size(674, 311);
            GeneralTab.TabIndex = 0;
            GeneralTab.Text = "General";
            //
            // ResizeSnapQuoteCHB
            //
            ResizeSnapQuoteCHB.AutoSize = true;
            ResizeSnapQuoteCHB.ButtonProperties.BorderOffset = 2;
            ResizeSnapQuoteCHB.Location =
                new System.Drawing.Point(30, 259);
            ResizeSnapQuoteCHB.Name = "ResizeSnapQuoteCHB";
            ResizeSnapQuoteCHB.Size =
                new System.Drawing.Size(145, 21);
            ResizeSnapQuoteCHB.TabIndex = 8;
            ResizeSnapQuoteCHB.Text = "Compact Snap Quote";
            //
            // snapQuoteSettingRTBL
            //
            snapQuoteSettingRTBL.FillInfo.Draw = false;
            snapQuoteSettingRTBL.Location =
                new System.Drawing.Point(30, 230);
            snapQuoteSettingRTBL.Name = "snapQuoteSettingRTBL";
            snapQuoteSettingRTBL.ShadowInfo.Draw = false;
            snapQuoteSettingRTBL.Size =
                new System.Drawing.Size(212, 26);
            snapQuoteSettingRTBL.StrokeInfo.Draw = false;
            snapQuoteSettingRTBL.TabIndex = 75;
            snapQuoteSettingRTBL.Text = "Snap Quote Setting";
            //
            // DeActivatePiLockCheckBox
            //
            DeActivatePiLockCheckBox.AutoSize = true;
            DeActivatePiLockCheckBox.ButtonProperties.BorderOffset = 2;
            DeActivatePiLockCheckBox.Location =
                new System.Drawing.Point(30, 286);
            DeActivatePiLockCheckBox.Name = "DeActivatePiLockCheckBox";
            DeActivatePiLockCheckBox.Size =
                new System.Drawing.Size(129, 21);
            DeActivatePiLockCheckBox.TabIndex = 74;
            DeActivatePiLockCheckBox.Text = "DeActivate Pi Lock";
            DeActivatePiLockCheckBox.Visible = false;
            DeActivatePiLockCheckBox.CheckedChanged += new System.EventHandler(DeActivatePiLockCheckBox_CheckedChanged);
            //
            // nInLotsRBtn
            //
            nInLotsRBtn.AutoSize = true;
            nInLotsRBtn.ButtonProperties.BorderOffset = 2;
            nInLotsRBtn.Location =
                new System.Drawing.Point(160, 194);
            nInLotsRBtn.Name = "nInLotsRBtn";
            nInLotsRBtn.Size = new System.Drawing.Size(62, 21);
            nInLotsRBtn.TabIndex = 7;
            nInLotsRBtn.Text = "In Lots";
            //
            // nInQtyRBtn
            //
            nInQtyRBtn.AutoSize = true;
            nInQtyRBtn.ButtonProperties.BorderOffset = 2;
            nInQtyRBtn.Checked = true;
            nInQtyRBtn.Location =
                new System.Drawing.Point(30, 194);
            nInQtyRBtn.Name = "nInQtyRBtn";
            nInQtyRBtn.Size = new System.Drawing.Size(58, 21);
            nInQtyRBtn.TabIndex = 6;
            nInQtyRBtn.TabStop = true;
            nInQtyRBtn.Text = "In Qty";
            //
            // nRichTextLabel10
            //
            nRichTextLabel10.FillInfo.Draw = false;
            nRichTextLabel10.Location =
                new System.Drawing.Point(30, 164);
            nRichTextLabel10.Name = "nRichTextLabel10";
            nRichTextLabel10.ShadowInfo.Draw = false;
            nRichTextLabel10.Size =
                new System.Drawing.Size(212, 26);
            nRichTextLabel10.StrokeInfo.Draw = false;
            nRichTextLabel10.TabIndex = 71;
            nRichTextLabel10.Text = "Positions Setting (NFO & BFO)";
            //
            // PromptCheckBox
            //
            PromptCheckBox.AutoSize = true;
            PromptCheckBox.ButtonProperties.BorderOffset = 2;
            PromptCheckBox.Location =
                new System.Drawing.Point(30, 125);
            PromptCheckBox.Name = "PromptCheckBox";
            PromptCheckBox.Size =
                new System.Drawing.Size(206, 21);
            PromptCheckBox.TabIndex = 5;
            PromptCheckBox.Text = "Prompt on Alerts/Expert Advisor";
            //
            // ReconcilenButton
            //
            ReconcilenButton.Border.Style =
                Nevron.UI.BorderStyle3D.Raised;
            ReconcilenButton.Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            ReconcilenButton.Location =
                new System.Drawing.Point(250, 75);
            ReconcilenButton.Name = "ReconcilenButton";
            ReconcilenButton.Size =
                new System.Drawing.Size(128, 25);
            ReconcilenButton.TabIndex = 4;
            ReconcilenButton.Text = "Reconcile";
            ReconcilenButton.UseVisualStyleBackColor = false;
            ReconcilenButton.Click += new System.EventHandler(ReconcilenButton_Click);
            //
            // ReconcilenRichTextBox
            //
            ReconcilenRichTextBox.FillInfo.Draw = false;
            ReconcilenRichTextBox.Location =
                new System.Drawing.Point(35, 95);
            ReconcilenRichTextBox.Name =
                "ReconcilenRichTextBox";
            ReconcilenRichTextBox.ShadowInfo.Draw = false;
            ReconcilenRichTextBox.Size =
                new System.Drawing.Size(161, 26);
            ReconcilenRichTextBox.StrokeInfo.Draw = false;
            ReconcilenRichTextBox.TabIndex = 68;
            ReconcilenRichTextBox.Text = "Get all Order/Trades/Baskets";
            //
            // ReconcilenCheckBox
            //
            ReconcilenCheckBox.AutoSize = true;
            ReconcilenCheckBox.ButtonProperties.BorderOffset = 2;
            ReconcilenCheckBox.Location =
                new System.Drawing.Point(30, 75);
            ReconcilenCheckBox.Name = "ReconcilenCheckBox";
            ReconcilenCheckBox.Size =
                new System.Drawing.Size(151, 21);
            ReconcilenCheckBox.TabIndex = 3;
            ReconcilenCheckBox.Text = "Prompt on Reconciling";
            //
            // generalRestoreDefaultBTN
            //
            generalRestoreDefaultBTN.Border.Style =
                Nevron.UI.BorderStyle3D.Raised;
            generalRestoreDefaultBTN.Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            generalRestoreDefaultBTN.Location =
                new System.Drawing.Point(420, 261);
            generalRestoreDefaultBTN.Name =
                "generalRestoreDefaultBTN";
            generalRestoreDefaultBTN.Size =
                new System.Drawing.Size(128, 25);
            generalRestoreDefaultBTN.TabIndex = 9;
            generalRestoreDefaultBTN.Text = "Default Setting";
            generalRestoreDefaultBTN.UseVisualStyleBackColor = false;
            generalRestoreDefaultBTN.Click += new System.EventHandler(generalRestoreDefaultBTN_Click);
            //
            // SessionExpiryTextBox
            //
            SessionExpiryTextBox.Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            SessionExpiryTextBox.Location =
                new System.Drawing.Point(250, 25);
            SessionExpiryTextBox.Name =
                "SessionExpiryTextBox";
            SessionExpiryTextBox.Size =
                new System.Drawing.Size(72, 22);
            SessionExpiryTextBox.TabIndex = 2;
            SessionExpiryTextBox.Text = "600";
            SessionExpiryTextBox.TextChanged += new System.EventHandler(SessionExpiryTextBox_TextChanged);
            SessionExpiryTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(SessionExpiryTextBox_KeyPress);
            //
            // SessionExpiryLabel
            //
            SessionExpiryLabel.AutoSize = true;
            SessionExpiryLabel.Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            SessionExpiryLabel.Location =
                new System.Drawing.Point(30, 25);
            SessionExpiryLabel.Name = "SessionExpiryLabel";
            SessionExpiryLabel.Size =
                new System.Drawing.Size(180, 17);
            SessionExpiryLabel.TabIndex = 1;
            SessionExpiryLabel.Text =
                "Session Expiry Time in Minutes";
            //
            // SoundAlertsTab
            //
            SoundAlertsTab.Controls.Add(soundRestoreDefaultBTN);
            SoundAlertsTab.Controls.Add(nGrouper3);
            SoundAlertsTab.Location =
                new System.Drawing.Point(4, 30);
            SoundAlertsTab.Name = "SoundAlertsTab";
            SoundAlertsTab.Size = new System.Drawing.Size(674, 311);
            SoundAlertsTab.TabIndex = 1;
            SoundAlertsTab.Text = "Sound Alerts";
            //
            // soundRestoreDefaultBTN
            //
            soundRestoreDefaultBTN.Border.Style =
                Nevron.UI.BorderStyle3D.Raised;
            soundRestoreDefaultBTN.Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            soundRestoreDefaultBTN.Location =
                new System.Drawing.Point(420, 261);
            soundRestoreDefaultBTN.Name =
                "soundRestoreDefaultBTN";
            soundRestoreDefaultBTN.Size =
                new System.Drawing.Size(128, 25);
            soundRestoreDefaultBTN.TabIndex = 13;
            soundRestoreDefaultBTN.Text = "Default Setting";
            soundRestoreDefaultBTN.UseVisualStyleBackColor = false;
            soundRestoreDefaultBTN.Click += new System.EventHandler(soundRestoreDefaultBTN_Click);
            //
            // nGrouper3
            //
            nGrouper3.Controls.Add(nCheckBoxOrder);
            nGrouper3.Controls.Add(nCheckBoxExpertAdvisor);
            nGrouper3.Controls.Add(nCheckBoxAlerts);
            nGrouper3.FooterFillInfo.Draw = false;
            nGrouper3.FooterItem.ContentAlign =
                System.Drawing.ContentAlignment.MiddleRight;
            nGrouper3.FooterItem.Text = "Footer";
            nGrouper3.FooterItem.Visible = false;
            nGrouper3.HeaderItem.ContentAlign =
                System.Drawing.ContentAlignment.MiddleCenter;
            nGrouper3.HeaderItem.Text = "Sound Alerts";
            nGrouper3.Location =
                new System.Drawing.Point(7, 10);
            nGrouper3.Name = "nGrouper3";
            nGrouper3.Size =
                new System.Drawing.Size(541, 237);
            nGrouper3.TabIndex = 5;
            nGrouper3.Text = "nGrouper3";
            //
            // nCheckBoxOrder
            //
            nCheckBoxOrder.AutoSize = true;
            nCheckBoxOrder.ButtonProperties.BorderOffset = 2;
            nCheckBoxOrder.Checked = true;
            nCheckBoxOrder.CheckState =
                System.Windows.Forms.CheckState.Checked;
            nCheckBoxOrder.Font = new System.Drawing.Font(
                "Open Sans",
                9.75F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            nCheckBoxOrder.Location =
                new System.Drawing.Point(17, 169);
            nCheckBoxOrder.Name = "nCheckBoxOrder";
            nCheckBoxOrder.Size =
                new System.Drawing.Size(105, 22);
            nCheckBoxOrder.TabIndex = 2;
            nCheckBoxOrder.Text = "Order Events";
            //
            // nCheckBoxExpertAdvisor
            //
            nCheckBoxExpertAdvisor.AutoSize = true;
            nCheckBoxExpertAdvisor.ButtonProperties.BorderOffset = 2;
            nCheckBoxExpertAdvisor.Checked = true;
            nCheckBoxExpertAdvisor.CheckState =
                System.Windows.Forms.CheckState.Checked;
            nCheckBoxExpertAdvisor.Font = new System.Drawing.Font(
                "Open Sans",
                9.75F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            nCheckBoxExpertAdvisor.Location =
                new System.Drawing.Point(17, 109);
            nCheckBoxExpertAdvisor.Name =
                "nCheckBoxExpertAdvisor";
            nCheckBoxExpertAdvisor.Size =
                new System.Drawing.Size(114, 22);
            nCheckBoxExpertAdvisor.TabIndex = 1;
            nCheckBoxExpertAdvisor.Text = "Expert Advisor";
            //
            // nCheckBoxAlerts
            //
            nCheckBoxAlerts.AutoSize = true;
            nCheckBoxAlerts.ButtonProperties.BorderOffset = 2;
            nCheckBoxAlerts.Checked = true;
            nCheckBoxAlerts.CheckState =
                System.Windows.Forms.CheckState.Checked;
            nCheckBoxAlerts.Font = new System.Drawing.Font(
                "Open Sans",
                9.75F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            nCheckBoxAlerts.Location =
                new System.Drawing.Point(19, 49);
            nCheckBoxAlerts.Name = "nCheckBoxAlerts";
            nCheckBoxAlerts.Size =
                new System.Drawing.Size(61, 22);
            nCheckBoxAlerts.TabIndex = 0;
            nCheckBoxAlerts.Text = "Alerts";
            //
            // MarketWatchTab
            //
            MarketWatchTab.Controls.Add(cboMwScripCount);
            MarketWatchTab.Controls.Add(lblMwScripCount);
            MarketWatchTab.Controls.Add(cboIntradayInterval);
            MarketWatchTab.Controls.Add(lblIntradayinterval);
            MarketWatchTab.Controls.Add(nGroupBoxFont);
            MarketWatchTab.Controls.Add(
                nGroupBoxMWnChartsCnfExit);
            MarketWatchTab.Controls.Add(
                nGroupBoxMWPriceColors);
            MarketWatchTab.Controls.Add(ChangeColourBtn);
            MarketWatchTab.Controls.Add(ChangeFontBtn);
            MarketWatchTab.Controls.Add(FontColorLabel);
            MarketWatchTab.Controls.Add(FontColourTextbox);
            MarketWatchTab.Controls.Add(fontRestoreDefaultBTN);
            MarketWatchTab.Location =
                new System.Drawing.Point(4, 30);
            MarketWatchTab.Name = "MarketWatchTab";
            MarketWatchTab.Size =
                new System.Drawing.Size(674, 311);
            MarketWatchTab.TabIndex = 2;
            MarketWatchTab.Text = "MarketWatch";
            //
            // cboIntradayInterval
            //
            cboIntradayInterval.DropDownStyle =
                System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboIntradayInterval.Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            cboIntradayInterval.Items.AddRange(new object[] {
                                    "1",
                                    "2",
                                    "3",
                                    "4",
                                    "5",
                                    "10",
                                    "15",
                                    "20",
                                    "30"});
            cboIntradayInterval.Location =
                new System.Drawing.Point(411, 38);
            cboIntradayInterval.Name = "cboIntradayInterval";
            cboIntradayInterval.Size =
                new System.Drawing.Size(66, 25);
            cboIntradayInterval.TabIndex = 23;
            //
            // lblIntradayinterval
            //
            lblIntradayinterval.AutoSize = true;
            lblIntradayinterval.Location =
                new System.Drawing.Point(408, 13);
            lblIntradayinterval.Name = "lblIntradayinterval";
            lblIntradayinterval.Size =
                new System.Drawing.Size(140, 17);
            lblIntradayinterval.TabIndex = 112;
            lblIntradayinterval.Text =
                "IntraDay Chart (Minute)";
            //
            // cboMwScripCount
            //
            cboMwScripCount.DropDownStyle =
                System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboMwScripCount.Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            cboMwScripCount.Items.AddRange(new object[] {
                                    "50",
                                    "250"});
            cboMwScripCount.Location =
                new System.Drawing.Point(411, 96);
            cboMwScripCount.Name = "cboMwScripCount";
            cboMwScripCount.Size =
                new System.Drawing.Size(66, 25);
            cboMwScripCount.TabIndex = 23;
            cboMwScripCount.Visible = false;
            cboMwScripCount.SelectedIndexChanged += new System.EventHandler(cboMwScripCount_SelectedIndexChanged);
            //
            // lblMwScripCount
            //
            lblMwScripCount.AutoSize = true;
            lblMwScripCount.Location =
                new System.Drawing.Point(408, 71);
            lblMwScripCount.Name = "lblMwScripCount";
            lblMwScripCount.Size =
                new System.Drawing.Size(140, 17);
            lblMwScripCount.TabIndex = 112;
            lblMwScripCount.Visible = false;
            lblMwScripCount.Text =
                "Scrip Count (across all MW)";
            //
            // nGroupBoxFont
            //
            nGroupBoxFont.Controls.Add(FontStyleTextbox);
            nGroupBoxFont.Controls.Add(FontSizeTextbox);
            nGroupBoxFont.Controls.Add(FontStyleLabel);
            nGroupBoxFont.Controls.Add(FontTextbox);
            nGroupBoxFont.Controls.Add(FontSizeLabel);
            nGroupBoxFont.Controls.Add(FontLabel);
            nGroupBoxFont.Location =
                new System.Drawing.Point(12, 108);
            nGroupBoxFont.Name = "nGroupBoxFont";
            nGroupBoxFont.Size =
                new System.Drawing.Size(155, 118);
            nGroupBoxFont.TabIndex = 19;
            nGroupBoxFont.TabStop = false;
            nGroupBoxFont.Text = " Font";
            //
            // FontStyleTextbox
            //
            FontStyleTextbox.Enabled = false;
            FontStyleTextbox.Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            FontStyleTextbox.Location =
                new System.Drawing.Point(70, 78);
            FontStyleTextbox.Name = "FontStyleTextbox";
            FontStyleTextbox.ReadOnly = true;
            FontStyleTextbox.Size =
                new System.Drawing.Size(82, 22);
            FontStyleTextbox.TabIndex = 113;
            //
            // FontSizeTextbox
            //
            FontSizeTextbox.Enabled = false;
            FontSizeTextbox.Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            FontSizeTextbox.Location =
                new System.Drawing.Point(70, 48);
            FontSizeTextbox.Name = "FontSizeTextbox";
            FontSizeTextbox.ReadOnly = true;
            FontSizeTextbox.Size = new System.Drawing.Size(82, 22);
            FontSizeTextbox.TabIndex = 20;
            //
            // FontStyleLabel
            //
            FontStyleLabel.AutoSize = true;
            FontStyleLabel.Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            FontStyleLabel.Location =
                new System.Drawing.Point(6, 81);
            FontStyleLabel.Name = "FontStyleLabel";
            FontStyleLabel.Size = new System.Drawing.Size(62, 17);
            FontStyleLabel.TabIndex = 114;
            FontStyleLabel.Text = "Font Style";
            //
            // FontTextbox
            //
            FontTextbox.Enabled = false;
            FontTextbox.Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            FontTextbox.Location =
                new System.Drawing.Point(70, 18);
            FontTextbox.Name = "FontTextbox";
            FontTextbox.ReadOnly = true;
            FontTextbox.Size = new System.Drawing.Size(82, 22);
            FontTextbox.TabIndex = 19;
            //
            // FontSizeLabel
            //
            FontSizeLabel.AutoSize = true;
            FontSizeLabel.Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            FontSizeLabel.Location =
                new System.Drawing.Point(6, 50);
            FontSizeLabel.Name = "FontSizeLabel";
            FontSizeLabel.Size = new System.Drawing.Size(58, 17);
            FontSizeLabel.TabIndex = 83;
            FontSizeLabel.Text = "Font Size";
            //
            // FontLabel
            //
            FontLabel.AutoSize = true;
            FontLabel.Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            FontLabel.Location =
                new System.Drawing.Point(7, 19);
            FontLabel.Name = "FontLabel";
            FontLabel.Size = new System.Drawing.Size(32, 17);
            FontLabel.TabIndex = 84;
            FontLabel.Text = "Font";
            //
            // nGroupBoxMWnChartsCnfExit
            //
            nGroupBoxMWnChartsCnfExit.Controls.Add(saveLayoutCheckBox);
            nGroupBoxMWnChartsCnfExit.Controls.Add(saveChartsCheckBox);
            nGroupBoxMWnChartsCnfExit.Controls.Add(marketwatchSaveCheckBox);
            nGroupBoxMWnChartsCnfExit.Location =
                new System.Drawing.Point(13, 13);
            nGroupBoxMWnChartsCnfExit.Name =
                "nGroupBoxMWnChartsCnfExit";
            nGroupBoxMWnChartsCnfExit.Size =
                new System.Drawing.Size(253, 95);
            nGroupBoxMWnChartsCnfExit.TabIndex = 16;
            nGroupBoxMWnChartsCnfExit.TabStop = false;
            nGroupBoxMWnChartsCnfExit.Text = "Save MW && Charts";
            //
            // saveChartsCheckBox
            //
            saveChartsCheckBox.AutoSize = true;
            saveChartsCheckBox.ButtonProperties.BorderOffset = 2;
            saveChartsCheckBox.Location =
                new System.Drawing.Point(6, 18);
            saveChartsCheckBox.Name = "saveChartsCheckBox";
            saveChartsCheckBox.Size = new System.Drawing.Size(196, 21);
            saveChartsCheckBox.TabIndex = 17;
            saveChartsCheckBox.Text =
                "Save Charts in Workspace/Exit";
            //
            // saveLayoutCheckBox
            //
            saveLayoutCheckBox.AutoSize = true;
            saveLayoutCheckBox.ButtonProperties.BorderOffset = 2;
            saveLayoutCheckBox.Location =
                new System.Drawing.Point(6, 44);
            saveLayoutCheckBox.Name = "saveLayoutCheckBox";
            saveLayoutCheckBox.Size = new System.Drawing.Size(180, 21);
            saveLayoutCheckBox.TabIndex = 18;
            saveLayoutCheckBox.Text = "Save Layout on Exit";
            //
            // marketwatchSaveCheckBox
            //
            marketwatchSaveCheckBox.AutoSize = true;
            marketwatchSaveCheckBox.ButtonProperties.BorderOffset = 2;
            marketwatchSaveCheckBox.Location =
                new System.Drawing.Point(6, 70);
            marketwatchSaveCheckBox.Name = "marketwatchSaveCheckBox";
            marketwatchSaveCheckBox.Size = new System.Drawing.Size(245, 21);
            marketwatchSaveCheckBox.TabIndex = 19;
            marketwatchSaveCheckBox.Text = "MarketWatch save confirmation on Exit";
            //
            // nGroupBoxMWPriceColors
            //
            nGroupBoxMWPriceColors.Controls.Add(lblDownTick);
            nGroupBoxMWPriceColors.Controls.Add(lblUpTick);
            nGroupBoxMWPriceColors.Controls.Add(btnColorDownPrice);
            nGroupBoxMWPriceColors.Controls.Add(btnColorUpPrice);
            nGroupBoxMWPriceColors.Location =
                new System.Drawing.Point(407, 129);
            nGroupBoxMWPriceColors.Name = "nGroupBoxMWPriceColors";
            nGroupBoxMWPriceColors.Size =
                new System.Drawing.Size(167, 81);
            nGroupBoxMWPriceColors.TabIndex = 26;
            nGroupBoxMWPriceColors.TabStop = false;
            nGroupBoxMWPriceColors.Text = "Market Watch Tick Color";
            //
            // lblDownTick
            //
            lblDownTick.AutoSize = true;
            lblDownTick.Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            lblDownTick.Location =
                new System.Drawing.Point(4, 53);
            lblDownTick.Name = "lblDownTick";
            lblDownTick.Size = new System.Drawing.Size(71, 17);
            lblDownTick.TabIndex = 85;
            lblDownTick.Text = "Down Price";
            //
            // lblUpTick
            //
            lblUpTick.AutoSize = true;
            lblUpTick.Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            lblUpTick.Location =
                new System.Drawing.Point(4, 23);
            lblUpTick.Name = "lblUpTick";
            lblUpTick.Size = new System.Drawing.Size(55, 17);
            lblUpTick.TabIndex = 84;
            lblUpTick.Text = "Up Price";
            //
            // btnColorDownPrice
            //
            btnColorDownPrice.ArrowClickOptions = false;
            btnColorDownPrice.ArrowWidth = 14;
            btnColorDownPrice.Color = System.Drawing.Color.Tomato;
            btnColorDownPrice.Location =
                new System.Drawing.Point(79, 50);
            btnColorDownPrice.Name = "btnColorDownPrice";
            btnColorDownPrice.Size = new System.Drawing.Size(75, 23);
            btnColorDownPrice.TabIndex = 28;
            btnColorDownPrice.UseVisualStyleBackColor = false;
            btnColorDownPrice.ColorChanged += new System.EventHandler(btnColorDownPrice_ColorChanged);
            //
            // btnColorUpPrice
            //
            btnColorUpPrice.ArrowClickOptions = false;
            btnColorUpPrice.ArrowWidth = 14;
            btnColorUpPrice.Color = System.Drawing.Color.LimeGreen;
            btnColorUpPrice.Location =
                new System.Drawing.Point(79, 20);
            btnColorUpPrice.Name = "btnColorUpPrice";
            btnColorUpPrice.Size = new System.Drawing.Size(75, 23);
            btnColorUpPrice.TabIndex = 27;
            btnColorUpPrice.UseVisualStyleBackColor = false;
            btnColorUpPrice.ColorChanged += new System.EventHandler(btnColorUpPrice_ColorChanged);
            //
            // ChangeColourBtn
            //
            ChangeColourBtn.Border.Style =
                Nevron.UI.BorderStyle3D.Raised;
            ChangeColourBtn.Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            ChangeColourBtn.Location =
                new System.Drawing.Point(203, 261);
            ChangeColourBtn.Name = "ChangeColourBtn";
            ChangeColourBtn.Size =
                new System.Drawing.Size(128, 25);
            ChangeColourBtn.TabIndex = 21;
            ChangeColourBtn.Text = "Change colour";
            ChangeColourBtn.UseVisualStyleBackColor = false;
            ChangeColourBtn.Visible = false;
            ChangeColourBtn.Click += new System.EventHandler(ChangeColourBtn_Click);
            //
            // ChangeFontBtn
            //
            ChangeFontBtn.Border.Style =
                Nevron.UI.BorderStyle3D.Raised;
            ChangeFontBtn.Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            ChangeFontBtn.Location =
                new System.Drawing.Point(19, 227);
            ChangeFontBtn.Name = "ChangeFontBtn";
            ChangeFontBtn.Size = new System.Drawing.Size(83, 25);
            ChangeFontBtn.TabIndex = 22;
            ChangeFontBtn.Text = "Change Font";
            ChangeFontBtn.UseVisualStyleBackColor = false;
            ChangeFontBtn.Click += new System.EventHandler(ChangeFontBtn_Click);
            //
            // FontColorLabel
            //
            FontColorLabel.AutoSize = true;
            FontColorLabel.Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            FontColorLabel.Location =
                new System.Drawing.Point(200, 204);
            FontColorLabel.Name = "FontColorLabel";
            FontColorLabel.Size = new System.Drawing.Size(72, 17);
            FontColorLabel.TabIndex = 88;
            FontColorLabel.Text = "Font Colour";
            FontColorLabel.Visible = false;
            //
            // FontColourTextbox
            //
            FontColourTextbox.Location =
                new System.Drawing.Point(203, 233);
            FontColourTextbox.Name = "FontColourTextbox";
            FontColourTextbox.ReadOnly = true;
            FontColourTextbox.Size = new System.Drawing.Size(117, 22);
            FontColourTextbox.TabIndex = 14;
            FontColourTextbox.Visible = false;
            //
            // fontRestoreDefaultBTN
            //
            fontRestoreDefaultBTN.Border.Style =
                Nevron.UI.BorderStyle3D.Raised;
            fontRestoreDefaultBTN.Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            fontRestoreDefaultBTN.Location =
                new System.Drawing.Point(420, 261);
            fontRestoreDefaultBTN.Name =
                "fontRestoreDefaultBTN";
            fontRestoreDefaultBTN.Size =
                new System.Drawing.Size(128, 25);
            fontRestoreDefaultBTN.TabIndex = 29;
            fontRestoreDefaultBTN.Text = "Default Setting";
            fontRestoreDefaultBTN.UseVisualStyleBackColor = false;
            fontRestoreDefaultBTN.Click += new System.EventHandler(fontRestoreDefaultBtn_Click);
            //
            // MarketIndicesTab
            //
            MarketIndicesTab.Controls.Add(nRichTextLabel2);
            MarketIndicesTab.Controls.Add(nRichTextLabel1);
            MarketIndicesTab.Controls.Add(nRemoveBtn);
            MarketIndicesTab.Controls.Add(cboIndices);
            MarketIndicesTab.Controls.Add(nAddBtn);
            MarketIndicesTab.Controls.Add(cboExng);
            MarketIndicesTab.Controls.Add(cboSymbol);
            MarketIndicesTab.Controls.Add(marketIndiRestoreDefaultBTN);
            MarketIndicesTab.Controls.Add(nCheckBoxMarketIndices);
            MarketIndicesTab.Location =
                new System.Drawing.Point(4, 30);
            MarketIndicesTab.Name = "MarketIndicesTab";
            MarketIndicesTab.Size = new System.Drawing.Size(674, 311);
            MarketIndicesTab.TabIndex = 3;
            MarketIndicesTab.Text = "Market Indices";
            //
            // nRichTextLabel2
            //
            nRichTextLabel2.FillInfo.Draw = false;
            nRichTextLabel2.Location =
                new System.Drawing.Point(308, 69);
            nRichTextLabel2.Name = "nRichTextLabel2";
            nRichTextLabel2.ShadowInfo.Draw = false;
            nRichTextLabel2.Size =
                new System.Drawing.Size(210, 26);
            nRichTextLabel2.StrokeInfo.Draw = false;
            nRichTextLabel2.TabIndex = 63;
            nRichTextLabel2.Text =
                "Remove Indices from the List";
            //
            // nRichTextLabel1
            //
            nRichTextLabel1.FillInfo.Draw = false;
            nRichTextLabel1.Location =
                new System.Drawing.Point(14, 69);
            nRichTextLabel1.Name = "nRichTextLabel1";
            nRichTextLabel1.ShadowInfo.Draw = false;
            nRichTextLabel1.Size =
                new System.Drawing.Size(275, 26);
            nRichTextLabel1.StrokeInfo.Draw = false;
            nRichTextLabel1.TabIndex = 13;
            nRichTextLabel1.Text = "Add Indices to the List";
            //
            // nRemoveBtn
            //
            nRemoveBtn.Border.Style =
                Nevron.UI.BorderStyle3D.Raised;
            nRemoveBtn.Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            nRemoveBtn.Location =
                new System.Drawing.Point(461, 102);
            nRemoveBtn.Name = "nRemoveBtn";
            nRemoveBtn.Size = new System.Drawing.Size(87, 25);
            nRemoveBtn.TabIndex = 61;
            nRemoveBtn.Text = "Remove";
            nRemoveBtn.UseVisualStyleBackColor = false;
            nRemoveBtn.Click += new System.EventHandler(nRemoveBtn_Click);
            //
            // cboIndices
            //
            cboIndices.AutoCompleteMode =
                System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            cboIndices.Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            cboIndices.Location =
                new System.Drawing.Point(308, 102);
            cboIndices.Name = "cboIndices";
            cboIndices.Size = new System.Drawing.Size(147, 25);
            cboIndices.TabIndex = 60;
            //
            // nAddBtn
            //
            nAddBtn.Border.Style =
                Nevron.UI.BorderStyle3D.Raised;
            nAddBtn.Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            nAddBtn.Location =
                new System.Drawing.Point(202, 102);
            nAddBtn.Name = "nAddBtn";
            nAddBtn.Size = new System.Drawing.Size(87, 25);
            nAddBtn.TabIndex = 59;
            nAddBtn.Text = "Add";
            nAddBtn.UseVisualStyleBackColor = false;
            nAddBtn.Click += new System.EventHandler(nAddBtn_Click);
            //
            // cboExng
            //
            cboExng.AutoCompleteMode =
                System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            cboExng.Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            cboExng.Items.AddRange(new object[] {
                                    "NSE",
                                    "BSE",
                                    "MCX"});
            cboExng.Location =
                new System.Drawing.Point(14, 102);
            cboExng.Name = "cboExng";
            cboExng.Size = new System.Drawing.Size(65, 25);
            cboExng.TabIndex = 57;
            cboExng.SelectedIndexChanged += new System.EventHandler(cboExng_SelectedIndexChanged);
            //
            // cboSymbol
            //
            cboSymbol.AutoCompleteMode =
                System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            cboSymbol.Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            cboSymbol.Location =
                new System.Drawing.Point(79, 102);
            cboSymbol.Name = "cboSymbol";
            cboSymbol.Size = new System.Drawing.Size(122, 25);
            cboSymbol.TabIndex = 58;
            //
            // marketIndiRestoreDefaultBTN
            //
            marketIndiRestoreDefaultBTN.Border.Style =
                Nevron.UI.BorderStyle3D.Raised;
            marketIndiRestoreDefaultBTN.Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            marketIndiRestoreDefaultBTN.Location =
                new System.Drawing.Point(420, 261);
            marketIndiRestoreDefaultBTN.Name =
                "marketIndiRestoreDefaultBTN";
            marketIndiRestoreDefaultBTN.Size =
                new System.Drawing.Size(128, 25);
            marketIndiRestoreDefaultBTN.TabIndex = 62;
            marketIndiRestoreDefaultBTN.Text = "Default Setting";
            marketIndiRestoreDefaultBTN.UseVisualStyleBackColor = false;
            marketIndiRestoreDefaultBTN.Click += new System.EventHandler(marketIndiRestoreDefaultBTN_Click);
            //
            // nCheckBoxMarketIndices
            //
            nCheckBoxMarketIndices.AutoSize = true;
            nCheckBoxMarketIndices.ButtonProperties.BorderOffset = 2;
            nCheckBoxMarketIndices.Checked = true;
            nCheckBoxMarketIndices.CheckState =
                System.Windows.Forms.CheckState.Checked;
            nCheckBoxMarketIndices.Location =
                new System.Drawing.Point(7, 11);
            nCheckBoxMarketIndices.Name =
                "nCheckBoxMarketIndices";
            nCheckBoxMarketIndices.Size =
                new System.Drawing.Size(142, 21);
            nCheckBoxMarketIndices.TabIndex = 1;
            nCheckBoxMarketIndices.Text = "Show Market Indices";
            //
            // PiBridgeTab
            //
            PiBridgeTab.Controls.Add(nLiveSemiAuto2wayBtn);
            PiBridgeTab.Controls.Add(nLiveAutomatedTradeBtn);
            PiBridgeTab.Controls.Add(StartPiServer);
            PiBridgeTab.Controls.Add(nLiveSemiAutoTradeBtn);
            PiBridgeTab.Controls.Add(nMockTradeBtn);
            PiBridgeTab.Controls.Add(nRichTextLabel3);
            PiBridgeTab.Controls.Add(PiBridgeSettingsDefaultBtn);
            PiBridgeTab.Location =
                new System.Drawing.Point(4, 30);
            PiBridgeTab.Name = "PiBridgeTab";
            PiBridgeTab.Size = new System.Drawing.Size(674, 311);
            PiBridgeTab.TabIndex = 4;
            PiBridgeTab.Text = "Bridge";
            //
            // nLiveSemiAuto2wayBtn
            //
            nLiveSemiAuto2wayBtn.AutoSize = true;
            nLiveSemiAuto2wayBtn.ButtonProperties.BorderOffset = 2;
            nLiveSemiAuto2wayBtn.Location =
                new System.Drawing.Point(271, 50);
            nLiveSemiAuto2wayBtn.Name =
                "nLiveSemiAuto2wayBtn";
            nLiveSemiAuto2wayBtn.Size =
                new System.Drawing.Size(117, 21);
            nLiveSemiAuto2wayBtn.TabIndex = 20;
            nLiveSemiAuto2wayBtn.Text = "2 Way SemiAuto";
            //
            // nLiveAutomatedTradeBtn
            //
            nLiveAutomatedTradeBtn.AutoSize = true;
            nLiveAutomatedTradeBtn.ButtonProperties.BorderOffset = 2;
            nLiveAutomatedTradeBtn.Location =
                new System.Drawing.Point(413, 50);
            nLiveAutomatedTradeBtn.Name =
                "nLiveAutomatedTradeBtn";
            nLiveAutomatedTradeBtn.Size =
                new System.Drawing.Size(80, 21);
            nLiveAutomatedTradeBtn.TabIndex = 19;
            nLiveAutomatedTradeBtn.Text = "Complete";
            nLiveAutomatedTradeBtn.CheckedChanged += new System.EventHandler(nLiveTradeBtn_CheckedChanged);
            //
            // StartPiServer
            //
            StartPiServer.AutoSize = true;
            StartPiServer.ButtonProperties.BorderOffset = 2;
            StartPiServer.Checked = false;
            StartPiServer.CheckState =
                System.Windows.Forms.CheckState.Checked;
            StartPiServer.Location =
                new System.Drawing.Point(17, 96);
            StartPiServer.Name = "StartPiServer";
            StartPiServer.Size =
                new System.Drawing.Size(183, 21);
            StartPiServer.TabIndex = 18;
            StartPiServer.Text =
                "Start PiServer Automatically";
            StartPiServer.Visible = false;
            //
            // nLiveSemiAutoTradeBtn
            //
            nLiveSemiAutoTradeBtn.AutoSize = true;
            nLiveSemiAutoTradeBtn.ButtonProperties.BorderOffset = 2;
            nLiveSemiAutoTradeBtn.Checked = true;
            nLiveSemiAutoTradeBtn.Location =
                new System.Drawing.Point(131, 50);
            nLiveSemiAutoTradeBtn.Name =
                "nLiveSemiAutoTradeBtn";
            nLiveSemiAutoTradeBtn.Size =
                new System.Drawing.Size(127, 21);
            nLiveSemiAutoTradeBtn.TabIndex = 17;
            nLiveSemiAutoTradeBtn.TabStop = true;
            nLiveSemiAutoTradeBtn.Text = "SemiAuto(Orders)";
            //
            // nMockTradeBtn
            //
            nMockTradeBtn.AutoSize = true;
            nMockTradeBtn.ButtonProperties.BorderOffset = 2;
            nMockTradeBtn.Location =
                new System.Drawing.Point(37, 50);
            nMockTradeBtn.Name = "nMockTradeBtn";
            nMockTradeBtn.Size = new System.Drawing.Size(56, 21);
            nMockTradeBtn.TabIndex = 16;
            nMockTradeBtn.Text = "Mock";
            //
            // nRichTextLabel3
            //
            nRichTextLabel3.BackColor = System.Drawing.Color.Transparent;
            nRichTextLabel3.BackgroundImageLayout =
                System.Windows.Forms.ImageLayout.None;
            nRichTextLabel3.FillInfo.Color =
                System.Drawing.Color.Transparent;
            nRichTextLabel3.FillInfo.Draw = false;
            nRichTextLabel3.Location =
                new System.Drawing.Point(17, 19);
            nRichTextLabel3.Name = "nRichTextLabel3";
            nRichTextLabel3.ShadowInfo.Draw = false;
            nRichTextLabel3.Size = new System.Drawing.Size(133, 13);
            nRichTextLabel3.SizeToContent = true;
            nRichTextLabel3.StrokeInfo.Draw = false;
            nRichTextLabel3.TabIndex = 15;
            nRichTextLabel3.Text = "Automated Trading Mode";
            nRichTextLabel3.TooltipInfo.AnimationInfo =
                new Nevron.UI.NPopupAnimationInfo(
                    15,
                    15,
                    false,
                    false);
            //
            // PiBridgeSettingsDefaultBtn
            //
            PiBridgeSettingsDefaultBtn.Border.Style =
                Nevron.UI.BorderStyle3D.Raised;
            PiBridgeSettingsDefaultBtn.Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            PiBridgeSettingsDefaultBtn.Location =
                new System.Drawing.Point(420, 261);
            PiBridgeSettingsDefaultBtn.Name =
                "PiBridgeSettingsDefaultBtn";
            PiBridgeSettingsDefaultBtn.Size =
                new System.Drawing.Size(128, 25);
            PiBridgeSettingsDefaultBtn.TabIndex = 14;
            PiBridgeSettingsDefaultBtn.Text = "Default Setting";
            PiBridgeSettingsDefaultBtn.UseVisualStyleBackColor = false;
            PiBridgeSettingsDefaultBtn.Click += new System.EventHandler(PiBridgeSettingsDefaultBtn_Click);
            //
            // OrderSettingsTab
            //
            OrderSettingsTab.Controls.Add(nGroupBoxOrderWindowfocus);
            OrderSettingsTab.Controls.Add(nGroupBoxSnapQuoteQty);
            OrderSettingsTab.Controls.Add(nGroupBoxFnO);
            OrderSettingsTab.Controls.Add(nGroupBoxCM);
            OrderSettingsTab.Controls.Add(TransactionPassCheckbox);
            OrderSettingsTab.Controls.Add(ConfirmOrder);
            OrderSettingsTab.Controls.Add(OrderSettingsDefaultBtn);
            OrderSettingsTab.Controls.Add(nRichTextLabel7);
            OrderSettingsTab.Controls.Add(cboOrdertype);
            OrderSettingsTab.Location =
                new System.Drawing.Point(4, 30);
            OrderSettingsTab.Name = "OrderSettingsTab";
            OrderSettingsTab.Size = new System.Drawing.Size(674, 311);
            OrderSettingsTab.TabIndex = 5;
            OrderSettingsTab.Text = "Order Window";
            //
            // nGroupBoxOrderWindowfocus
            //
            nGroupBoxOrderWindowfocus.Controls.Add(nOrderPriceBtn);
            nGroupBoxOrderWindowfocus.Controls.Add(nOrderQtyBtn);
            nGroupBoxOrderWindowfocus.Location =
                new System.Drawing.Point(380, 92);
            nGroupBoxOrderWindowfocus.Name =
                "nGroupBoxOrderWindowfocus";
            nGroupBoxOrderWindowfocus.Size =
                new System.Drawing.Size(171, 79);
            nGroupBoxOrderWindowfocus.Style = Nevron.UI.WinForm.Controls.GroupBoxStyle.Standard;
            nGroupBoxOrderWindowfocus.TabIndex = 72;
            nGroupBoxOrderWindowfocus.TabStop = false;
            nGroupBoxOrderWindowfocus.Text = "Order Window Focus";
            //
            // nOrderPriceBtn
            //
            nOrderPriceBtn.AutoSize = true;
            nOrderPriceBtn.ButtonProperties.BorderOffset = 2;
            nOrderPriceBtn.Location =
                new System.Drawing.Point(8, 52);
            nOrderPriceBtn.Name = "nOrderPriceBtn";
            nOrderPriceBtn.Size = new System.Drawing.Size(90, 21);
            nOrderPriceBtn.TabIndex = 74;
            nOrderPriceBtn.Text = "Order Price";
            //
            // nOrderQtyBtn
            //
            nOrderQtyBtn.AutoSize = true;
            nOrderQtyBtn.ButtonProperties.BorderOffset = 2;
            nOrderQtyBtn.Checked = true;
            nOrderQtyBtn.Location =
                new System.Drawing.Point(8, 24);
            nOrderQtyBtn.Name = "nOrderQtyBtn";
            nOrderQtyBtn.Size = new System.Drawing.Size(81, 21);
            nOrderQtyBtn.TabIndex = 73;
            nOrderQtyBtn.TabStop = true;
            nOrderQtyBtn.Text = "Order Qty";
            //
            // nGroupBoxSnapQuoteQty
            //
            nGroupBoxSnapQuoteQty.Controls.Add(nMarketQtyBtn);
            nGroupBoxSnapQuoteQty.Controls.Add(nDefaultQtyBtn);
            nGroupBoxSnapQuoteQty.Location =
                new System.Drawing.Point(380, 3);
            nGroupBoxSnapQuoteQty.Name = "nGroupBoxSnapQuoteQty";
            nGroupBoxSnapQuoteQty.Size =
                new System.Drawing.Size(171, 83);
            nGroupBoxSnapQuoteQty.Style = Nevron.UI.WinForm.Controls.GroupBoxStyle.Standard;
            nGroupBoxSnapQuoteQty.TabIndex = 69;
            nGroupBoxSnapQuoteQty.TabStop = false;
            nGroupBoxSnapQuoteQty.Text =
                "Order Qty(SnapQuote)";
            //
            // nMarketQtyBtn
            //
            nMarketQtyBtn.AutoSize = true;
            nMarketQtyBtn.ButtonProperties.BorderOffset = 2;
            nMarketQtyBtn.Location =
                new System.Drawing.Point(8, 52);
            nMarketQtyBtn.Name = "nMarketQtyBtn";
            nMarketQtyBtn.Size = new System.Drawing.Size(135, 21);
            nMarketQtyBtn.TabIndex = 71;
            nMarketQtyBtn.Text = "Pick SnapQuote Qty";
            //
            // nDefaultQtyBtn
            //
            nDefaultQtyBtn.AutoSize = true;
            nDefaultQtyBtn.ButtonProperties.BorderOffset = 2;
            nDefaultQtyBtn.Checked = true;
            nDefaultQtyBtn.Location =
                new System.Drawing.Point(8, 24);
            nDefaultQtyBtn.Name = "nDefaultQtyBtn";
            nDefaultQtyBtn.Size = new System.Drawing.Size(161, 21);
            nDefaultQtyBtn.TabIndex = 70;
            nDefaultQtyBtn.TabStop = true;
            nDefaultQtyBtn.Text = "Pick Order Qty(CM/F&&O)";
            //
            // nGroupBoxFnO
            //
            nGroupBoxFnO.Controls.Add(nRichTextLabel4);
            nGroupBoxFnO.Controls.Add(cboOrderFO);
            nGroupBoxFnO.Controls.Add(LblOrderQtymultiplierFnO);
            nGroupBoxFnO.Controls.Add(nOrderQtyTextBoxFnO);
            nGroupBoxFnO.Location =
                new System.Drawing.Point(8, 4);
            nGroupBoxFnO.Name = "nGroupBoxFnO";
            nGroupBoxFnO.Size =
                new System.Drawing.Size(160, 116);
            nGroupBoxFnO.Style = Nevron.UI.WinForm.Controls.GroupBoxStyle.Standard;
            nGroupBoxFnO.TabIndex = 61;
            nGroupBoxFnO.TabStop = false;
            nGroupBoxFnO.Text = "Futures && Options(F&&O)";
            //
            // nRichTextLabel4
            //
            nRichTextLabel4.FillInfo.Draw = false;
            nRichTextLabel4.Location =
                new System.Drawing.Point(7, 16);
            nRichTextLabel4.Name = "nRichTextLabel4";
            nRichTextLabel4.ShadowInfo.Draw = false;
            nRichTextLabel4.Size =
                new System.Drawing.Size(105, 15);
            nRichTextLabel4.StrokeInfo.Draw = false;
            nRichTextLabel4.TabIndex = 63;
            nRichTextLabel4.Text = "Product Type";
            //
            // cboOrderFO
            //
            cboOrderFO.DropDownStyle =
                System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboOrderFO.Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            cboOrderFO.Items.AddRange(new object[] {
                                    "NRML",
                                    "MIS"});
            cboOrderFO.Location =
                new System.Drawing.Point(9, 38);
            cboOrderFO.Name = "cboOrderFO";
            cboOrderFO.Size = new System.Drawing.Size(66, 25);
            cboOrderFO.TabIndex = 62;
            cboOrderFO.SelectedIndexChanged += new System.EventHandler(cboOrderFO_SelectedIndexChanged);
            //
            // LblOrderQtymultiplierFnO
            //
            LblOrderQtymultiplierFnO.FillInfo.Draw = false;
            LblOrderQtymultiplierFnO.Location =
                new System.Drawing.Point(6, 68);
            LblOrderQtymultiplierFnO.Name =
                "LblOrderQtymultiplierFnO";
            LblOrderQtymultiplierFnO.ShadowInfo.Draw = false;
            LblOrderQtymultiplierFnO.Size =
                new System.Drawing.Size(151, 17);
            LblOrderQtymultiplierFnO.StrokeInfo.Draw = false;
            LblOrderQtymultiplierFnO.TabIndex = 85;
            LblOrderQtymultiplierFnO.Text = "Order Qty(in Lots)";
            //
            // nOrderQtyTextBoxFnO
            //
            nOrderQtyTextBoxFnO.Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            nOrderQtyTextBoxFnO.Location =
                new System.Drawing.Point(9, 88);
            nOrderQtyTextBoxFnO.Name =
                "nOrderQtyTextBoxFnO";
            nOrderQtyTextBoxFnO.Size =
                new System.Drawing.Size(66, 22);
            nOrderQtyTextBoxFnO.TabIndex = 63;
            nOrderQtyTextBoxFnO.Text = "1";
            nOrderQtyTextBoxFnO.KeyPress += new System.Windows.Forms.KeyPressEventHandler(nOrderQtyTextBoxFnO_KeyPress);
            //
            // nGroupBoxCM
            //
            nGroupBoxCM.Controls.Add(nRichTextLabel6);
            nGroupBoxCM.Controls.Add(cboOrderCM);
            nGroupBoxCM.Controls.Add(nOrderQtyTextBoxCM);
            nGroupBoxCM.Controls.Add(LblOrderQtymultiplierCM);
            nGroupBoxCM.Controls.Add(nRichTextLabel5);
            nGroupBoxCM.Controls.Add(nDisQTextBox);
            nGroupBoxCM.Location =
                new System.Drawing.Point(194, 3);
            nGroupBoxCM.Name = "nGroupBoxCM";
            nGroupBoxCM.Size =
                new System.Drawing.Size(160, 168);
            nGroupBoxCM.Style = Nevron.UI.WinForm.Controls.GroupBoxStyle.Standard;
            nGroupBoxCM.TabIndex = 65;
            nGroupBoxCM.TabStop = false;
            nGroupBoxCM.Text = "Cash Market(CM)";
            //
            // nRichTextLabel6
            //
            nRichTextLabel6.FillInfo.Draw = false;
            nRichTextLabel6.Location =
                new System.Drawing.Point(6, 16);
            nRichTextLabel6.Name = "nRichTextLabel6";
            nRichTextLabel6.ShadowInfo.Draw = false;
            nRichTextLabel6.Size =
                new System.Drawing.Size(113, 19);
            nRichTextLabel6.StrokeInfo.Draw = false;
            nRichTextLabel6.TabIndex = 69;
            nRichTextLabel6.Text = "Product Type";
            //
            // cboOrderCM
            //
            cboOrderCM.DropDownStyle =
                System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboOrderCM.Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            cboOrderCM.Items.AddRange(new object[] {
                                    "CNC",
                                    "MIS",
                                    "NRML"});
            cboOrderCM.Location =
                new System.Drawing.Point(9, 39);
            cboOrderCM.Name = "cboOrderCM";
            cboOrderCM.Size = new System.Drawing.Size(66, 25);
            cboOrderCM.TabIndex = 66;
            //
            // nOrderQtyTextBoxCM
            //
            nOrderQtyTextBoxCM.Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            nOrderQtyTextBoxCM.Location =
                new System.Drawing.Point(9, 88);
            nOrderQtyTextBoxCM.Name =
                "nOrderQtyTextBoxCM";
            nOrderQtyTextBoxCM.Size =
                new System.Drawing.Size(66, 22);
            nOrderQtyTextBoxCM.TabIndex = 67;
            nOrderQtyTextBoxCM.Text = "1";
            nOrderQtyTextBoxCM.KeyPress += new System.Windows.Forms.KeyPressEventHandler(nOrderQtyTextBoxCM_KeyPress);
            //
            // LblOrderQtymultiplierCM
            //
            LblOrderQtymultiplierCM.FillInfo.Draw = false;
            LblOrderQtymultiplierCM.Location =
                new System.Drawing.Point(6, 68);
            LblOrderQtymultiplierCM.Name =
                "LblOrderQtymultiplierCM";
            LblOrderQtymultiplierCM.ShadowInfo.Draw = false;
            LblOrderQtymultiplierCM.Size =
                new System.Drawing.Size(151, 18);
            LblOrderQtymultiplierCM.StrokeInfo.Draw = false;
            LblOrderQtymultiplierCM.TabIndex = 87;
            LblOrderQtymultiplierCM.Text = "Order Qty(in Qty)";
            //
            // nRichTextLabel5
            //
            nRichTextLabel5.FillInfo.Draw = false;
            nRichTextLabel5.Location =
                new System.Drawing.Point(7, 114);
            nRichTextLabel5.Name = "nRichTextLabel5";
            nRichTextLabel5.ShadowInfo.Draw = false;
            nRichTextLabel5.Size =
                new System.Drawing.Size(147, 26);
            nRichTextLabel5.StrokeInfo.Draw = false;
            nRichTextLabel5.TabIndex = 64;
            nRichTextLabel5.Text =
                "NSE Disclosed Quantity %";
            //
            // nDisQTextBox
            //
            nDisQTextBox.Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            nDisQTextBox.Location =
                new System.Drawing.Point(9, 140);
            nDisQTextBox.Name = "nDisQTextBox";
            nDisQTextBox.Size = new System.Drawing.Size(66, 22);
            nDisQTextBox.TabIndex = 68;
            //
            // TransactionPassCheckbox
            //
            TransactionPassCheckbox.AutoSize = true;
            TransactionPassCheckbox.ButtonProperties.BorderOffset = 2;
            TransactionPassCheckbox.Checked = true;
            TransactionPassCheckbox.CheckState =
                System.Windows.Forms.CheckState.Checked;
            TransactionPassCheckbox.Location =
                new System.Drawing.Point(8, 264);
            TransactionPassCheckbox.Name = "TransactionPassCheckbox";
            TransactionPassCheckbox.Size =
                new System.Drawing.Size(201, 21);
            TransactionPassCheckbox.TabIndex = 76;
            TransactionPassCheckbox.Text =
                "Transaction Password required";
            TransactionPassCheckbox.Visible = false;
            //
            // ConfirmOrder
            //
            ConfirmOrder.AutoSize = true;
            ConfirmOrder.ButtonProperties.BorderOffset = 2;
            ConfirmOrder.Checked = true;
            ConfirmOrder.CheckState =
                System.Windows.Forms.CheckState.Checked;
            ConfirmOrder.Location =
                new System.Drawing.Point(8, 236);
            ConfirmOrder.Name = "ConfirmOrder";
            ConfirmOrder.Size =
                new System.Drawing.Size(208, 21);
            ConfirmOrder.TabIndex = 75;
            ConfirmOrder.Text =
                "Confirm before submitting order";
            //
            // OrderSettingsDefaultBtn
            //
            OrderSettingsDefaultBtn.Border.Style =
                Nevron.UI.BorderStyle3D.Raised;
            OrderSettingsDefaultBtn.Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            OrderSettingsDefaultBtn.Location =
                new System.Drawing.Point(420, 261);
            OrderSettingsDefaultBtn.Name =
                "OrderSettingsDefaultBtn";
            OrderSettingsDefaultBtn.Size =
                new System.Drawing.Size(128, 25);
            OrderSettingsDefaultBtn.TabIndex = 77;
            OrderSettingsDefaultBtn.Text = "Default Setting";
            OrderSettingsDefaultBtn.UseVisualStyleBackColor = false;
            OrderSettingsDefaultBtn.Click += new System.EventHandler(OrderSettingsDefaultBtn_Click_1);
            //
            // nRichTextLabel7
            //
            nRichTextLabel7.FillInfo.Draw = false;
            nRichTextLabel7.Location =
                new System.Drawing.Point(14, 121);
            nRichTextLabel7.Name = "nRichTextLabel7";
            nRichTextLabel7.ShadowInfo.Draw = false;
            nRichTextLabel7.Size =
                new System.Drawing.Size(83, 20);
            nRichTextLabel7.StrokeInfo.Draw = false;
            nRichTextLabel7.TabIndex = 71;
            nRichTextLabel7.Text = "Order Type";
            //
            // cboOrdertype
            //
            cboOrdertype.DropDownStyle =
                System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboOrdertype.Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            cboOrdertype.Items.AddRange(new object[] {
                                    "LIMIT",
                                    "MARKET",
                                    "SL",
                                    "SL-M"});
            cboOrdertype.Location =
                new System.Drawing.Point(17, 141);
            cboOrdertype.Name = "cboOrdertype";
            cboOrdertype.Size = new System.Drawing.Size(71, 25);
            cboOrdertype.TabIndex = 64;
            //
            // ChartSettingsTab
            //
            ChartSettingsTab.Controls.Add(nQuickOrder);
            ChartSettingsTab.Controls.Add(nGroupBoxPivotPoints);
            ChartSettingsTab.Controls.Add(nGroupBoxChartToolbar);
            ChartSettingsTab.Controls.Add(nGroupBoxThickness);
            ChartSettingsTab.Controls.Add(nGroupBoxTemplate);
            ChartSettingsTab.Controls.Add(nGroupBoxStyles);
            ChartSettingsTab.Controls.Add(nGroupBoxTools);
            ChartSettingsTab.Controls.Add(nGroupBoxColors);
            ChartSettingsTab.Controls.Add(SemiLogCheckBox);
            ChartSettingsTab.Controls.Add(chartcolorRestoreDefaultBTN);
            ChartSettingsTab.Location =
                new System.Drawing.Point(4, 30);
            ChartSettingsTab.Name = "ChartSettingsTab";
            ChartSettingsTab.Size = new System.Drawing.Size(674, 311);
            ChartSettingsTab.TabIndex = 6;
            ChartSettingsTab.Text = "Chart Settings";
            //
            // nGroupBoxChartToolbar
            //
            nGroupBoxChartToolbar.Controls.Add(rboFixedToolbar);
            nGroupBoxChartToolbar.Controls.Add(rboFloatingToolbar);
            nGroupBoxChartToolbar.Location =
                new System.Drawing.Point(476, 134);
            nGroupBoxChartToolbar.Name =
                "nGroupBoxChartToolbar";
            nGroupBoxChartToolbar.Size =
                new System.Drawing.Size(94, 64);
            nGroupBoxChartToolbar.TabIndex = 99;
            nGroupBoxChartToolbar.TabStop = false;
            nGroupBoxChartToolbar.Text = "Chart Toolbar";
            //
            // rboFixedToolbar
            //
            rboFixedToolbar.AutoSize = true;
            rboFixedToolbar.Location =
                new System.Drawing.Point(6, 40);
            rboFixedToolbar.Name = "rboFixedToolbar";
            rboFixedToolbar.Size = new System.Drawing.Size(55, 21);
            rboFixedToolbar.TabIndex = 101;
            rboFixedToolbar.Text = "Fixed";
            rboFixedToolbar.UseVisualStyleBackColor = true;
            //
            // rboFloatingToolbar
            //
            rboFloatingToolbar.AutoSize = true;
            rboFloatingToolbar.Checked = true;
            rboFloatingToolbar.Location =
                new System.Drawing.Point(6, 16);
            rboFloatingToolbar.Name = "rboFloatingToolbar";
            rboFloatingToolbar.Size = new System.Drawing.Size(70, 21);
            rboFloatingToolbar.TabIndex = 100;
            rboFloatingToolbar.TabStop = true;
            rboFloatingToolbar.Text = "Floating";
            rboFloatingToolbar.UseVisualStyleBackColor = true;
            //
            // nGroupBoxThickness
            //
            nGroupBoxThickness.Controls.Add(cboChartToolThick);
            nGroupBoxThickness.Controls.Add(
                lblThicknessChartTool);
            nGroupBoxThickness.Location =
                new System.Drawing.Point(341, 4);
            nGroupBoxThickness.Name = "nGroupBoxThickness";
            nGroupBoxThickness.Size =
                new System.Drawing.Size(94, 70);
            nGroupBoxThickness.TabIndex = 96;
            nGroupBoxThickness.TabStop = false;
            nGroupBoxThickness.Text = "Chart Tools";
            //
            // cboChartToolThick
            //
            cboChartToolThick.DropDownStyle =
                System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboChartToolThick.Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            cboChartToolThick.Items.AddRange(new object[] {
                                    "1",
                                    "2",
                                    "3",
                                    "4",
                                    "5"});
            cboChartToolThick.Location =
                new System.Drawing.Point(9, 35);
            cboChartToolThick.Name = "cboChartToolThick";
            cboChartToolThick.Size = new System.Drawing.Size(66, 25);
            cboChartToolThick.TabIndex = 98;
            //
            // lblThicknessChartTool
            //
            lblThicknessChartTool.AutoSize = true;
            lblThicknessChartTool.Location =
                new System.Drawing.Point(5, 15);
            lblThicknessChartTool.Name =
                "lblThicknessChartTool";
            lblThicknessChartTool.Size =
                new System.Drawing.Size(63, 17);
            lblThicknessChartTool.TabIndex = 97;
            lblThicknessChartTool.Text = "Thickness";
            //
            // nGroupBoxTemplate
            //
            nGroupBoxTemplate.Controls.Add(CheckBoxDefTemplate);
            nGroupBoxTemplate.Controls.Add(rboTemplate1);
            nGroupBoxTemplate.Controls.Add(rboTemplate2);
            nGroupBoxTemplate.Controls.Add(rboTemplate3);
            nGroupBoxTemplate.Controls.Add(textBoxTemplate1);
            nGroupBoxTemplate.Controls.Add(textBoxTemplate2);
            nGroupBoxTemplate.Controls.Add(lblWarning);
            nGroupBoxTemplate.Controls.Add(textBoxTemplate3);
            nGroupBoxTemplate.Controls.Add(btnSearch3);
            nGroupBoxTemplate.Controls.Add(btnSearch1);
            nGroupBoxTemplate.Controls.Add(btnSearch2);
            nGroupBoxTemplate.Location =
                new System.Drawing.Point(5, 162);
            nGroupBoxTemplate.Name = "nGroupBoxTemplate";
            nGroupBoxTemplate.Size =
                new System.Drawing.Size(298, 145);
            nGroupBoxTemplate.Style = Nevron.UI.WinForm.Controls.GroupBoxStyle.Standard;
            nGroupBoxTemplate.TabIndex = 106;
            nGroupBoxTemplate.TabStop = false;
            nGroupBoxTemplate.Text = "Templates";
            //
            // CheckBoxDefTemplate
            //
            CheckBoxDefTemplate.AutoSize = true;
            CheckBoxDefTemplate.Location =
                new System.Drawing.Point(6, 17);
            CheckBoxDefTemplate.Name = "CheckBoxDefTemplate";
            CheckBoxDefTemplate.Size =
                new System.Drawing.Size(130, 21);
            CheckBoxDefTemplate.TabIndex = 107;
            CheckBoxDefTemplate.Text = "Default Templates";
            CheckBoxDefTemplate.UseVisualStyleBackColor = true;
            CheckBoxDefTemplate.CheckedChanged += new System.EventHandler(CheckBoxDefTemplate_CheckedChanged);
            //
            // rboTemplate1
            //
            rboTemplate1.AutoSize = true;
            rboTemplate1.Enabled = false;
            rboTemplate1.Location =
                new System.Drawing.Point(6, 38);
            rboTemplate1.Name = "rboTemplate1";
            rboTemplate1.Size = new System.Drawing.Size(86, 21);
            rboTemplate1.TabIndex = 108;
            rboTemplate1.TabStop = true;
            rboTemplate1.Text = "Template1";
            rboTemplate1.UseVisualStyleBackColor = true;
            //
            // rboTemplate2
            //
            rboTemplate2.AutoSize = true;
            rboTemplate2.Enabled = false;
            rboTemplate2.Location =
                new System.Drawing.Point(6, 67);
            rboTemplate2.Name = "rboTemplate2";
            rboTemplate2.Size = new System.Drawing.Size(86, 21);
            rboTemplate2.TabIndex = 111;
            rboTemplate2.TabStop = true;
            rboTemplate2.Text = "Template2";
            rboTemplate2.UseVisualStyleBackColor = true;
            //
            // rboTemplate3
            //
            rboTemplate3.AutoSize = true;
            rboTemplate3.Enabled = false;
            rboTemplate3.Location =
                new System.Drawing.Point(6, 96);
            rboTemplate3.Name = "rboTemplate3";
            rboTemplate3.Size = new System.Drawing.Size(86, 21);
            rboTemplate3.TabIndex = 114;
            rboTemplate3.TabStop = true;
            rboTemplate3.Text = "Template3";
            rboTemplate3.UseVisualStyleBackColor = true;
            //
            // textBoxTemplate1
            //
            textBoxTemplate1.Enabled = false;
            textBoxTemplate1.Location =
                new System.Drawing.Point(98, 38);
            textBoxTemplate1.Name = "textBoxTemplate1";
            textBoxTemplate1.ReadOnly = true;
            textBoxTemplate1.Size =
                new System.Drawing.Size(146, 24);
            textBoxTemplate1.TabIndex = 109;
            //
            // textBoxTemplate2
            //
            textBoxTemplate2.Enabled = false;
            textBoxTemplate2.Location =
                new System.Drawing.Point(98, 67);
            textBoxTemplate2.Name = "textBoxTemplate2";
            textBoxTemplate2.ReadOnly = true;
            textBoxTemplate2.Size =
                new System.Drawing.Size(146, 24);
            textBoxTemplate2.TabIndex = 112;
            //
            // lblWarning
            //
            lblWarning.AutoSize = true;
            lblWarning.Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Italic,
                System.Drawing.GraphicsUnit.Point, 0);
            lblWarning.Location =
                new System.Drawing.Point(6, 124);
            lblWarning.Name = "lblWarning";
            lblWarning.Size = new System.Drawing.Size(159, 17);
            lblWarning.TabIndex = 117;
            lblWarning.Text = "*Till 60 Days 1 Minute Chart";
            //
            // textBoxTemplate3
            //
            textBoxTemplate3.Enabled = false;
            textBoxTemplate3.Location =
                new System.Drawing.Point(98, 96);
            textBoxTemplate3.Name = "textBoxTemplate3";
            textBoxTemplate3.ReadOnly = true;
            textBoxTemplate3.Size =
                new System.Drawing.Size(146, 24);
            textBoxTemplate3.TabIndex = 115;
            //
            // btnSearch3
            //
            btnSearch3.Enabled = false;
            btnSearch3.FlatStyle =
                System.Windows.Forms.FlatStyle.System;
            btnSearch3.Font = new System.Drawing.Font(
                "Open Sans",
                9.75F,
                System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, 0);
            btnSearch3.Location =
                new System.Drawing.Point(260, 96);
            btnSearch3.Name = "btnSearch3";
            btnSearch3.Size = new System.Drawing.Size(29, 23);
            btnSearch3.TabIndex = 116;
            btnSearch3.Text = "...";
            btnSearch3.UseVisualStyleBackColor = true;
            btnSearch3.Click += new System.EventHandler(btnSearch3_Click);
            //
            // btnSearch1
            //
            btnSearch1.Enabled = false;
            btnSearch1.FlatStyle =
                System.Windows.Forms.FlatStyle.System;
            btnSearch1.Font = new System.Drawing.Font(
                "Open Sans",
                9.75F,
                System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, 0);
            btnSearch1.Location =
                new System.Drawing.Point(260, 38);
            btnSearch1.Name = "btnSearch1";
            btnSearch1.Size = new System.Drawing.Size(29, 23);
            btnSearch1.TabIndex = 102;
            btnSearch1.Text = "...";
            btnSearch1.UseVisualStyleBackColor = true;
            btnSearch1.Click += new System.EventHandler(btnSearch1_Click);
            //
            // btnSearch2
            //
            btnSearch2.Enabled = false;
            btnSearch2.FlatStyle =
                System.Windows.Forms.FlatStyle.System;
            btnSearch2.Font = new System.Drawing.Font(
                "Open Sans",
                9.75F,
                System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, 0);
            btnSearch2.Location =
                new System.Drawing.Point(260, 67);
            btnSearch2.Name = "btnSearch2";
            btnSearch2.Size = new System.Drawing.Size(29, 23);
            btnSearch2.TabIndex = 113;
            btnSearch2.Text = "...";
            btnSearch2.UseVisualStyleBackColor = true;
            btnSearch2.Click += new System.EventHandler(btnSearch2_Click);
            //
            // nGroupBoxStyles
            //
            nGroupBoxStyles.Controls.Add(PanelSeparatorCheckBox);
            nGroupBoxStyles.Controls.Add(XGridCheckBox);
            nGroupBoxStyles.Controls.Add(YGridCheckBox);
            nGroupBoxStyles.Controls.Add(ThreeDStyleCheckBox);
            nGroupBoxStyles.Controls.Add(DarvasBoxCheckBox);
            nGroupBoxStyles.Controls.Add(VolumePanelCheckBox);
            nGroupBoxStyles.Location =
                new System.Drawing.Point(0, 4);
            nGroupBoxStyles.Name = "nGroupBoxStyles";
            nGroupBoxStyles.Size =
                new System.Drawing.Size(165, 157);
            nGroupBoxStyles.TabIndex = 82;
            nGroupBoxStyles.TabStop = false;
            nGroupBoxStyles.Text = "  Styles";
            //
            // PanelSeparatorCheckBox
            //
            PanelSeparatorCheckBox.AutoSize = true;
            PanelSeparatorCheckBox.Checked = true;
            PanelSeparatorCheckBox.CheckState =
                System.Windows.Forms.CheckState.Checked;
            PanelSeparatorCheckBox.Location =
                new System.Drawing.Point(12, 20);
            PanelSeparatorCheckBox.Name =
                "PanelSeparatorCheckBox";
            PanelSeparatorCheckBox.Size =
                new System.Drawing.Size(150, 21);
            PanelSeparatorCheckBox.TabIndex = 83;
            PanelSeparatorCheckBox.Text = "Show Panel Separator";
            PanelSeparatorCheckBox.UseVisualStyleBackColor = true;
            //
            // XGridCheckBox
            //
            XGridCheckBox.AutoSize = true;
            XGridCheckBox.Checked = true;
            XGridCheckBox.CheckState =
                System.Windows.Forms.CheckState.Checked;
            XGridCheckBox.Location =
                new System.Drawing.Point(12, 42);
            XGridCheckBox.Name = "XGridCheckBox";
            XGridCheckBox.Size = new System.Drawing.Size(87, 21);
            XGridCheckBox.TabIndex = 84;
            XGridCheckBox.Text = "Use X-Grid";
            XGridCheckBox.UseVisualStyleBackColor = true;
            //
            // YGridCheckBox
            //
            YGridCheckBox.AutoSize = true;
            YGridCheckBox.Checked = true;
            YGridCheckBox.CheckState =
                System.Windows.Forms.CheckState.Checked;
            YGridCheckBox.Location =
                new System.Drawing.Point(12, 64);
            YGridCheckBox.Name = "YGridCheckBox";
            YGridCheckBox.Size = new System.Drawing.Size(87, 21);
            YGridCheckBox.TabIndex = 85;
            YGridCheckBox.Text = "Use Y-Grid";
            YGridCheckBox.UseVisualStyleBackColor = true;
            //
            // ThreeDStyleCheckBox
            //
            ThreeDStyleCheckBox.AutoSize = true;
            ThreeDStyleCheckBox.Location =
                new System.Drawing.Point(12, 108);
            ThreeDStyleCheckBox.Name = "ThreeDStyleCheckBox";
            ThreeDStyleCheckBox.Size =
                new System.Drawing.Size(73, 21);
            ThreeDStyleCheckBox.TabIndex = 87;
            ThreeDStyleCheckBox.Text = "3D Style";
            ThreeDStyleCheckBox.UseVisualStyleBackColor = true;
            //
            // DarvasBoxCheckBox
            //
            DarvasBoxCheckBox.AutoSize = true;
            DarvasBoxCheckBox.Location =
                new System.Drawing.Point(12, 86);
            DarvasBoxCheckBox.Name = "DarvasBoxCheckBox";
            DarvasBoxCheckBox.Size =
                new System.Drawing.Size(104, 21);
            DarvasBoxCheckBox.TabIndex = 86;
            DarvasBoxCheckBox.Text = "Darvas Boxes";
            DarvasBoxCheckBox.UseVisualStyleBackColor = true;
            //
            // VolumePanelCheckBox
            //
            VolumePanelCheckBox.AutoSize = true;
            VolumePanelCheckBox.Checked = true;
            VolumePanelCheckBox.CheckState =
                System.Windows.Forms.CheckState.Checked;
            VolumePanelCheckBox.Location =
                new System.Drawing.Point(12, 130);
            VolumePanelCheckBox.Name = "VolumePanelCheckBox";
            VolumePanelCheckBox.Size =
                new System.Drawing.Size(103, 21);
            VolumePanelCheckBox.TabIndex = 88;
            VolumePanelCheckBox.Text = "Volume Panel";
            VolumePanelCheckBox.UseVisualStyleBackColor = true;
            //
            // nGroupBoxTools
            //
            nGroupBoxTools.Controls.Add(CrossHairCheckBox);
            nGroupBoxTools.Controls.Add(DataBoxCheckBox);
            nGroupBoxTools.Controls.Add(DaySeparatorCheckBox);
            nGroupBoxTools.Controls.Add(PivotCheckBox);
            nGroupBoxTools.Controls.Add(CheckBoxDisConfirmMsg);
            nGroupBoxTools.Controls.Add(QuickOrderPanelCheckBox);
            nGroupBoxTools.Location =
                new System.Drawing.Point(167, 4);
            nGroupBoxTools.Name = "nGroupBoxTools";
            nGroupBoxTools.Size =
                new System.Drawing.Size(150, 157);
            nGroupBoxTools.TabIndex = 89;
            nGroupBoxTools.TabStop = false;
            nGroupBoxTools.Text = "Tools";
            //
            // CrossHairCheckBox
            //
            CrossHairCheckBox.AutoSize = true;
            CrossHairCheckBox.Location =
                new System.Drawing.Point(6, 20);
            CrossHairCheckBox.Name = "CrossHairCheckBox";
            CrossHairCheckBox.Size =
                new System.Drawing.Size(86, 21);
            CrossHairCheckBox.TabIndex = 90;
            CrossHairCheckBox.Text = "Cross Hair";
            CrossHairCheckBox.UseVisualStyleBackColor = true;
            //
            // DataBoxCheckBox
            //
            DataBoxCheckBox.AutoSize = true;
            DataBoxCheckBox.Checked = true;
            DataBoxCheckBox.CheckState =
                System.Windows.Forms.CheckState.Checked;
            DataBoxCheckBox.Location =
                new System.Drawing.Point(6, 42);
            DataBoxCheckBox.Name = "DataBoxCheckBox";
            DataBoxCheckBox.Size =
                new System.Drawing.Size(78, 21);
            DataBoxCheckBox.TabIndex = 91;
            DataBoxCheckBox.Text = "Data Box";
            DataBoxCheckBox.UseVisualStyleBackColor = true;
            //
            // DaySeparatorCheckBox
            //
            DaySeparatorCheckBox.AutoSize = true;
            DaySeparatorCheckBox.Location =
                new System.Drawing.Point(6, 64);
            DaySeparatorCheckBox.Name = "DaySeparatorCheckBox";
            DaySeparatorCheckBox.Size =
                new System.Drawing.Size(108, 21);
            DaySeparatorCheckBox.TabIndex = 92;
            DaySeparatorCheckBox.Text = "Day Separator";
            DaySeparatorCheckBox.UseVisualStyleBackColor = true;
            //
            // PivotCheckBox
            //
            PivotCheckBox.AutoSize = true;
            PivotCheckBox.Location =
                new System.Drawing.Point(6, 86);
            PivotCheckBox.Name = "PivotCheckBox";
            PivotCheckBox.Size = new System.Drawing.Size(86, 21);
            PivotCheckBox.TabIndex = 93;
            PivotCheckBox.Text = "Pivot Lines";
            PivotCheckBox.UseVisualStyleBackColor = true;
            PivotCheckBox.CheckedChanged += new System.EventHandler(PivotCheckBox_CheckedChanged);
            //
            // CheckBoxDisConfirmMsg
            //
            CheckBoxDisConfirmMsg.AutoSize = true;
            CheckBoxDisConfirmMsg.Checked = true;
            CheckBoxDisConfirmMsg.CheckState =
                System.Windows.Forms.CheckState.Checked;
            CheckBoxDisConfirmMsg.Location =
                new System.Drawing.Point(6, 130);
            CheckBoxDisConfirmMsg.Name =
                "CheckBoxDisConfirmMsg";
            CheckBoxDisConfirmMsg.Size =
                new System.Drawing.Size(142, 21);
            CheckBoxDisConfirmMsg.TabIndex = 95;
            CheckBoxDisConfirmMsg.Text =
                "Confirm Quick Order";
            CheckBoxDisConfirmMsg.UseVisualStyleBackColor = true;
            CheckBoxDisConfirmMsg.CheckedChanged += new System.EventHandler(CheckBoxDisConfirmMsg_CheckedChanged);
            //
            // nGroupBoxColors
            //
            nGroupBoxColors.Controls.Add(lblColorChartTool);
            nGroupBoxColors.Controls.Add(lblColorUpTick);
            nGroupBoxColors.Controls.Add(lblColorDownTick);
            nGroupBoxColors.Controls.Add(btnChartToolColor);
            nGroupBoxColors.Controls.Add(btnUpTickColor);
            nGroupBoxColors.Controls.Add(btnDownTickColor);
            nGroupBoxColors.Location =
                new System.Drawing.Point(476, 4);
            nGroupBoxColors.Name = "nGroupBoxColors";
            nGroupBoxColors.Size =
                new System.Drawing.Size(146, 125);
            nGroupBoxColors.TabIndex = 102;
            nGroupBoxColors.TabStop = false;
            nGroupBoxColors.Text = "Colors";
            //
            // lblColorChartTool
            //
            lblColorChartTool.AutoSize = true;
            lblColorChartTool.Location =
                new System.Drawing.Point(4, 94);
            lblColorChartTool.Name = "lblColorChartTool";
            lblColorChartTool.Size =
                new System.Drawing.Size(66, 17);
            lblColorChartTool.TabIndex = 105;
            lblColorChartTool.Text = "Chart Tool";
            //
            // lblColorUpTick
            //
            lblColorUpTick.AutoSize = true;
            lblColorUpTick.Location =
                new System.Drawing.Point(4, 24);
            lblColorUpTick.Name = "lblColorUpTick";
            lblColorUpTick.Size = new System.Drawing.Size(49, 17);
            lblColorUpTick.TabIndex = 103;
            lblColorUpTick.Text = "Up Tick";
            //
            // lblColorDownTick
            //
            lblColorDownTick.AutoSize = true;
            lblColorDownTick.Location =
                new System.Drawing.Point(4, 59);
            lblColorDownTick.Name = "lblColorDownTick";
            lblColorDownTick.Size =
                new System.Drawing.Size(65, 17);
            lblColorDownTick.TabIndex = 104;
            lblColorDownTick.Text = "Down Tick";
            //
            // btnChartToolColor
            //
            btnChartToolColor.ArrowClickOptions = false;
            btnChartToolColor.ArrowWidth = 14;
            btnChartToolColor.ButtonRoundedEdgeValue = 11F;
            btnChartToolColor.Color = System.Drawing.Color.FromArgb(71, 139, 227);
            btnChartToolColor.Location =
                new System.Drawing.Point(74, 89);
            btnChartToolColor.Name = "btnChartToolColor";
            btnChartToolColor.Size =
                new System.Drawing.Size(64, 23);
            btnChartToolColor.TabIndex = 113;
            btnChartToolColor.UseVisualStyleBackColor = false;
            btnChartToolColor.ColorChanged += new System.EventHandler(btnChartToolColor_ColorChanged);
            //
            // btnUpTickColor
            //
            btnUpTickColor.ArrowClickOptions = false;
            btnUpTickColor.ArrowWidth = 14;
            btnUpTickColor.ButtonRoundedEdgeValue = 11F;
            btnUpTickColor.Color = System.Drawing.Color.LimeGreen;
            btnUpTickColor.Location =
                new System.Drawing.Point(74, 21);
            btnUpTickColor.Name = "btnUpTickColor";
            btnUpTickColor.Size = new System.Drawing.Size(64, 23);
            btnUpTickColor.TabIndex = 111;
            btnUpTickColor.UseVisualStyleBackColor = false;
            btnUpTickColor.ColorChanged += new System.EventHandler(btnUpTickColor_ColorChanged);
            //
            // btnDownTickColor
            //
            btnDownTickColor.ArrowClickOptions = false;
            btnDownTickColor.ArrowWidth = 14;
            btnDownTickColor.ButtonRoundedEdgeValue = 11F;
            btnDownTickColor.Color = System.Drawing.Color.Tomato;
            btnDownTickColor.Location =
                new System.Drawing.Point(74, 55);
            btnDownTickColor.Name = "btnDownTickColor";
            btnDownTickColor.Size =
                new System.Drawing.Size(64, 23);
            btnDownTickColor.TabIndex = 112;
            btnDownTickColor.UseVisualStyleBackColor = false;
            btnDownTickColor.ColorChanged += new System.EventHandler(btnDownTickColor_ColorChanged);
            //
            // SemiLogCheckBox
            //
            SemiLogCheckBox.AutoSize = true;
            SemiLogCheckBox.Checked = true;
            SemiLogCheckBox.CheckState =
                System.Windows.Forms.CheckState.Checked;
            SemiLogCheckBox.Location =
                new System.Drawing.Point(3, 25);
            SemiLogCheckBox.Name = "SemiLogCheckBox";
            SemiLogCheckBox.Size = new System.Drawing.Size(133, 21);
            SemiLogCheckBox.TabIndex = 121;
            SemiLogCheckBox.Text = "Use Semi log Scale";
            SemiLogCheckBox.UseVisualStyleBackColor = true;
            SemiLogCheckBox.Visible = false;
            SemiLogCheckBox.CheckedChanged += new System.EventHandler(SemiLogCheckBox_CheckedChanged);
            //
            // chartcolorRestoreDefaultBTN
            //
            chartcolorRestoreDefaultBTN.Border.Style =
                Nevron.UI.BorderStyle3D.Raised;
            chartcolorRestoreDefaultBTN.Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            chartcolorRestoreDefaultBTN.Location =
                new System.Drawing.Point(420, 261);
            chartcolorRestoreDefaultBTN.Name =
                "chartcolorRestoreDefaultBTN";
            chartcolorRestoreDefaultBTN.Size =
                new System.Drawing.Size(128, 25);
            chartcolorRestoreDefaultBTN.TabIndex = 125;
            chartcolorRestoreDefaultBTN.Text = "Default Setting";
            chartcolorRestoreDefaultBTN.UseVisualStyleBackColor = false;
            chartcolorRestoreDefaultBTN.Click += new System.EventHandler(chartcolorRestoreDefaultBTN_Click);
            //
            // btnApply
            //
            btnApply.Border.Style =
                Nevron.UI.BorderStyle3D.Raised;
            btnApply.Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            btnApply.Location =
                new System.Drawing.Point(404, 379);
            btnApply.Name = "btnApply";
            btnApply.Size = new System.Drawing.Size(87, 25);
            btnApply.TabIndex = 9;
            btnApply.Text = "Apply";
            btnApply.UseVisualStyleBackColor = false;
            btnApply.Click += new System.EventHandler(btnApply_Click);
            //
            // btnCancel
            //
            btnCancel.Border.Style =
                Nevron.UI.BorderStyle3D.Raised;
            btnCancel.Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            btnCancel.Location =
                new System.Drawing.Point(775, 379);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(87, 25);
            btnCancel.TabIndex = 8;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = false;
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            //
            // btnSave
            //
            btnSave.Border.Style =
                Nevron.UI.BorderStyle3D.Raised;
            btnSave.Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            btnSave.Location =
                new System.Drawing.Point(309, 379);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(87, 25);
            btnSave.TabIndex = 7;
            btnSave.Text = "Ok";
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += new System.EventHandler(btnSave_Click);
            //
            // fontDialog1
            //
            fontDialog1.Color =
                System.Drawing.SystemColors.ControlText;
            fontDialog1.Font = new System.Drawing.Font(
                "Open Sans",
                9F);
            //
            // nGroupBoxPivotPoints
            //
            nGroupBoxPivotPoints.Controls.Add(rboBasicPivot);
            nGroupBoxPivotPoints.Controls.Add(rboWoodiesPivot);
            nGroupBoxPivotPoints.Controls.Add(rboFibonacciPivot);
            nGroupBoxPivotPoints.Controls.Add(rboCamarillaPivot);
            nGroupBoxPivotPoints.Enabled = false;
            nGroupBoxPivotPoints.Location =
                new System.Drawing.Point(341, 90);
            nGroupBoxPivotPoints.Name = "nGroupBoxPivotPoints";
            nGroupBoxPivotPoints.Size =
                new System.Drawing.Size(115, 104);
            nGroupBoxPivotPoints.TabIndex = 126;
            nGroupBoxPivotPoints.TabStop = false;
            nGroupBoxPivotPoints.Text = "Pivot Lines";
            nGroupBoxPivotPoints.Visible = true;
            //
            // rboCamarillaPivot
            //
            rboCamarillaPivot.AutoSize = true;
            rboCamarillaPivot.Location =
                new System.Drawing.Point(7, 37);
            rboCamarillaPivot.Name = "rboCamarillaPivot";
            rboCamarillaPivot.Size = new System.Drawing.Size(110, 21);
            rboCamarillaPivot.TabIndex = 101;
            rboCamarillaPivot.Text = "Camarilla";
            rboCamarillaPivot.UseVisualStyleBackColor = true;
            //
            // rboFibonacciPivot
            //
            rboFibonacciPivot.AutoSize = true;
            rboFibonacciPivot.Location =
                new System.Drawing.Point(7, 58);
            rboFibonacciPivot.Name = "rboFibonacciPivot";
            rboFibonacciPivot.Size = new System.Drawing.Size(108, 21);
            rboFibonacciPivot.TabIndex = 102;
            rboFibonacciPivot.Text = "Fibonacci";
            rboFibonacciPivot.UseVisualStyleBackColor = true;
            //
            // rboWoodiesPivot
            //
            rboWoodiesPivot.AutoSize = true;
            rboWoodiesPivot.Location =
                new System.Drawing.Point(7, 79);
            rboWoodiesPivot.Name = "rboWoodiesPivot";
            rboWoodiesPivot.Size = new System.Drawing.Size(104, 21);
            rboWoodiesPivot.TabIndex = 103;
            rboWoodiesPivot.Text = "Woodies";
            rboWoodiesPivot.UseVisualStyleBackColor = true;
            //
            // rboBasicPivot
            //
            rboBasicPivot.AutoSize = true;
            rboBasicPivot.Checked = true;
            rboBasicPivot.Location =
                new System.Drawing.Point(7, 16);
            rboBasicPivot.Name = "rboBasicPivot";
            rboBasicPivot.Size = new System.Drawing.Size(86, 21);
            rboBasicPivot.TabIndex = 104;
            rboBasicPivot.Text = "Basic";
            rboBasicPivot.UseVisualStyleBackColor = true;
            //
            // QuickOrderPanelCheckBox
            //
            QuickOrderPanelCheckBox.AutoSize = true;
            QuickOrderPanelCheckBox.Checked = true;
            QuickOrderPanelCheckBox.CheckState =
                System.Windows.Forms.CheckState.Checked;
            QuickOrderPanelCheckBox.Location =
                new System.Drawing.Point(6, 108);
            QuickOrderPanelCheckBox.Name =
                "QuickOrderPanelCheckBox";
            QuickOrderPanelCheckBox.Size =
                new System.Drawing.Size(128, 21);
            QuickOrderPanelCheckBox.TabIndex = 94;
            QuickOrderPanelCheckBox.Text =
                "Quick Order Panel";
            QuickOrderPanelCheckBox.UseVisualStyleBackColor = true;
            QuickOrderPanelCheckBox.CheckedChanged += new System.EventHandler(QuickOrderPanelCheckBox_CheckedChanged);
            //
            // nQuickOrder
            //
            nQuickOrder.Controls.Add(rboMarket);
            nQuickOrder.Controls.Add(rboLimitOrder);
            nQuickOrder.Location =
                new System.Drawing.Point(341, 196);
            nQuickOrder.Name = "nQuickOrder";
            nQuickOrder.Size =
                new System.Drawing.Size(115, 64);
            nQuickOrder.TabIndex = 127;
            nQuickOrder.TabStop = false;
            nQuickOrder.Text = "Quick Order";
            //
            // rboMarket
            //
            rboMarket.AutoSize = true;
            rboMarket.Location =
                new System.Drawing.Point(6, 40);
            rboMarket.Name = "rboMarket";
            rboMarket.Size = new System.Drawing.Size(102, 21);
            rboMarket.TabIndex = 101;
            rboMarket.Text = "Market Order";
            rboMarket.UseVisualStyleBackColor = true;
            //
            // rboLimitOrder
            //
            rboLimitOrder.AutoSize = true;
            rboLimitOrder.Checked = true;
            rboLimitOrder.Location =
                new System.Drawing.Point(6, 16);
            rboLimitOrder.Name = "rboLimitOrder";
            rboLimitOrder.Size = new System.Drawing.Size(89, 21);
            rboLimitOrder.TabIndex = 100;
            rboLimitOrder.TabStop = true;
            rboLimitOrder.Text = "Limit Order";
            rboLimitOrder.UseVisualStyleBackColor = true;
            //
            // frmSettings
            //
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(879, 427);
            Controls.Add(btnApply);
            Controls.Add(btnCancel);
            Controls.Add(btnSave);
            Controls.Add(splitContainer1);
            Font = new System.Drawing.Font(
                "Open Sans",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            MaximizeBox = false;
            MaximumSize = new System.Drawing.Size(895, 465);
            MinimumSize = new System.Drawing.Size(895, 465);
            Name = "frmSettings";
            ShowInTaskbar = false;
            Sizable = false;
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "User Settings";
            Load += new System.EventHandler(frmSettings_Load);
            KeyDown += new System.Windows.Forms.KeyEventHandler(frmSettings_KeyDown);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainer1)).EndInit();
            splitContainer1.ResumeLayout(false);
            nSettingTabPages.ResumeLayout(false);
            GeneralTab.ResumeLayout(false);
            GeneralTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(snapQuoteSettingRTBL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(nRichTextLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ReconcilenRichTextBox)).EndInit();
            SoundAlertsTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(nGrouper3)).EndInit();
            nGrouper3.ResumeLayout(false);
            nGrouper3.PerformLayout();
            MarketWatchTab.ResumeLayout(false);
            MarketWatchTab.PerformLayout();
            nGroupBoxFont.ResumeLayout(false);
            nGroupBoxFont.PerformLayout();
            nGroupBoxMWnChartsCnfExit.ResumeLayout(false);
            nGroupBoxMWnChartsCnfExit.PerformLayout();
            nGroupBoxMWPriceColors.ResumeLayout(false);
            nGroupBoxMWPriceColors.PerformLayout();
            MarketIndicesTab.ResumeLayout(false);
            MarketIndicesTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(nRichTextLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(nRichTextLabel1)).EndInit();
            PiBridgeTab.ResumeLayout(false);
            PiBridgeTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(nRichTextLabel3)).EndInit();
            OrderSettingsTab.ResumeLayout(false);
            OrderSettingsTab.PerformLayout();
            nGroupBoxOrderWindowfocus.ResumeLayout(false);
            nGroupBoxOrderWindowfocus.PerformLayout();
            nGroupBoxSnapQuoteQty.ResumeLayout(false);
            nGroupBoxSnapQuoteQty.PerformLayout();
            nGroupBoxFnO.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(nRichTextLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(LblOrderQtymultiplierFnO)).EndInit();
            nGroupBoxCM.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(nRichTextLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(LblOrderQtymultiplierCM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(nRichTextLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(nRichTextLabel7)).EndInit();
            ChartSettingsTab.ResumeLayout(false);
            ChartSettingsTab.PerformLayout();
            nGroupBoxChartToolbar.ResumeLayout(false);
            nGroupBoxChartToolbar.PerformLayout();
            nGroupBoxThickness.ResumeLayout(false);
            nGroupBoxThickness.PerformLayout();
            nGroupBoxTemplate.ResumeLayout(false);
            nGroupBoxTemplate.PerformLayout();
            nGroupBoxStyles.ResumeLayout(false);
            nGroupBoxStyles.PerformLayout();
            nGroupBoxTools.ResumeLayout(false);
            nGroupBoxTools.PerformLayout();
            nGroupBoxColors.ResumeLayout(false);
            nGroupBoxColors.PerformLayout();
            nGroupBoxPivotPoints.ResumeLayout(false);
            nGroupBoxPivotPoints.PerformLayout();
            nQuickOrder.ResumeLayout(false);
            nQuickOrder.PerformLayout();
            ResumeLayout(false);
        }
    }
}
