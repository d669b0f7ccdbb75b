/*
 * Shows the reference data of one contract in a read-only two-column grid of property name and
 * value. GetInstance is the only way in: it records the main window, discards any previous window
 * and builds a new one for the given contract. When the form loads, FetchScripProperties asks the
 * data server for that contract's scrip info by exchange and token. It then walks the public
 * fields of ScripData by reflection and adds one row per field. Server errors are shown in message
 * boxes, and an unauthorised reply ends the whole process.
 */
using GALNOTIA.DataFeed;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace GALNOTIA.Forms
{
    public class frmScriptProperties : Form
    {
        #region --- Properties ---

        /// <summary>
        /// Holds the single live window; GetInstance replaces it and the Escape handler clears it.
        /// </summary>
        private static frmScriptProperties _instance;
        /// <summary>
        /// Set by GetInstance before the constructor runs, because the constructor reads it to set
        /// Owner.
        /// </summary>
        private static frmMain main;
        private readonly Contract _contract;
        private System.ComponentModel.IContainer components;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private Nevron.UI.WinForm.Controls.NDataGridView scriptPropertynGridView;
        private DataGridViewTextBoxColumn scriptProperty;
        private DataGridViewTextBoxColumn propertyValue;
        /// <summary>
        /// Maps ScripData field names to grid labels; a field without an entry is shown under its
        /// raw field name.
        /// </summary>
        private readonly Dictionary<string, string> _propertyDisplayMap = new Dictionary<string, string>()
        {
            { "symbol" , "Symbol"},
            { "series" , "Series"},
            { "board_lot_quantity" , "Board lot qty"},
            { "tick_size" , "Tick size"},
            { "instrument_type" , "Instrument"},
            { "exchange" , "Exchange"},
            { "issue_start_date" , "Issue start Date"},
            { "issue_maturity_date" , "Issue maturity date"},
            { "issue_rate" , "Issue rate"},
            { "issue_capital" , "Issue capital"},
            { "list_date" , "List date"},
            { "tradable" , "Permitted to trade"},
            { "nodel_start_date" , "Nodel start date"},
            { "nodel_end_time" , "Nodel end date"},
            { "book_cls_start_time" , "Book cls start date"},
            { "bookcl_send_time" , "Book cls end date"},
            { "record_date" , "Record date"},
            { "remarks" , "Remarks"},
            { "warning" , "Warning"},
            { "freeze" , "Freeze"},
            { "circuit_rating" , "Circuit rating"},
            { "readmdate" , "Read m date"},
            { "expulsion_date" , "Expulsion date"},
            { "int_pay_date" , "Int pay date"},
            { "expiry_date" , "Expiry date"},
            { "local_update_time" , "Local update time"},
            { "price_units" , "Price units"},
            { "price_numerator" , "Price numerator"},
            { "quantity_units" , "Qty units"},
            { "price_denominator" , "Price denominator"},
            { "delivery_units" , "Delivery units"},
            { "general_numerator" , "General numerator"},
            { "tender_period_start_date" , "Tender period start date"},
            { "general_denominator" , "General denominator"},
            { "tender_period_end_date" , "Tender period end date"},
            { "last_trading_date" , "Last trading date"},
            { "market_type" , "Market type"},
            { "open_interest" , "Open interest"},
            { "price_quotation" , "Price quotation"},
            { "lower_circuit_limit" , "Lower circuit limit"},
            { "higher_circuit_limit" , "Higher circuit limit"},
            { "delivery_start_date" , "Delivery start date"},
            { "delivery_end_date" , "Delivery end date"},
            { "sell_var_margin" , "Sell var margin"},
            { "buy_var_margin" , "Buy var margin"},
            { "value_traded_today" , "Value traded today"},
            { "max_order_size" , "Max order size"},
            { "dpr" , "DPR"},
            { "im_spread_benifit" , "Im spread benefit"},
            { "other_buy_margin" , "Other buy margin"},
            { "other_sell_margin" , "Other sell margin"},
            { "comments" , "Comments"},
            { "exposure_margin" , "Exposure margin"},
        };

        #endregion

        #region --- Events ---

        private frmScriptProperties(Contract contract)
        {
            // Relies on GetInstance having assigned the static main first.
            this.Owner = main;
            this._contract = contract;
            this.InitializeComponent();
            // The icon is applied only when the file exists, so a missing icon file leaves the
            // default icon instead of throwing.
            if (new System.IO.FileInfo(Global.IconPath).Exists)
            {
                this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Global.IconPath);
            }

            // KeyPreview lets the form see Escape even while the grid has focus.
            this.KeyPreview = true;
            KeyDown += FrmScriptProperties_KeyDown;
        }

        //  method to get invoked while instantiating form from outside 
        public static frmScriptProperties GetInstance(Contract contract, frmMain _main)
        {
            // Assigned before construction so the new form's Owner is this window.
            main = _main;
            if (_instance == null || _instance.IsDisposed)
            {
                _instance = new frmScriptProperties(contract);
            }
            else
            {
                // An open window is disposed and rebuilt, so each call shows a fresh form for the
                // new contract.
                _instance.Dispose();
                _instance = new frmScriptProperties(contract);
            }
            return _instance;
        }

        //fetches request for Scrip properties
        private void frmScriptProperties_Load(object sender, EventArgs e)
        {
            FetchScripProperties();
        }

        //Method to fetch scrip properties
        async private void FetchScripProperties()
        {
            try
            {
            ScripData scripProp = new ScripData();
            // The await resumes on the UI thread, so the grid rows below can be added directly.
            var scripDataResult = ((await Ray.RayApi.Instance(Global.data_server, Global.feed_server).ScripinfoAsync(this._contract.Exchange, this._contract.Token)));
            Dictionary<string, dynamic> scripDataResponseItems = JsonConvert.DeserializeObject<Dictionary<string, dynamic>>(scripDataResult);

            // An "errors" object takes precedence over "status"; its "detail" text, if any, is
            // appended to the message.
            if (scripDataResponseItems.ContainsKey("errors"))
            {
                string getMessageErrorListFromJson = "Error occurred: ";
                var errorMessageList = (JsonConvert.DeserializeObject<Dictionary<string, dynamic>>(scripDataResponseItems["errors"].ToString()));
                if (errorMessageList.ContainsKey("detail"))
                {
                    getMessageErrorListFromJson += ((string)(errorMessageList["detail"]));
                }

                MessageBox.Show(getMessageErrorListFromJson, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }
            else
            {
                // If status is neither "success" nor "error", scripProp keeps its
                // default-constructed values and those defaults fill the grid.
                if (scripDataResponseItems["status"] == "success")
                {
                    scripProp = Global.JsonDeserialize<ScripData>(JsonConvert.SerializeObject(scripDataResponseItems["data"]));
                }
                else if (scripDataResponseItems["status"] == "error")
                {
                    // The message is serialized and lowercased so the check is case-insensitive;
                    // for example "Unauthorised access" matches "unauthorised".
                    var token = ((string)(Convert.ToString(JsonConvert.SerializeObject(scripDataResponseItems["message"])))).ToLower();
                    if (token.Contains("unauthorised"))
                    {
                        MessageBox.Show("User id " + UserProfile.LoginId + " logged out,please relogin", Global.AppName);
                        // Exit ends the process here, so the second message box is reached only
                        // for other errors.
                        System.Environment.Exit(0);
                    }
                    MessageBox.Show(string.Format(" Scripinfo not fetched. Error reason : +  {0}.", JsonConvert.SerializeObject(scripDataResponseItems["message"])));
                    return;
                }
            }
            // count is used as the row index. Because AllowUserToAddRows is false, the grid has no
            // placeholder row, so the row just added is always at index count.
            int count = 0;
            string propertyName = "";
            foreach (FieldInfo fieldInfo in typeof(ScripData).GetFields())
            {
                propertyName = fieldInfo.Name;
                // Any field whose name contains "tradable" is skipped and gets no row.
                if ((!propertyName.Contains("tradable")))
                {
                    if (_propertyDisplayMap.ContainsKey(propertyName))
                    {
                        // For example, field "tick_size" is shown as "Tick size".
                        propertyName = _propertyDisplayMap[propertyName];
                    }
                    this.scriptPropertynGridView.Rows.Add();
                    this.scriptPropertynGridView.Rows[count].Cells["scriptProperty"].Value = propertyName;
                    // The raw field value from the deserialized ScripData is placed in the cell,
                    // and the grid formats it for display.
                    this.scriptPropertynGridView.Rows[count].Cells["propertyValue"].Value = fieldInfo.GetValue(scripProp);
                    count += 1;
                }
            }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error occurred: " + ex.Message, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }

        #endregion

        #region --- Methods ---

        //Method to close form
        private void FrmScriptProperties_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // The form is closed, and _instance is cleared, so the next
                // GetInstance call builds a new window.
                this.Close();
                _instance = null;
                // Suppressing the key press stops Escape from reaching the grid.
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Disposes the designer components container before the base form releases its handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a grid docked to fill the window, with only the scriptProperty and propertyValue
        /// columns, whose names the fetch code uses to address cells. Equal minimum and maximum
        /// sizes make the window a fixed size.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle columnHeadersCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle gridDefaultCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeadersCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle scriptPropertyCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle propertyValueCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle textBoxColumn1CellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle textBoxColumn2CellStyle = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmScriptProperties));
            this.scriptPropertynGridView = new Nevron.UI.WinForm.Controls.NDataGridView();
            this.scriptProperty = new DataGridViewTextBoxColumn();
            this.propertyValue = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.scriptPropertynGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // scriptPropertynGridView
            // 
            this.scriptPropertynGridView.AllowDrop = true;
            this.scriptPropertynGridView.AllowUserToAddRows = false;
            this.scriptPropertynGridView.AllowUserToDeleteRows = false;
            this.scriptPropertynGridView.AllowUserToOrderColumns = true;
            this.scriptPropertynGridView.AllowUserToResizeRows = false;
            this.scriptPropertynGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.scriptPropertynGridView.BackgroundColor = System.Drawing.Color.White;
            this.scriptPropertynGridView.BorderStyle = BorderStyle.None;
            columnHeadersCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnHeadersCellStyle.BackColor = System.Drawing.Color.White;
            columnHeadersCellStyle.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            columnHeadersCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            columnHeadersCellStyle.SelectionBackColor = System.Drawing.Color.WhiteSmoke;
            columnHeadersCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            columnHeadersCellStyle.WrapMode = DataGridViewTriState.True;
            this.scriptPropertynGridView.ColumnHeadersDefaultCellStyle = columnHeadersCellStyle;
            this.scriptPropertynGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.scriptPropertynGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.scriptProperty,
            this.propertyValue});
            gridDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            gridDefaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            gridDefaultCellStyle.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            gridDefaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            gridDefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.ButtonShadow;
            gridDefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            gridDefaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.scriptPropertynGridView.DefaultCellStyle = gridDefaultCellStyle;
            this.scriptPropertynGridView.Dock = DockStyle.Fill;
            this.scriptPropertynGridView.EnableHeadersVisualStyles = false;
            this.scriptPropertynGridView.GridColor = System.Drawing.SystemColors.ControlDarkDark;
            this.scriptPropertynGridView.Location = new System.Drawing.Point(0, 0);
            this.scriptPropertynGridView.MultiSelect = false;
            this.scriptPropertynGridView.Name = "scriptPropertynGridView";
            this.scriptPropertynGridView.ReadOnly = true;
            this.scriptPropertynGridView.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            rowHeadersCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeadersCellStyle.BackColor = System.Drawing.SystemColors.Control;
            rowHeadersCellStyle.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            rowHeadersCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            rowHeadersCellStyle.SelectionBackColor = System.Drawing.SystemColors.ButtonShadow;
            rowHeadersCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            rowHeadersCellStyle.WrapMode = DataGridViewTriState.True;
            this.scriptPropertynGridView.RowHeadersDefaultCellStyle = rowHeadersCellStyle;
            this.scriptPropertynGridView.RowHeadersVisible = false;
            this.scriptPropertynGridView.RowHeadersWidth = 4;
            this.scriptPropertynGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.scriptPropertynGridView.Size = new System.Drawing.Size(334, 580);
            this.scriptPropertynGridView.TabIndex = 1;
            // 
            // scriptProperty
            // 
            scriptPropertyCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.scriptProperty.DefaultCellStyle = scriptPropertyCellStyle;
            this.scriptProperty.HeaderText = "Property";
            this.scriptProperty.MinimumWidth = 50;
            this.scriptProperty.Name = "scriptProperty";
            this.scriptProperty.ReadOnly = true;
            // 
            // propertyValue
            // 
            propertyValueCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.propertyValue.DefaultCellStyle = propertyValueCellStyle;
            this.propertyValue.HeaderText = "Value";
            this.propertyValue.MinimumWidth = 50;
            this.propertyValue.Name = "propertyValue";
            this.propertyValue.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn1
            // 
            textBoxColumn1CellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = textBoxColumn1CellStyle;
            this.dataGridViewTextBoxColumn1.HeaderText = "Property";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 50;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 164;
            // 
            // dataGridViewTextBoxColumn2
            // 
            textBoxColumn2CellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = textBoxColumn2CellStyle;
            this.dataGridViewTextBoxColumn2.HeaderText = "Value";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 50;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 164;
            // 
            // frmScriptProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 580);
            this.Controls.Add(this.scriptPropertynGridView);
            this.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(350, 618);
            this.MinimumSize = new System.Drawing.Size(350, 618);
            this.Name = "frmScriptProperties";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Scrip Info";
            this.Load += new EventHandler(this.frmScriptProperties_Load);
            this.KeyDown += new KeyEventHandler(this.FrmScriptProperties_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.scriptPropertynGridView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
