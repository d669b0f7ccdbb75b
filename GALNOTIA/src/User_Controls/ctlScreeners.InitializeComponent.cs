/*
 * The screeners view's controls (filter combos and update time on top, the result grid, a refresh
 * timer) and LoadData, which shows a screener reply's rows: trading_symbol, exchange, token, ltp,
 * days_change, days_per_change, volume, turnover_value, prev_close.
 */
using System.Drawing;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using Newtonsoft.Json.Linq;

namespace GALNOTIA.User_Controls
{
    public partial class ctlScreeners
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            cboGainerLoser = new NComboBox { Size = new Size(190, 24), Location = new Point(4, 4), Name = "cboGainerLoser" };
            cboPredefinedIndex = new NComboBox { Size = new Size(160, 24), Location = new Point(200, 4), Name = "cboPredefinedIndex" };
            cboDays = new NComboBox { Size = new Size(90, 24), Location = new Point(366, 4), Name = "cboDays" };
            headerPanel = new NUIPanel { Dock = DockStyle.Top, Height = 32, Name = "headerPanel" };
            headerPanel.Controls.AddRange(new Control[] { cboGainerLoser, cboPredefinedIndex, cboDays });
            LblTimeUpdate = new NRichTextLabel { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, Visible = false, Name = "LblTimeUpdate" };
            footerPanel = new NUIPanel { Dock = DockStyle.Bottom, Height = 24, Name = "footerPanel" };
            footerPanel.Controls.Add(LblTimeUpdate);

            dgvSymbol = Column("dgvSymbol", "Symbol");
            dgvLTP = Column("dgvLTP", "LTP");
            dgvDaysChange = Column("dgvDaysChange", "Day's Change");
            dgvDaysPerChange = Column("dgvDaysPerChange", "Day's % Change");
            dgvVolume = Column("dgvVolume", "Volume");
            dgvTurnoverValue = Column("dgvTurnoverValue", "Turnover");
            dgvPrevClose = Column("dgvPrevClose", "Prev Close");
            dgvExchange = Column("dgvExchange", "Exchange");
            dgvToken = Column("dgvToken", "Token");
            dgvToken.Visible = false;
            ScreenersDataGridView = new NDataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                ReadOnly = true,
                MultiSelect = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                Name = "ScreenersDataGridView"
            };
            ScreenersDataGridView.Columns.AddRange(new DataGridViewColumn[] { dgvSymbol, dgvLTP, dgvDaysChange, dgvDaysPerChange, dgvVolume, dgvTurnoverValue, dgvPrevClose, dgvExchange, dgvToken });

            timer1 = new Timer(components) { Interval = 60000 };
            timer1.Tick += timer1_Tick;
            cboGainerLoser.SelectedIndexChanged += cboGainerLoser_SelectedIndexChanged;
            cboPredefinedIndex.SelectedIndexChanged += cboPredefinedIndex_SelectedIndexChanged;
            cboDays.SelectedIndexChanged += cboDays_SelectedIndexChanged;
            cboGainerLoser.AfterDrop += cboGainerLoser_AfterDrop;
            cboPredefinedIndex.AfterDrop += cboPredefinedIndex_AfterDrop;
            cboDays.AfterDrop += cboDays_AfterDrop;
            cboGainerLoser.CloseDrop += cboGainerLoser_CloseDrop;
            cboPredefinedIndex.CloseDrop += cboPredefinedIndex_CloseDrop;
            cboDays.CloseDrop += cboDays_CloseDrop;

            Controls.Add(ScreenersDataGridView);
            Controls.Add(footerPanel);
            Controls.Add(headerPanel);
            Name = "ctlScreeners";
            Size = new Size(700, 400);
        }

        private static DataGridViewTextBoxColumn Column(string name, string header)
        {
            return new DataGridViewTextBoxColumn { Name = name, HeaderText = header };
        }

        private void LoadData(JToken rows, string days)
        {
            string period = cboDays.Visible ? days + " Days" : "Day's";
            dgvDaysChange.HeaderText = period + " Change";
            dgvDaysPerChange.HeaderText = period + " % Change";
            ScreenersDataGridView.Rows.Clear();
            foreach (JToken row in rows)
                ScreenersDataGridView.Rows.Add((string)row["trading_symbol"], (string)row["ltp"], (string)row["days_change"] ?? "0",
                    (string)row["days_per_change"] ?? "0", (string)row["volume"] ?? "0", (string)row["turnover_value"] ?? "0",
                    (string)row["prev_close"], (string)row["exchange"], (string)row["token"]);
        }
    }
}
