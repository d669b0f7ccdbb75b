/*
 * The order window's controls, stacked top to bottom: the order-type choice, the regular order
 * (side, contract cascade, product, type, quantity, prices, validity, client, charges, submit or
 * modify), then the panels shown for cover, bracket, 2-leg and 3-leg orders.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GALNOTIA.Forms
{
    public partial class frmOrder
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            timer1 = new Timer(components) { Interval = 1000 };

            rboNormalOrder = Radio("Regular", 3, 3, true);
            rboAfterMarketOrder = Radio("AMO", 88, 3);
            rboCoverOrder = Radio("Cover", 142, 3);
            rboBracketOrder = Radio("Bracket", 212, 3);
            rbo2lOrder = Radio("2 Leg", 298, 3);
            rbo3lOrder = Radio("3 Leg", 368, 3);
            pnlOrderType = Box(26, rboNormalOrder, rboAfterMarketOrder, rboCoverOrder, rboBracketOrder, rbo2lOrder, rbo3lOrder);

            rboBuy = Radio("Buy", 8, 18, true);
            rboSell = Radio("Sell", 62, 18);
            buysellGrpBox = new GroupBox { Text = "CASH", Dock = DockStyle.Fill, ForeColor = Color.White };
            buysellGrpBox.Controls.AddRange(new Control[] { rboBuy, rboSell });
            buysellPanel = At(new Panel(), 4, 4, 120, 48);
            buysellPanel.Controls.Add(buysellGrpBox);
            label10 = Caption("Exchange", 0, 0); cboExng = Combo(0, 16, 64);
            label1 = Caption("Instrument", 68, 0); cboInstName = Combo(68, 16, 80);
            label14 = Caption("Symbol", 152, 0); cboSymbol = Combo(152, 16, 120);
            label11 = Caption("Expiry", 276, 0); cboExpiry = Combo(276, 16, 90);
            label13 = Caption("Type", 370, 0); cboType = Combo(370, 16, 50, "CE", "PE");
            label12 = Caption("Strike", 424, 0); cboStrike = Combo(424, 16, 80);
            lbExchange = Caption("", 510, 19);
            symPanel = At(new Panel(), 130, 4, 580, 44);
            symPanel.Controls.AddRange(new Control[] { label10, cboExng, label1, cboInstName, label14, cboSymbol, label11, cboExpiry, label13, cboType, label12, cboStrike, lbExchange });

            label2 = Caption("Product", 4, 56); cboProduct = Combo(4, 72, 70, "CNC", "MIS", "NRML");
            label3 = Caption("Order Type", 80, 56); cboOrderType = Combo(80, 72, 80);
            label5 = Caption("Quantity", 166, 56); txtQty = Entry(166, 72, 64, "1");
            label6 = Caption("Price", 236, 56); txtPrice = Entry(236, 72, 72, "0");
            label9 = Caption("Trigger Price", 314, 56); txtTriggerPrice = Entry(314, 72, 72, "0");
            label8 = Caption("Disc. Qty", 392, 56); txtDiscQty = Entry(392, 72, 60, "0");
            label16 = Caption("Validity", 458, 56); cboValidity = Combo(458, 72, 60, "DAY", "IOC");
            label7 = Caption("Client", 524, 56); cboClientCode = Combo(524, 72, 110);
            Charges_link = At(new LinkLabel { Text = "Charges ", AutoSize = true, LinkColor = Color.White }, 4, 110);
            label15 = Caption("", 120, 110);
            label4 = Caption("", 240, 110);
            btnSubmit = At(new Button { Text = "Submit", BackColor = SystemColors.Control, ForeColor = Color.Black }, 540, 104, 80, 26);
            btnModify = At(new Button { Text = "Modify", BackColor = SystemColors.Control, ForeColor = Color.Black, Visible = false }, 540, 104, 80, 26);
            pnlNormalOrder = Box(140, buysellPanel, symPanel, label2, cboProduct, label3, cboOrderType, label5, txtQty, label6, txtPrice, label9, txtTriggerPrice,
                label8, txtDiscQty, label16, cboValidity, label7, cboClientCode, Charges_link, label15, label4, btnSubmit, btnModify);

            lbTriggerPrice = Caption("Stop Loss Trigger", 8, 20); txtCoTriggerPrice = Entry(130, 17, 80, "");
            lbTriggerPriceRange = Caption("Trigger Range", 230, 20); txtTriggerPriceRange = Caption("", 330, 20);
            lbPercMax = Caption("Max %", 460, 20); txtPercMax = Caption("", 510, 20);
            brpBoxStopLoss = new GroupBox { Text = "Stop Loss", Dock = DockStyle.Fill, BackColor = Color.DarkRed, ForeColor = Color.White };
            brpBoxStopLoss.Controls.AddRange(new Control[] { lbTriggerPrice, txtCoTriggerPrice, lbTriggerPriceRange, txtTriggerPriceRange, lbPercMax, txtPercMax });
            pnlCoverOrder = Box(52, brpBoxStopLoss);

            SquareOffLabel = Caption("SqrOff Sell", 8, 22); SquareOffTextBox = Entry(90, 19, 70, "");
            LTPSqOffRadioBtn = Radio("LTP", 4, 14, true); ATPSqOffRadioBtn = Radio("ATP", 56, 14);
            AtpLtpGrpBox = At(new GroupBox { Text = "Base" }, 170, 8, 110, 40);
            AtpLtpGrpBox.Controls.AddRange(new Control[] { LTPSqOffRadioBtn, ATPSqOffRadioBtn });
            AbsoluteSqOffRadioBtn = Radio("Absolute", 4, 14, true); TicksSqOffRadioBtn = Radio("Ticks", 96, 14);
            AbsTicksGrpBox = At(new GroupBox { Text = "Value" }, 290, 8, 170, 40);
            AbsTicksGrpBox.Controls.AddRange(new Control[] { AbsoluteSqOffRadioBtn, TicksSqOffRadioBtn });
            BracketOrderGrpBox = At(new GroupBox { Text = "Square Off", BackColor = Color.DarkRed, ForeColor = Color.White }, 4, 2, 706, 54);
            BracketOrderGrpBox.Controls.AddRange(new Control[] { SquareOffLabel, SquareOffTextBox, AtpLtpGrpBox, AbsTicksGrpBox });
            StopLossLabel = Caption("StopLoss Sell", 8, 22); StopLossTextBox = Entry(90, 19, 70, "");
            LTPSLRadioBtn = Radio("LTP", 4, 14, true); ATPSLRadioBtn = Radio("ATP", 56, 14);
            stopLossLtpOrAtpGrpBox = At(new GroupBox { Text = "Base" }, 170, 8, 110, 40);
            stopLossLtpOrAtpGrpBox.Controls.AddRange(new Control[] { LTPSLRadioBtn, ATPSLRadioBtn });
            AbsoluteSLRadioBtn = Radio("Absolute", 294, 22, true); TicksSLRadioBtn = Radio("Ticks", 388, 22);
            TrailingStopLossChkBox = At(new CheckBox { Text = "Trailing SL" }, 460, 20, 96, 22);
            TrailingTicksLabel = Caption("Ticks", 560, 22); trailingTicksTextBox = Entry(600, 19, 60, "");
            trailingTicksTextBox.Enabled = false;
            stopLossGrpBox = At(new GroupBox { Text = "Stop Loss", ForeColor = Color.White }, 4, 58, 706, 54);
            stopLossGrpBox.Controls.AddRange(new Control[] { StopLossLabel, StopLossTextBox, stopLossLtpOrAtpGrpBox, AbsoluteSLRadioBtn, TicksSLRadioBtn,
                TrailingStopLossChkBox, TrailingTicksLabel, trailingTicksTextBox });
            pnlBracket = Box(116, BracketOrderGrpBox, stopLossGrpBox);

            cbo2lOrder = Combo(4, 20, 90, "Spread");
            label17 = Caption("Strategy", 4, 4); label18 = Caption("Leg 2", 100, 4);
            rboBuy2lOrder = Radio("Buy", 2, 2, true); rboSell2lOrder = Radio("Sell", 52, 2);
            panel1 = At(new Panel(), 100, 18, 100, 24);
            panel1.Controls.AddRange(new Control[] { rboBuy2lOrder, rboSell2lOrder });
            ctlContract2Leg = At(new User_Controls.ctlContract(), 206, 2, 330, 44);
            label33 = Caption("Qty", 540, 4); txtQty2Leg = Entry(540, 20, 50, "1");
            label34 = Caption("Price", 596, 4); txtPrice2Leg = Entry(596, 20, 56, "0");
            label37 = Caption("Disc", 658, 4); txtDiscQty2lOrder = Entry(658, 20, 50, "0");
            label19 = Caption("", 0, 0); label20 = Caption("", 0, 0); label21 = Caption("", 0, 0); label22 = Caption("", 0, 0); label23 = Caption("", 0, 0); label24 = Caption("", 0, 0);
            pnl2lOrder = Box(50, cbo2lOrder, label17, label18, panel1, ctlContract2Leg, label33, txtQty2Leg, label34, txtPrice2Leg, label37, txtDiscQty2lOrder);

            cbo3lOrder = Combo(4, 20, 90, "Butterfly", "Conrev");
            label25 = Caption("Strategy", 4, 4); label26 = Caption("Leg 3", 100, 4);
            rboBuy3lOrder = Radio("Buy", 2, 2, true); rboSell3lOrder = Radio("Sell", 52, 2);
            panel4 = At(new Panel(), 100, 18, 100, 24);
            panel4.Controls.AddRange(new Control[] { rboBuy3lOrder, rboSell3lOrder });
            ctlContract3Leg = At(new User_Controls.ctlContract(), 206, 2, 330, 44);
            label35 = Caption("Qty", 540, 4); txtQty3Leg = Entry(540, 20, 50, "1");
            label36 = Caption("Price", 596, 4); txtPrice3Leg = Entry(596, 20, 56, "0");
            label38 = Caption("Disc", 658, 4); txtDiscQty3lOrder = Entry(658, 20, 50, "0");
            label27 = Caption("", 0, 0); label28 = Caption("", 0, 0); label29 = Caption("", 0, 0); label30 = Caption("", 0, 0); label31 = Caption("", 0, 0); label32 = Caption("", 0, 0);
            pnl3lOrder = Box(50, cbo3lOrder, label25, label26, panel4, ctlContract3Leg, label35, txtQty3Leg, label36, txtPrice3Leg, label38, txtDiscQty3lOrder);

            foreach (var panel in new[] { pnlCoverOrder, pnlBracket, pnl2lOrder, pnl3lOrder })
                panel.Visible = false;
            cboProduct.SelectedIndex = 0;

            rboNormalOrder.CheckedChanged += rboNormalOrder_CheckedChanged;
            rboAfterMarketOrder.CheckedChanged += rboAfterMarketOrder_CheckedChanged;
            rboCoverOrder.CheckedChanged += rboCoverOrder_CheckedChanged;
            rboBracketOrder.CheckedChanged += rboBracketOrder_CheckedChanged;
            rbo2lOrder.CheckedChanged += rbo2lOrder_CheckedChanged;
            rbo3lOrder.CheckedChanged += rbo3lOrder_CheckedChanged;
            rboBuy.CheckedChanged += rboBuy_CheckedChanged;
            rboSell.CheckedChanged += rboSell_CheckedChanged;
            rboBuy2lOrder.CheckedChanged += rboBuy2lOrder_CheckedChanged;
            rboSell2lOrder.CheckedChanged += rboSell2lOrder_CheckedChanged;
            rboBuy3lOrder.CheckedChanged += rboBuy3lOrder_CheckedChanged;
            rboSell3lOrder.CheckedChanged += rboSell3lOrder_CheckedChanged;
            cboExng.SelectedIndexChanged += cboExng_SelectedIndexChanged;
            cboInstName.SelectedIndexChanged += cboInstName_SelectedIndexChanged;
            cboSymbol.SelectedIndexChanged += cboSymbol_SelectedIndexChanged;
            cboExpiry.SelectedIndexChanged += cboExpiry_SelectedIndexChanged;
            cboStrike.SelectedIndexChanged += cboStrike_SelectedIndexChanged;
            cboType.SelectedIndexChanged += cboType_SelectedIndexChanged;
            cboProduct.SelectedIndexChanged += cboProduct_SelectedIndexChanged;
            cboOrderType.SelectedIndexChanged += cboOrderType_SelectedIndexChanged;
            cboValidity.SelectedIndexChanged += cboValidity_SelectedIndexChanged;
            cbo2lOrder.SelectedIndexChanged += cbo2lOrder_SelectedIndexChanged;
            cbo3lOrder.SelectedIndexChanged += cbo3lOrder_SelectedIndexChanged;
            foreach (var combo in new[] { cboExng, cboInstName, cboSymbol, cboExpiry, cboType, cboStrike })
                combo.KeyPress += comboBox_KeyPress;
            foreach (var box in new[] { txtQty, txtPrice, txtTriggerPrice, txtDiscQty, txtCoTriggerPrice, SquareOffTextBox, StopLossTextBox, trailingTicksTextBox })
                box.KeyPress += txtBox_KeyPress;
            txtQty.KeyDown += txtQty_KeyDown;
            txtPrice.KeyDown += txtPrice_KeyDown;
            txtTriggerPrice.KeyDown += txtTriggerPrice_KeyDown;
            txtPrice.Leave += txtPrice_Leave;
            txtDiscQty.Leave += txtDiscQty_Leave;
            txtCoTriggerPrice.Leave += txtCoTriggerPrice_Leave;
            cboOrderType.Leave += cboOrderType_Leave;
            cboValidity.Leave += cboValidity_Leave;
            SquareOffTextBox.Leave += generic_leave;
            StopLossTextBox.Leave += StopLossTextBox_Leave;
            trailingTicksTextBox.Leave += trailingTicksTextBox_Leave;
            TrailingStopLossChkBox.CheckedChanged += TrailingStopLossChkBox_CheckedChanged;
            AbsoluteSqOffRadioBtn.CheckedChanged += AbsoluteRadioBtn_CheckedChanged;
            AbsoluteSLRadioBtn.CheckedChanged += AbsoluteSLRadioBtn_CheckedChanged;
            LTPSqOffRadioBtn.CheckedChanged += LTPSqOffRadioBtn_CheckedChanged;
            LTPSLRadioBtn.CheckedChanged += LTPSLRadioBtn_CheckedChanged;
            Charges_link.LinkClicked += Charges_link_LinkClicked;
            btnSubmit.Click += btnSubmit_Click;
            btnModify.Click += btnModify_Click;
            timer1.Tick += timer1_Tick;

            Controls.AddRange(new Control[] { pnl3lOrder, pnl2lOrder, pnlBracket, pnlCoverOrder, pnlNormalOrder, pnlOrderType });
            BackColor = Color.DarkBlue;
            ForeColor = Color.White;
            ClientSize = new Size(716, pnlOrderType.Height + pnlNormalOrder.Height);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmOrder";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Order Window";
        }

        private static T At<T>(T control, int x, int y, int width = 0, int height = 0) where T : Control
        {
            control.Location = new Point(x, y);
            if (width > 0)
                control.Width = width;
            if (height > 0)
                control.Height = height;
            return control;
        }

        private static Label Caption(string text, int x, int y)
        {
            return At(new Label { Text = text, AutoSize = true }, x, y);
        }

        private static TextBox Entry(int x, int y, int width, string text)
        {
            return At(new TextBox { Text = text, ForeColor = Color.Black }, x, y, width);
        }

        private static ComboBox Combo(int x, int y, int width, params object[] items)
        {
            var combo = At(new ComboBox { DropDownWidth = width, ForeColor = Color.Black }, x, y, width);
            combo.Items.AddRange(items);
            return combo;
        }

        private static RadioButton Radio(string text, int x, int y, bool check = false)
        {
            return At(new RadioButton { Text = text, Checked = check }, x, y, text.Length * 8 + 26, 22);
        }

        private static Panel Box(int height, params Control[] controls)
        {
            var panel = new Panel { Dock = DockStyle.Top, Height = height };
            panel.Controls.AddRange(controls);
            return panel;
        }
    }
}
