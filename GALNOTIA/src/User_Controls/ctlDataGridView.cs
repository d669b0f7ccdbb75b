/*
 * Read-only grid of the positions, holdings and funds views. Each column is given as
 * "Name:Header:json_key"; Fill shows one row per JSON object, each cell from its column's key.
 * GetData reads a REST reply: its data on success, else the error shown (an unauthorised session
 * ends the program, as everywhere else).
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace GALNOTIA.User_Controls
{
    public class ctlDataGridView : DataGridView
    {
        public ctlDataGridView(IEnumerable<string> columns)
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToOrderColumns = true;
            ReadOnly = true;
            MultiSelect = false;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Dock = DockStyle.Fill;
            foreach (string column in columns)
            {
                string[] parts = column.Split(':');
                int index = Columns.Add(parts[0], parts[1]);
                Columns[index].DataPropertyName = parts[2];
            }
        }

        public void Fill(IEnumerable<JToken> rows)
        {
            Rows.Clear();
            foreach (JToken row in rows)
            {
                var cells = new object[Columns.Count];
                foreach (DataGridViewColumn column in Columns)
                    cells[column.Index] = (string)row[column.DataPropertyName];
                Rows.Add(cells);
            }
        }

        internal static async Task<JToken> GetData(Task<string> request)
        {
            JObject reply = JObject.Parse(await request);
            if (reply["errors"] != null)
            {
                MessageBox.Show("Error occurred: " + reply["errors"]["detail"], Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            if ((string)reply["status"] == "success")
                return reply["data"];
            if (Convert.ToString(reply["message"]).ToLower().Contains("unauthorised"))
            {
                MessageBox.Show("User id " + UserProfile.LoginId + " logged out,please relogin", Global.AppName);
                Environment.Exit(0);
            }
            MessageBox.Show(Convert.ToString(reply["message"]), Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return null;
        }
    }
}
