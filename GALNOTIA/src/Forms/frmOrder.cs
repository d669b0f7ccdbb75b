/*
 * An order-entry window that exists at most once per process: callers reach it through
 * GetInstance, which records the main form and builds the window only on the first call.
 * Construction reads the contract dictionary and order settings from that main form, so the main
 * form must be set before the private constructor runs. The constructor then wires keyboard and
 * focus handlers, fills the client and exchange lists from the logged-in user's profile, sets
 * default selections, and subscribes to the shared API's brokerage replies. Static properties such
 * as Exchange, ContractObj, PriceObj and TransType hold order details at class level rather than
 * per window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GALNOTIA.DataFeed;
using PriceUpdate = GALNOTIA.ctlData.PriceUpdate;
using System.Threading;
using System.Collections.Generic;
using Nevron.UI.WinForm.Controls;
using Newtonsoft.Json.Linq;
using System.IO;
using System.Linq;
using System.ServiceModel.Channels;
using System.Web.UI.WebControls.WebParts;
using Ray;

namespace GALNOTIA.Forms
{
    public partial class frmOrder : NForm
    {
        /// <summary>
        /// The single window returned by GetInstance; it is null until the first call and is reused
        /// afterwards.
        /// </summary>
        private static frmOrder _instance;

        /// <summary>
        /// Static reference to the main form, replaced on every GetInstance call; the constructor
        /// reads it for the contract dictionary, the order settings and the window owner.
        /// </summary>
        private static frmMain main;

        /// <summary>
        /// Assigns main before constructing because the constructor dereferences it, so a null main
        /// form on the first call throws inside the constructor. Later calls ignore ctlData and
        /// return the existing window, but they still replace main, while that window's Owner and
        /// captured contract dictionary stay as they were.
        /// </summary>
        public static frmOrder GetInstance(ctlData ctlData, frmMain m_frmMain)
        {
            main = m_frmMain;
            if (_instance == null)
            {
                _instance = new frmOrder(ctlData);
                return _instance;
            }
            return _instance;
        }

        private ctlData m_ctlData;

        private List<string> _tradingSymbolList;
        private readonly Dictionary<string, bool> _enabled = new Dictionary<string, bool>();

        private string _strategyname;
        private bool openorderwindow = false;
        private string ModifyTriggerPrice;

        /// <summary>
        /// Static, so it is shared by every use of the class rather than tied to one window.
        /// </summary>
        private static Order OrderObjModifyOnly { get; set; }
        /// <summary>
        /// These static properties carry order details at class level; TransType is reset to "BUY"
        /// only when the single window is constructed.
        /// </summary>
        public static string Exchange { get; set; }
        public static Contract ContractObj { get; set; }
        public static PriceUpdate PriceObj { get; set; }
        public static String TransType { get; set; }
        private BrodOrderType _brodOrderType;
        /// <summary>
        /// Holds the same dictionary object as main.ContractDictionary, captured once at
        /// construction; a later change of main does not update it.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, Contract>> _contractDictionary;
        private readonly string _accounts;

        /// <summary>
        /// This field initializer runs before the constructor body, so the shared API object exists
        /// before the BrokerageReply subscription at the end of the constructor.
        /// </summary>
        private Ray.RayApi api = Ray.RayApi.Instance(Global.data_server, Global.feed_server);
        private frmOrder(ctlData ctlData)
        {
            TransType = "BUY";
            m_ctlData = ctlData;
            // Depends on GetInstance having set main; a null main throws here, before any control
            // is created.
            _contractDictionary = main.ContractDictionary;
            _accounts = UserProfile.LoginId;
            this.Owner = main;
            // Must run before any control is touched; every control reference below is null until
            // it has run.
            InitializeComponent();
            // The icon is loaded only when the file at Global.IconPath exists, so a missing file
            // leaves the default form icon.
            if (new System.IO.FileInfo(Global.IconPath).Exists)
            {
                this.Icon = Icon.ExtractAssociatedIcon(Global.IconPath);
            }

            if (frmMain.NevronPalette != null)
            {
                this.ApplyPalette(frmMain.NevronPalette);
            }

            // With KeyPreview on, frmOrder_KeyDown receives key presses before the focused child
            // control does, whichever field has focus.
            this.KeyPreview = true;
            this.KeyDown += new KeyEventHandler(frmOrder_KeyDown);
            this.cboClientCode.SelectedIndexChanged += new System.EventHandler(this.cboClientCode_SelectedIndexChanged);
            // All five quantity and price boxes share one focus handler, so any focus behaviour in
            // it applies to each of them alike.
            this.txtQty.GotFocus += new System.EventHandler(this.textBox_GotFocus);
            this.txtDiscQty.GotFocus += new System.EventHandler(this.textBox_GotFocus);
            this.txtPrice.GotFocus += new System.EventHandler(this.textBox_GotFocus);
            this.txtTriggerPrice.GotFocus += new System.EventHandler(this.textBox_GotFocus);
            this.txtCoTriggerPrice.GotFocus += new System.EventHandler(this.textBox_GotFocus);

            // Builds an array with one slot per added entry: after the login id is stored, nearby
            // is 1, so Array.Resize trims the array to length 1 before it is handed to AddRange.
            var nearby = 0;
            var listObj = new object[1000000];
            listObj[nearby++] = UserProfile.LoginId;
            Array.Resize(ref listObj, nearby);

            cboClientCode.Items.AddRange(listObj);
            // Selecting index 0 is guarded because an empty list would make that assignment throw.
            if (cboClientCode.Items.Count > 0)
            {
                cboClientCode.SelectedIndex = 0;
            }

            // With only the login id added, Count is 1, so the client box is locked to that single
            // entry.
            if (cboClientCode.Items.Count < 2)
            {
                cboClientCode.Enabled = false;
            }

            // Assumes both combos already hold items; setting SelectedIndex to 0 on an empty
            // ComboBox throws ArgumentOutOfRangeException.
            cboProduct.SelectedIndex = 0;
            cboValidity.SelectedIndex = 0;
            cboInstName.Enabled = false;
            // The "N1" format uses the current culture, so the label shows "1.5" in some locales
            // and "1,5" in others.
            txtPercMax.Text = 1.5.ToString("N1");
            // The OrderQty setting chooses where focus starts: true puts the cursor in quantity,
            // false puts it in price.
            if (main.AppSettings.OrderSettings.OrderQty)
                txtQty.Select();
            else
                txtPrice.Select();

            _tradingSymbolList = new List<string>();
            cboExng.Items.Clear();

            // Each exchange code in the user's profile is translated through Global.ExchangeMap,
            // and the combo keeps the profile's order.
            cboExng.Items.AddRange(UserProfile.Exchanges.Select(exchange => Global.ExchangeMap[exchange]).ToArray());

            // Because only one window is ever built, this handler is attached to the shared API
            // instance once.
            api.BrokerageReply += Api_BrokerageReply;

        }

        #region Name Initialization

        /// <summary>
        /// Hand-declared control fields; the public ones, such as the order-type radio buttons and
        /// the quantity and price boxes, can be set by other forms holding this window.
        /// </summary>
        private System.Windows.Forms.RadioButton rboBuy;
        private System.Windows.Forms.RadioButton rboSell;
        private System.Windows.Forms.GroupBox buysellGrpBox;
        private System.Windows.Forms.Label lbExchange;
      
        private System.Windows.Forms.ComboBox cboValidity;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.Panel pnlNormalOrder;
        private System.Windows.Forms.Panel pnlOrderType;
        public System.Windows.Forms.RadioButton rboBracketOrder;
        public System.Windows.Forms.RadioButton rboCoverOrder;
        public System.Windows.Forms.RadioButton rboNormalOrder;
        private System.Windows.Forms.Panel pnlCoverOrder;
        private System.Windows.Forms.Panel pnlBracket;
        private System.Windows.Forms.GroupBox brpBoxStopLoss;
        private System.Windows.Forms.Label lbTriggerPriceRange;
        private System.Windows.Forms.Label txtTriggerPriceRange;
        private System.Windows.Forms.Label txtPercMax;
        private System.Windows.Forms.Label lbPercMax;
        private System.Windows.Forms.Label lbTriggerPrice;
        public System.Windows.Forms.TextBox txtCoTriggerPrice;
        private System.Windows.Forms.Button btnModify;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel buysellPanel;
        private System.Windows.Forms.RadioButton rbo3lOrder;
        private System.Windows.Forms.RadioButton rbo2lOrder;
        private System.Windows.Forms.ComboBox cbo3lOrder;
        private System.Windows.Forms.ComboBox cbo2lOrder;
        private System.Windows.Forms.Panel pnl2lOrder;
        private System.Windows.Forms.Panel pnl3lOrder;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rboSell2lOrder;
        private System.Windows.Forms.RadioButton rboBuy2lOrder;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.RadioButton rboSell3lOrder;
        private System.Windows.Forms.RadioButton rboBuy3lOrder;
        private User_Controls.ctlContract ctlContract2Leg;
        private User_Controls.ctlContract ctlContract3Leg;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox txtQty2Leg;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox txtPrice2Leg;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TextBox txtQty3Leg;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox txtPrice3Leg;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox txtDiscQty2lOrder;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox txtDiscQty3lOrder;
        /// <summary>
        /// The timer is created with the components container that Windows Forms uses to dispose
        /// owned components along with the form.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton rboAfterMarketOrder;
        private System.Windows.Forms.GroupBox BracketOrderGrpBox;
        private System.Windows.Forms.Label SquareOffLabel;
        private System.Windows.Forms.GroupBox AtpLtpGrpBox;
        private System.Windows.Forms.GroupBox AbsTicksGrpBox;
        private System.Windows.Forms.TextBox SquareOffTextBox;
        private System.Windows.Forms.RadioButton TicksSqOffRadioBtn;
        private System.Windows.Forms.RadioButton AbsoluteSqOffRadioBtn;
        private System.Windows.Forms.RadioButton ATPSqOffRadioBtn;
        private System.Windows.Forms.RadioButton LTPSqOffRadioBtn;
        private System.Windows.Forms.GroupBox stopLossGrpBox;
        private System.Windows.Forms.TextBox trailingTicksTextBox;
        private System.Windows.Forms.Label TrailingTicksLabel;
        private System.Windows.Forms.TextBox StopLossTextBox;
        private System.Windows.Forms.RadioButton TicksSLRadioBtn;
        private System.Windows.Forms.Label StopLossLabel;
        private System.Windows.Forms.GroupBox stopLossLtpOrAtpGrpBox;
        private System.Windows.Forms.RadioButton ATPSLRadioBtn;
        private System.Windows.Forms.RadioButton LTPSLRadioBtn;
        private System.Windows.Forms.CheckBox TrailingStopLossChkBox;
        private System.Windows.Forms.RadioButton AbsoluteSLRadioBtn;
        private System.Windows.Forms.Panel symPanel;
        private System.Windows.Forms.ComboBox cboExng;
        private System.Windows.Forms.ComboBox cboInstName;
        private System.Windows.Forms.ComboBox cboSymbol;
        private System.Windows.Forms.ComboBox cboType;
        private System.Windows.Forms.ComboBox cboStrike;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.ComboBox cboProduct;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.ComboBox cboOrderType;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.TextBox txtQty;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.TextBox txtPrice;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cboClientCode;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtTriggerPrice;
        private System.Windows.Forms.TextBox txtDiscQty;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cboExpiry;
        private System.Windows.Forms.LinkLabel Charges_link;

        #endregion


    }
}
