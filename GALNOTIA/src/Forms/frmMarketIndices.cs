/*
 * Shows a small always-on-top window of market index quotes that the user can drag, one grid row
 * per index symbol. SubscribeIndex attaches the feed handler and subscribes each contract listed
 * in MIndex, and UnsubscribeIndex undoes both. Each price update is moved onto the UI thread, then
 * it either refreshes that symbol's row or, on the first quote, creates the row and records the
 * previous close. Values arrive scaled by 100 and are divided by 100 for display. Closing by the
 * user only hides the form; Dispose saves its location and size to settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GALNOTIA.DataFeed;
using M4.Properties;

namespace GALNOTIA.Forms
{
    public class frmMarketIndices : Form
    {
        #region Global Declarations

        /// <summary>
        /// Maps each index symbol to its grid row, so later quotes update the same row instead of
        /// adding new ones.
        /// </summary>
        public static readonly Dictionary<string, DataGridViewRow> _indices =
            new Dictionary<string, DataGridViewRow>();

        /// <summary>
        /// Maps exchange to the symbols shown for it; quotes for any other exchange or symbol are
        /// ignored, and subscription walks these same pairs.
        /// </summary>
        public static Dictionary<string, List<string>> MIndex = new Dictionary<string, List<string>>();
        public static readonly Dictionary<string, double> MIndexL = new Dictionary<string, double>();

        readonly Dictionary<string, string> _exchangeName = new Dictionary<string, string> { { "Nifty 50", "Nifty 50" }, { "SENSEX", "Sensex" } };
        private static frmMarketIndices _instance;
        private readonly frmMain _frmMain;
        private readonly ctlData _ctldata;
        private bool _dragging;
        private Point _dragCursorPoint;
        private Point _dragFormPoint;
        #endregion

        /// <summary>
        /// Private because forms are obtained through Instance.
        /// </summary>
        private frmMarketIndices(frmMain main, ctlData ctldata)
        {
            InitializeComponent();


            // Establish location and owner
            var point = main.Location;
            var formMainHeight = main.Size.Height;
            var formMainWidth = main.Size.Width;
            // Places the form at the owner's top-right corner, 25 pixels below its top edge.
            Location = new Point(point.X + formMainWidth - Size.Width, point.Y + 25);

            Owner = main;
            _frmMain = main;
            _ctldata = ctldata;
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A user close only hides the form and unchecks the menu item, so the singleton
            // instance and its rows survive until Dispose.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
                _frmMain.mnuViewIndices.Checked = false;
            }
        }

        /// <summary>
        /// Drag start: records the cursor and form positions so MouseMove can shift the form by the
        /// cursor's offset from that point.
        /// </summary>
        private void FormMain_MouseDown(object sender, MouseEventArgs e)
        {
            _dragging = true;
            _dragCursorPoint = Cursor.Position;
            _dragFormPoint = Location;
        }

        private void FormMain_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_dragging) return;
            var dif = Point.Subtract(Cursor.Position, new Size(_dragCursorPoint));
            Location = Point.Add(_dragFormPoint, new Size(dif));
        }

        private void FormMain_MouseUp(object sender, MouseEventArgs e)
        {
            _dragging = false;
        }


        /// <summary>
        /// Handler registration comes first so no update is missed; pairs whose contract lookup
        /// returns null are skipped.
        /// </summary>
        public void SubscribeIndex()
        {
            RegisterEvents();

            foreach (var symbollist in MIndex)
            {
                foreach (var symbol in symbollist.Value)
                {
                    var mContract = _ctldata.ReturnContractGivenExcgAndTrdSymbol(symbollist.Key, symbol);
                    if (mContract != null) _ctldata.SubscribeScrip(mContract);
                }
            }
        }

        internal void RegisterEvents()
        {
            _frmMain.DataApi.MarketDataUpdate += DataApi_MarketDataUpdate;
        }


        /// <summary>
        /// Removes one registration of the handler, then unsubscribes each contract found for the
        /// MIndex pairs.
        /// </summary>
        public void UnsubscribeIndex()
        {
            _frmMain.DataApi.MarketDataUpdate -= DataApi_MarketDataUpdate;
            
            foreach (var symbollist in MIndex)
            {
                foreach (var symbol in symbollist.Value)
                {
                    var mContract = _ctldata.ReturnContractGivenExcgAndTrdSymbol(symbollist.Key, symbol);
                    if (mContract != null) _ctldata.UnsubscribeScrip(mContract);
                }
            }
        }

        /// <summary>
        ///     Method provides a single access point to the
        ///     form for the application
        /// </summary>
        /// <returns>Singleton instance of frmMarketIndices</returns>
        public static frmMarketIndices Instance(frmMain main, ctlData ctldata)
        {
            // The first call creates the form with its arguments; later calls return that same
            // instance and ignore theirs.
            return _instance ?? (_instance = new frmMarketIndices(main, ctldata));
        }

        private void DataApi_MarketDataUpdate(DDFDataManager.PriceUpdate quote)
        {
            // Updates can keep arriving after disposal; they are dropped rather than touching a
            // disposed grid.
            if (IsDisposed)
                return;
            if (InvokeRequired)
            {
                // Re-posts the same quote to the UI thread, because grid cells may only be changed
                // there.
                BeginInvoke(new MethodInvoker(delegate { DataApi_MarketDataUpdate(quote); }));
                return;
            }
            if (!MIndex.ContainsKey(quote.Exchange)) return;
            if (!MIndex[quote.Exchange].Contains(quote.Symbol)) return;
            var mChangeFirst = 0.00;
            var mPerChangeFirst = 0.00;
            DataGridViewRow _myGridView = null;
            // Path for a symbol that already has a row and a stored previous close in
            // Global.MIndexL: change is measured against that stored value.
            if (_indices.ContainsKey(quote.Symbol) && Global.MIndexL.ContainsKey(quote.Symbol))
            {
                _myGridView = _indices[quote.Symbol];
                _myGridView.Cells["dgv_sensexs"].Value = quote.Symbol;
                if (quote.Price > 0 && Global.MIndexL[quote.Symbol] > 0)
                {
                    mChangeFirst = quote.Price - Global.MIndexL[quote.Symbol];
                    mPerChangeFirst = (mChangeFirst / Global.MIndexL[quote.Symbol]) * 100;
                    // Example: stored close 1800000, price 1850025 gives change 50025, shown as
                    // 500.25, and 2.779 percent, shown as 2.78%.
                    _myGridView.Cells["dgv_change"].Value = (mChangeFirst / 100).ToString("N2");
                    _myGridView.Cells["dgv_perChange"].Value =
                        ((Math.Ceiling(mPerChangeFirst * 100) / 100).ToString("N2") + "%");
                }
                // The displayed value is scaled back by 100 so the new raw price can be compared
                // with the previous one; this colours the change cell by the latest tick, not by
                // the change sign.
                var mCompareVal = Convert.ToDouble(_myGridView.Cells["dgv_indexValue"].Value) * 100;


                if (quote.Price - mCompareVal > 0)
                {
                    _myGridView.Cells["dgv_change"].Style.BackColor = Color.LimeGreen;
                    _myGridView.Cells["dgv_change"].Style.ForeColor = Color.White;
                }
                else if (quote.Price - mCompareVal < 0)
                {
                    _myGridView.Cells["dgv_change"].Style.BackColor = Color.Tomato;
                    _myGridView.Cells["dgv_change"].Style.ForeColor = Color.White;
                }

                if (mPerChangeFirst > 0)
                {
                    _myGridView.Cells["dgv_perChange"].Style.BackColor = Color.LimeGreen;
                    _myGridView.Cells["dgv_perChange"].Style.ForeColor = Color.White;
                }
                else if (mPerChangeFirst < 0)
                {
                    _myGridView.Cells["dgv_perChange"].Style.BackColor = Color.Tomato;
                    _myGridView.Cells["dgv_perChange"].Style.ForeColor = Color.White;
                }
                if (quote.Price > 0)
                    _myGridView.Cells["dgv_indexValue"].Value = (quote.Price / 100).ToString("N2");
                // Returning here skips the resizing and saved-location code below, which runs only
                // on the row-creation path.
                return;
            }
            else
            {
                if (_indices.ContainsKey(quote.Symbol)) _myGridView = _indices[quote.Symbol];
                else
                {
                    // Rows.Add takes a copy-like new entry, so the row is read back from the grid
                    // to get the instance actually shown.
                    _myGridView = new DataGridViewRow();
                    nDataGridView1.Rows.Add(_myGridView);
                    _myGridView = nDataGridView1.Rows[nDataGridView1.Rows.Count - 1];
                }
                _myGridView.Cells["dgv_sensexs"].Value = quote.Symbol;

                if (quote.Price > 0 && quote.PrevClose > 0)
                {
                    mChangeFirst = (quote.Price - quote.PrevClose);
                    mPerChangeFirst = (mChangeFirst / quote.PrevClose)*100;
                }
                _myGridView.Cells["dgv_change"].Value = (mChangeFirst / 100).ToString("N2");
                // Without a usable price and previous close the change stays 0 and the comparison
                // base equals the price, so the change cell keeps its colour.
                var mCompareVal = quote.Price > 0 && quote.PrevClose > 0 ? quote.PrevClose : quote.Price;
                _myGridView.Cells["dgv_perChange"].Value =
                    ((Math.Ceiling(mPerChangeFirst*100)/100).ToString("N2") + "%");

			    if((quote.Price - mCompareVal) > 0)
			    {
					_myGridView.Cells["dgv_change"].Style.BackColor = Color.LimeGreen;
					_myGridView.Cells["dgv_change"].Style.ForeColor = Color.White;
				}
			    else if((quote.Price - mCompareVal) < 0)
			    {
					_myGridView.Cells["dgv_change"].Style.BackColor = Color.Tomato;
					_myGridView.Cells["dgv_change"].Style.ForeColor = Color.White;
				}

			    if(mPerChangeFirst > 0)
			    {
					_myGridView.Cells["dgv_perChange"].Style.BackColor = Color.LimeGreen;
					_myGridView.Cells["dgv_perChange"].Style.ForeColor = Color.White;
				}
			    else if(mPerChangeFirst < 0)
			    {
					_myGridView.Cells["dgv_perChange"].Style.BackColor = Color.Tomato;
					_myGridView.Cells["dgv_perChange"].Style.ForeColor = Color.White;
				}
			    if (quote.Price > 0)
			    {
			        _myGridView.Cells["dgv_indexValue"].Value = (quote.Price/100).ToString("N2");
			    }

                // Registers the row so the next quote for this symbol reuses it.
                if (!_indices.ContainsKey(quote.Symbol)) _indices.Add(quote.Symbol, _myGridView);
                if (quote.PrevClose < 0)
                {
                    // Negative previous closes are appended with the symbol and time to Index.txt
                    // in the startup folder.
                    var sw = File.AppendText(Application.StartupPath + "\\Index.txt");
                    sw.WriteLine("Time-" + DateTime.Now + ", Wrong data received from API for Index-" + quote.Symbol +
                                 ", Previous close received-" + quote.PrevClose);
                    sw.Close();
                }
                // Only a positive previous close is stored, so the first branch is taken from the
                // next quote onwards; a zero keeps the symbol on this path.
                if (quote.PrevClose > 0)
                {
                    if (Global.MIndexL.ContainsKey(quote.Symbol)) Global.MIndexL[quote.Symbol] = quote.PrevClose;
                    else
                        Global.MIndexL.Add(quote.Symbol, quote.PrevClose);
                }
            }
            // Fits the height to the rows, at most three rows plus 18 pixels; one 22-pixel row
            // gives 40.
            if (nDataGridView1.Rows.Count <= 2)
                Size = new Size(Size.Width, (_myGridView.Height*nDataGridView1.Rows.Count) + 18);
            else
                Size = new Size(Size.Width, (_myGridView.Height*3) + 18);
            // A saved location overrides the computed size and the position with the last saved
            // values.
            if (!Settings.Default.LastLocationMarketIndices.IsEmpty)
            {
                Size = Settings.Default.LastSizeMarketIndices;
                this.Location = Settings.Default.LastLocationMarketIndices;
            }
        }

        protected override void Dispose(bool disposing)
        {

            // Location and size are written to settings before the base dispose, while the form
            // still holds them.
            var mOldLoc = Location;
            Settings.Default.LastLocationMarketIndices = mOldLoc;
            var mOldSize = Size;
            Settings.Default.LastSizeMarketIndices = mOldSize;
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            // Keeps the main menu's check mark in step once the form is gone.
            _frmMain.mnuViewIndices.Checked = false;
        }

        /// <summary>
        /// Only the four dgv_ columns are added to the grid, and their names are the keys the
        /// update handler uses to reach cells. MouseDown is wired on the grid only, while MouseMove
        /// and MouseUp are wired on both the grid and the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.nDataGridView1 = new Nevron.UI.WinForm.Controls.NDataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_sensexs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_indexValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_change = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_perChange = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.nDataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // nDataGridView1
            // 
            this.nDataGridView1.AllowUserToAddRows = false;
            this.nDataGridView1.AllowUserToDeleteRows = false;
            this.nDataGridView1.AllowUserToResizeColumns = false;
            this.nDataGridView1.AllowUserToResizeRows = false;
            this.nDataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.nDataGridView1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.nDataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.nDataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.nDataGridView1.ColumnHeadersVisible = false;
            this.nDataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgv_sensexs,
            this.dgv_indexValue,
            this.dgv_change,
            this.dgv_perChange});
            this.nDataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nDataGridView1.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.nDataGridView1.Location = new System.Drawing.Point(0, 0);
            this.nDataGridView1.Name = "nDataGridView1";
            this.nDataGridView1.ReadOnly = true;
            this.nDataGridView1.RowHeadersVisible = false;
            this.nDataGridView1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.nDataGridView1.Size = new System.Drawing.Size(374, 45);
            this.nDataGridView1.TabIndex = 0;
            this.nDataGridView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseDown);
            this.nDataGridView1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseMove);
            this.nDataGridView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseUp);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.FillWeight = 110.4651F;
            this.dataGridViewTextBoxColumn1.HeaderText = "Market Index";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.FillWeight = 135.4329F;
            this.dataGridViewTextBoxColumn2.HeaderText = "Value";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn3.FillWeight = 101.5228F;
            this.dataGridViewTextBoxColumn3.HeaderText = "Change";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn4.FillWeight = 52.57914F;
            this.dataGridViewTextBoxColumn4.HeaderText = "% Change";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // dgv_sensexs
            // 
            this.dgv_sensexs.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgv_sensexs.FillWeight = 110.4651F;
            this.dgv_sensexs.HeaderText = "Market Index";
            this.dgv_sensexs.Name = "dgv_sensexs";
            this.dgv_sensexs.ReadOnly = true;
            // 
            // dgv_indexValue
            // 
            this.dgv_indexValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgv_indexValue.FillWeight = 135.4329F;
            this.dgv_indexValue.HeaderText = "Value";
            this.dgv_indexValue.Name = "dgv_indexValue";
            this.dgv_indexValue.ReadOnly = true;
            // 
            // dgv_change
            // 
            this.dgv_change.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgv_change.FillWeight = 101.5228F;
            this.dgv_change.HeaderText = "Change";
            this.dgv_change.Name = "dgv_change";
            this.dgv_change.ReadOnly = true;
            // 
            // dgv_perChange
            // 
            this.dgv_perChange.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgv_perChange.FillWeight = 52.57914F;
            this.dgv_perChange.HeaderText = "% Change";
            this.dgv_perChange.Name = "dgv_perChange";
            this.dgv_perChange.ReadOnly = true;
            // 
            // frmMarketIndices
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(374, 45);
            this.ControlBox = false;
            this.Controls.Add(this.nDataGridView1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "frmMarketIndices";
            this.Opacity = 0.9D;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.nDataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Public, so code outside the form can reach the rows directly.
        /// </summary>
        public Nevron.UI.WinForm.Controls.NDataGridView nDataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_sensexs;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_indexValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_change;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_perChange;
        private IContainer components;
    }
}
