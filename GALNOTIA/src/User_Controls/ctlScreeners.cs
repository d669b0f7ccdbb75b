/*
 * Shows a stock screener panel whose three combo boxes choose a screener category, an index and,
 * for two categories only, a day count. The choices are filled from dictionaries built in the
 * constructor. Each category label maps to a ScreenersDataStructure that pairs an API name with a
 * response name, while index and day labels map to short string values. One shared instance is
 * created lazily through GetInstance. Any selection change refreshes through ListUpdate followed
 * by FetchScreeners.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using Message = System.Windows.Forms.Message;

namespace GALNOTIA.User_Controls
{
    public partial class ctlScreeners : UserControl
    {
        /// <summary>
        /// Shared instance returned by GetInstance; it stays set for the life of the process once
        /// created.
        /// </summary>
        private static ctlScreeners _instance;
        private readonly ctlData _ctlData;
        private frmMain _main;
        private IContainer components;
        private NUIPanel headerPanel;
        private NComboBox cboGainerLoser;
        private NComboBox cboPredefinedIndex;
        private NComboBox cboDays;
        private System.Windows.Forms.Timer timer1;
        private NUIPanel footerPanel;
        public NDataGridView ScreenersDataGridView;
        private DataGridViewTextBoxColumn dgvSymbol;
        private DataGridViewTextBoxColumn dgvLTP;
        private DataGridViewTextBoxColumn dgvDaysChange;
        private DataGridViewTextBoxColumn dgvDaysPerChange;
        private DataGridViewTextBoxColumn dgvVolume;
        private DataGridViewTextBoxColumn dgvTurnoverValue;
        private DataGridViewTextBoxColumn dgvPrevClose;
        private DataGridViewTextBoxColumn dgvExchange;
        private DataGridViewTextBoxColumn dgvToken;
        private NRichTextLabel LblTimeUpdate;

        public static ctlScreeners GetInstance(frmMain main, ctlData ctlData)
        {
            // Only the first call constructs the control. The frmMain and ctlData from that call
            // are kept, and arguments passed on later calls are ignored.
            return _instance ?? (_instance = new ctlScreeners(main, ctlData));
        }
        /// <summary>
        /// Keys are the exact labels shown in cboGainerLoser, so the selected item text can be used
        /// to look up its ScreenersDataStructure.
        /// </summary>
        public Dictionary<string, ScreenersDataStructure> GainerLoser = new Dictionary<string, ScreenersDataStructure>();
        public Dictionary<string, string> PredefinedIndex = new Dictionary<string, string>();
        public Dictionary<string, string> NoOfDays = new Dictionary<string, string>();
        private List<GALNOTIA.DataFeed.Screeners> OldScreenerList = new List<GALNOTIA.DataFeed.Screeners>();       
        private List<GALNOTIA.DataFeed.Screeners> NewScreenersList = new List<GALNOTIA.DataFeed.Screeners>();
        public ctlScreeners(frmMain main, ctlData ctlData)
        {
            _main = main;
            _ctlData = ctlData;
            InitializeComponent();            
            // This must run before the three loops below, because they copy the dictionary keys
            // into the combo boxes. Dictionary.Add throws on a duplicate key, so each label must
            // be unique.
            PopulateDictionary();
            foreach (string key in GainerLoser.Keys)
            {
                cboGainerLoser.Items.Add(key.ToString());
            }
            // Index 0 is the first item added, so the default selection is whichever category was
            // added first.
            cboGainerLoser.SelectedIndex = 0;
            foreach (string key in PredefinedIndex.Keys)
            {
                cboPredefinedIndex.Items.Add(key.ToString());
            }
            cboPredefinedIndex.SelectedIndex = 0;
            foreach (string key in NoOfDays.Keys)
            {
                cboDays.Items.Add(key.ToString());
            }
            // The day count starts hidden because the default category is not one of the two
            // categories that use it.
            cboDays.Visible = false;
            cboDays.SelectedIndex = 0;
        }

        private void PopulateDictionary()
        {
            GainerLoser.Add("Day's Gainers", PopulateScreeners("gainerslosers", "gainers"));
            GainerLoser.Add("Day's Losers", PopulateScreeners("gainerslosers", "losers"));
            GainerLoser.Add("Most Active Volume", PopulateScreeners("mostactivestocks", "most_active_volume"));
            GainerLoser.Add("Volume Shockers", PopulateScreeners("volume_shockers", "volume_shockers"));
            // The circuit-breaker and near-high/low categories carry an empty response name,
            // unlike the others, which repeat or refine the API name.
            GainerLoser.Add("Upp. Circuit Lmt Brakers", PopulateScreeners("upper_circuit_breakers", ""));
            GainerLoser.Add("Low. Circuit Lmt Brakers", PopulateScreeners("lower_circuit_breakers", ""));
            GainerLoser.Add("Return on Investment", PopulateScreeners("roi", "roi"));
            GainerLoser.Add("Near 52W High", PopulateScreeners("near_yearly_high", ""));
            GainerLoser.Add("Near 52W Low", PopulateScreeners("near_yearly_low", ""));
            GainerLoser.Add("Near Upp. Circuit Lmt", PopulateScreeners("near_upper_circuit_breakers", ""));
            GainerLoser.Add("Near Low. Circuit Lmt", PopulateScreeners("near_lower_circuit_breakers", ""));

            // The "NSE" entry maps to an empty string, unlike every index entry after it.
            PredefinedIndex.Add("NSE", "");
            PredefinedIndex.Add("NIFTY_50", "nifty_50");
            PredefinedIndex.Add("NIFTY_100", "nifty_100");
            PredefinedIndex.Add("NIFTY_200", "nifty_200");
            PredefinedIndex.Add("NIFTY_500", "nifty_500");
            PredefinedIndex.Add("NIFTY_MIDCAP_150", "nifty_midcap_150");
            PredefinedIndex.Add("NIFTY_SMALLCAP_250", "nifty_smallcap_250");
            PredefinedIndex.Add("NIFTY_AUTO", "nifty_auto");
            PredefinedIndex.Add("NIFTY_BANK", "nifty_bank");
            PredefinedIndex.Add("NIFTY_ENERGY", "nifty_energy");
            PredefinedIndex.Add("NIFTY_FINANCE", "nifty_finance");
            PredefinedIndex.Add("NIFTY_FMCG", "nifty_fmcg");
            PredefinedIndex.Add("NIFTY_IT", "nifty_it");
            PredefinedIndex.Add("NIFTY_METAL", "nifty_metal");
            PredefinedIndex.Add("NIFTY_PHARMA", "nifty_pharma");
            PredefinedIndex.Add("NIFTY_REALTY", "nifty_realty");
            PredefinedIndex.Add("NIFTY_INFRA", "nifty_infra");

            NoOfDays.Add("3 Days", "3");
            NoOfDays.Add("7 Days", "7");
            NoOfDays.Add("15 Days", "15");
            NoOfDays.Add("30 Days", "30");
        }
        /// <summary>
        /// Pure factory with no side effects; the parameter names match the property names they
        /// fill.
        /// </summary>
        private ScreenersDataStructure PopulateScreeners(string ApiName, string ResponseName)
        {
            return new ScreenersDataStructure
            {
                ApiName = ApiName,
                ResponseName = ResponseName
            };
        }
        private void cboPredefinedIndex_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListUpdate();
            FetchScreeners();
        }

        private void cboGainerLoser_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Compares against literal labels that must match the keys added in PopulateDictionary
            // exactly. If one of those keys is renamed, the days box stays hidden for that
            // category.
            if (cboGainerLoser.SelectedItem.ToString() == "Volume Shockers" || cboGainerLoser.SelectedItem.ToString() == "Return on Investment")
            {
                cboDays.Visible = true;
            }
            else
            {
                cboDays.Visible = false;
            }
            // Visibility is settled before the refresh so the days box state matches the new
            // category when data is fetched.
            ListUpdate();
            FetchScreeners();
        }

        private void cboDays_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListUpdate();
            FetchScreeners();
        }

        /// <summary>
        /// Win32 PeekMessage reads a message in the msgMin..msgMax range from the calling thread's
        /// queue for hwnd, and a nonzero remove flag takes it off the queue.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern bool PeekMessage(ref MSG msg, HandleRef hwnd, int msgMin, int msgMax, int remove);
    }
}
