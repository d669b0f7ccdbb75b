/*
 * Provides a bounded, blocking circular buffer for handing objects between threads, plus extension
 * methods that configure and export WinForms grids and list views. The buffer coordinates through
 * three semaphores. One counts free slots, one counts filled slots, and one serializes the slot
 * and index update, so writers wait when the buffer is full, readers wait when it is empty, and
 * items come out in write order. The export methods ask for a path in a save dialog, then write
 * ListView items to a text file or Excel, or write a DataGridView with a header row to Excel
 * through Office interop. Any exception during these exports is caught and shown in a message box
 * instead of being propagated.
 */
using Microsoft.Office.Interop.Excel;
using GALNOTIA;
using GALNOTIA.ExpandableDataGridView;
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;


namespace GALNOTIA
{
    /// <summary>
    /// Fixed-capacity FIFO shared by producer and consumer threads; BufferWrite blocks while every
    /// slot is full and BufferRead blocks while none is filled.
    /// </summary>
    public class Cirbuffer
    {
        /// <summary>
        /// Capacity and the modulus for both ring indexes.
        /// </summary>
        private readonly int _buffsize;
        /// <summary>
        /// Binary semaphore (initial 1, maximum 1) used as a mutex around the array access and
        /// index step.
        /// </summary>
        private readonly Semaphore _semlock;
        /// <summary>
        /// Counts filled slots; starting at 0 makes the first read wait for a write, and its
        /// maximum equals capacity.
        /// </summary>
        private readonly Semaphore _readslotsem;
        /// <summary>
        /// Counts free slots; starting at capacity lets that many writes proceed before any read.
        /// </summary>
        private readonly Semaphore _writeslotsem;

        /// <summary>
        /// Ring storage; a slot keeps its reference after being read until a later write overwrites
        /// it.
        /// </summary>
        private readonly object[] _buffobjects;
        /// <summary>
        /// When the write and read indexes are equal the buffer may be empty or full; only the
        /// semaphore counts tell the two cases apart.
        /// </summary>
        private int _writeIndex;
        private int _readIndex;

        /// <summary>
        /// Size must be at least 1, because a Semaphore whose maximum count is below one throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public Cirbuffer(int size)
        {
            _buffsize = size;
            _semlock = new Semaphore(1, 1);
            _writeslotsem = new Semaphore(_buffsize, _buffsize);
            _readslotsem = new Semaphore(0, _buffsize);
            _buffobjects = new object[_buffsize];
            _writeIndex = 0;
            _readIndex = 0;
        }
        /// <summary>
        /// Wraps around the ring, e.g. with size 4 index 3 becomes (3 + 1) % 4 = 0.
        /// </summary>
        private void IncrementWriteIndex()
        {
            if (_buffsize > 0)
            {
                _writeIndex = (_writeIndex + 1) % _buffsize;
            }
        }

        private void IncrementReadIndex()
        {
            if (_buffsize > 0)
            {
                _readIndex = (_readIndex + 1) % _buffsize;
            }
        }

        /// <summary>
        /// A free-slot permit is taken before the mutex; taking the mutex first would let a writer
        /// waiting on a full buffer hold the lock so no reader could free a slot, and both would
        /// block forever.
        /// </summary>
        public void BufferWrite(object cyfvData)
        {
            _writeslotsem.WaitOne();
            _semlock.WaitOne();
            _buffobjects[_writeIndex] = cyfvData;
            IncrementWriteIndex();
            _semlock.Release();
            // The filled-slot permit is released only after the slot is written and the mutex is
            // freed, so a reader never sees an unwritten slot.
            _readslotsem.Release();
        }
        /// <summary>
        /// Mirrors BufferWrite. With size 2, writing A and B leaves zero free permits and a third
        /// write blocks until this method returns A and releases a free slot.
        /// </summary>
        public object BufferRead()
        {
            _readslotsem.WaitOne();
            _semlock.WaitOne();
            object ret = _buffobjects[_readIndex];
            IncrementReadIndex();
            _semlock.Release();
            _writeslotsem.Release();

            return ret;
        }
    }
    public static class ExtensionMethods
    {
        /// <summary>
        /// DataGridView.DoubleBuffered is protected, so it is reached through reflection with
        /// Instance | NonPublic; GetType uses the runtime type of the grid passed in.
        /// </summary>
        public static void DoubleBuffered(this DataGridView dgv, bool setting)
        {
            Type dgvType = dgv.GetType();
            PropertyInfo pi = dgvType.GetProperty("DoubleBuffered",
                  BindingFlags.Instance | BindingFlags.NonPublic);
            pi.SetValue(dgv, setting, null);
        }
        /// <summary>
        /// Writes only each item's Text, one line per item; subitems are not written. Cancelling
        /// the dialog writes nothing and shows no message.
        /// </summary>
        public static void WriteToText(this ListView dgv)
        {
            try
            {
                using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                {
                    saveFileDialog.Title = "Select Text File";
                    saveFileDialog.Filter = "Text files (.txt)|*.txt";
                    if (DialogResult.OK == saveFileDialog.ShowDialog())
                    {
                        // StreamWriter with a path replaces an existing file; the using block
                        // flushes and closes it before the success message appears.
                        using (TextWriter writer = new StreamWriter(saveFileDialog.FileName))
                        {
                            foreach (ListViewItem item in dgv.Items)
                            {
                                writer.WriteLine(item.Text);
                            }
                        }
                        MessageBox.Show("Exported successfully", "Exported to Excel", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Writes one worksheet row per item, each subitem in its own column.
        /// </summary>
        public static void WriteToExcel(this System.Windows.Forms.ListView dgv)
        {
            try
            {
                object missing = Type.Missing;
                // Starts Excel through COM, so Excel must be installed or this throws into the
                // catch below.
                Microsoft.Office.Interop.Excel.Application application = new Microsoft.Office.Interop.Excel.Application();
                application.Visible = false;
                Microsoft.Office.Interop.Excel.Workbook workbook = application.Workbooks.Add(1);
                // Excel collections are 1-based, so index 1 is the first sheet.
                Worksheet worksheet = (Worksheet)workbook.Worksheets[1];
                using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                {
                    saveFileDialog.Title = "Select Excel File";
                    saveFileDialog.Filter = "Microsoft Office Excel Workbook(*.xlsx)|*.xlsx";
                    if (DialogResult.OK == saveFileDialog.ShowDialog())
                    {
                        // The workbook becomes visible only after the user confirms a path, so the
                        // user watches the cells fill.
                        application.Visible = true;
                        worksheet.Name = "Exported from gridview";
                        worksheet.Rows.HorizontalAlignment = HorizontalAlignment.Center;
                        // i is the Excel row and j the column, both 1-based.
                        int i = 1;
                        int j = 1;
                        foreach (ListViewItem lvi in dgv.Items)
                        {
                            worksheet.Cells[i, j] = lvi.Text;

                            // SubItems starts with the item's own text, so the first pass rewrites
                            // cell (i, 1) with the same value; for item "A" with subitems "x" and
                            // "y" the row becomes A, x, y.
                            foreach (ListViewItem.ListViewSubItem lvs in lvi.SubItems)
                            {
                                worksheet.Cells[i, j] = lvs.Text;
                                j++;
                            }
                            // Resets to the first column before the next row.
                            j = 1;
                            i++;
                        }
                        worksheet.Cells.EntireColumn.AutoFit();
                        string fileName = saveFileDialog.FileName;
                        // xlOpenXMLWorkbook matches the .xlsx filter of the dialog; Missing fills
                        // the optional COM parameters that are not used.
                        workbook.SaveAs(fileName, Microsoft.Office.Interop.Excel.XlFileFormat.xlOpenXMLWorkbook,
                            Missing.Value, missing, false, false, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange,
                            Microsoft.Office.Interop.Excel.XlSaveConflictResolution.xlUserResolution, true, missing, missing, missing);
                        // Marking the workbook saved stops Excel from asking to save when it is
                        // closed.
                        workbook.Saved = true;
                        MessageBox.Show("Exported successfully", "Exported to Excel", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Headers go to Excel row 1, and grid cell [i, j] goes to Excel row i + 2, column j + 1
        /// because the grid is 0-based and the header takes row 1, so cell [0, 0] lands in A2.
        /// </summary>
        public static void WriteToExcel(this DataGridView dgv)
        {
            try
            {
                object missing = Type.Missing;
                Microsoft.Office.Interop.Excel.Application application = new Microsoft.Office.Interop.Excel.Application();
                application.Visible = false;
                Microsoft.Office.Interop.Excel.Workbook workbook = application.Workbooks.Add(1);
                Worksheet worksheet = (Worksheet)workbook.Worksheets[1];
                using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                {
                    saveFileDialog.Title = "Select Excel File";
                    saveFileDialog.Filter = "Microsoft Office Excel Workbook(*.xlsx)|*.xlsx";
                    if (DialogResult.OK == saveFileDialog.ShowDialog())
                    {
                        application.Visible = true;
                        worksheet.Name = "Exported from gridview";
                        worksheet.Rows.HorizontalAlignment = HorizontalAlignment.Center;

                        // Idx runs from 1 to the column count, so Columns[Idx - 1] follows the
                        // order of the Columns collection.
                        for (int Idx = 1; Idx < dgv.Columns.Count + 1; Idx++)
                        {
                            worksheet.Cells[1, Idx] = dgv.Columns[Idx - 1].HeaderText;
                        }
                        for (int i = 0; i < dgv.Rows.Count; i++)
                        {
                            for (int j = 0; j < dgv.Columns.Count; j++)
                            {

                                // Empty cells are skipped, which avoids calling ToString on null
                                // and leaves the Excel cell blank.
                                if (dgv.Rows[i].Cells[j].Value != null)
                                {
                                    worksheet.Cells[i + 2, j + 1] = dgv.Rows[i].Cells[j].Value.ToString();
                                }
                            }

                        }
                        worksheet.Cells.EntireColumn.AutoFit();
                        string fileName = saveFileDialog.FileName;
                        workbook.SaveAs(fileName, Microsoft.Office.Interop.Excel.XlFileFormat.xlOpenXMLWorkbook,
                            Missing.Value, missing, false, false, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange,
                            Microsoft.Office.Interop.Excel.XlSaveConflictResolution.xlUserResolution, true, missing, missing, missing);
                        workbook.Saved = true;
                    }
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        /// <summary>
        /// Applies a named color style to a DataGridView; a null or unknown style falls through to
        /// the default branch.
        /// </summary>
        public static void UpdateGridColors(this DataGridView dgvPrices, string style)
        {
            // Borders are set first for every style: only a right and a bottom line, so
            // neighbouring cells share one line between them.
            dgvPrices.AdvancedCellBorderStyle.Right = System.Windows.Forms.DataGridViewAdvancedCellBorderStyle.Single;
            dgvPrices.AdvancedCellBorderStyle.Left = System.Windows.Forms.DataGridViewAdvancedCellBorderStyle.None;
            dgvPrices.AdvancedCellBorderStyle.Top = System.Windows.Forms.DataGridViewAdvancedCellBorderStyle.None;
            dgvPrices.AdvancedCellBorderStyle.Bottom = System.Windows.Forms.DataGridViewAdvancedCellBorderStyle.Single;

            // Each branch sets only some properties, and any property a branch skips keeps its
            // earlier value; Office2007Silver, for example, leaves the cell ForeColor set by a
            // previous style.
            switch (style)
            {
                case "Office2007Blue":
                    dgvPrices.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(208, 233, 251);
                    dgvPrices.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;

                    dgvPrices.DefaultCellStyle.SelectionBackColor = Color.FromArgb(241, 249, 254);
                    dgvPrices.DefaultCellStyle.SelectionForeColor = Color.Black;
                    dgvPrices.DefaultCellStyle.ForeColor = Color.Black;

                    break;
                case "Office2007Silver":
                    dgvPrices.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(223, 223, 233);
                    dgvPrices.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;

                    dgvPrices.DefaultCellStyle.SelectionBackColor = Color.FromArgb(233, 233, 243);
                    dgvPrices.DefaultCellStyle.SelectionForeColor = Color.Black;
                    break;
                case "WindowsVista":
                    dgvPrices.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(158, 158, 158);

                    dgvPrices.DefaultCellStyle.SelectionBackColor = Color.FromArgb(240, 240, 240);
                    dgvPrices.DefaultCellStyle.SelectionForeColor = Color.Black;
                    dgvPrices.DefaultCellStyle.ForeColor = Color.Black;
                    break;
                case "DarkTheme":
                    dgvPrices.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(80, 80, 80);
                    dgvPrices.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(216, 216, 216);

                    dgvPrices.DefaultCellStyle.SelectionBackColor = Color.FromArgb(240, 240, 240);
                    dgvPrices.DefaultCellStyle.SelectionForeColor = Color.Black;
                    dgvPrices.DefaultCellStyle.ForeColor = Color.FromArgb(216, 216, 216);
                    break;
                default:

                    // The default branch is the only one that also sets the cell BackColor and the
                    // GridColor.
                    dgvPrices.ColumnHeadersDefaultCellStyle.BackColor = SystemColors.Control;
                    dgvPrices.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;

                    dgvPrices.DefaultCellStyle.BackColor = Color.White;
                    dgvPrices.DefaultCellStyle.SelectionBackColor = Color.WhiteSmoke;
                    dgvPrices.DefaultCellStyle.SelectionForeColor = Color.Black;
                    dgvPrices.GridColor = Color.FromArgb(65, 65, 65);
                    break;
            }
        }

        /// <summary>
        /// Same border setup as UpdateGridColors, but most styles set cell colors on the
        /// DefaultCellStyle of each node in dgvPrices.Nodes rather than on the grid.
        /// </summary>
        public static void UpdateTreeGridViewColors(this TreeGridView dgvPrices, string style)
        {
            dgvPrices.AdvancedCellBorderStyle.Right = System.Windows.Forms.DataGridViewAdvancedCellBorderStyle.Single;
            dgvPrices.AdvancedCellBorderStyle.Left = System.Windows.Forms.DataGridViewAdvancedCellBorderStyle.None;
            dgvPrices.AdvancedCellBorderStyle.Top = System.Windows.Forms.DataGridViewAdvancedCellBorderStyle.None;
            dgvPrices.AdvancedCellBorderStyle.Bottom = System.Windows.Forms.DataGridViewAdvancedCellBorderStyle.Single;

            

            switch (style)
            {
                case "Office2007Blue":
                    dgvPrices.BackgroundColor = Color.FromArgb(183, 215, 255);
                    dgvPrices.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(255, 226, 160);
                    dgvPrices.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;

                    // Node styles are set on the nodes in the collection at the moment of this
                    // call.
                    foreach (TreeGridNode tgNode in dgvPrices.Nodes)
                    {
                        // Cell Style
                        tgNode.DefaultCellStyle.SelectionBackColor = Color.FromArgb(251, 200, 79);
                        tgNode.DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
                        tgNode.DefaultCellStyle.SelectionForeColor = Color.FromArgb(22, 65, 181);
                        tgNode.DefaultCellStyle.ForeColor = Color.FromArgb(22, 65, 181);
                    }
                    break;
                case "Office2007Silver":
                    dgvPrices.BackgroundColor = Color.FromArgb(149, 147, 177);
                    dgvPrices.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(252, 235, 167);
                    dgvPrices.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;

                    foreach (TreeGridNode tgNode in dgvPrices.Nodes)
                    {
                        // Cell Style
                        tgNode.DefaultCellStyle.SelectionBackColor = Color.FromArgb(255, 224, 179);
                        tgNode.DefaultCellStyle.BackColor = Color.FromArgb(250, 250, 250);
                        tgNode.DefaultCellStyle.SelectionForeColor = Color.Black;
                        tgNode.DefaultCellStyle.ForeColor = Color.Black;
                    }
                    break;
                // WindowsVista sets the grid-level DefaultCellStyle and touches neither
                // BackgroundColor nor the node styles, so those keep any values from an earlier
                // call.
                case "WindowsVista":
                    dgvPrices.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(158, 158, 158);

                    dgvPrices.DefaultCellStyle.SelectionBackColor = Color.FromArgb(240, 240, 240);
                    dgvPrices.DefaultCellStyle.SelectionForeColor = Color.Black;
                    dgvPrices.DefaultCellStyle.ForeColor = Color.Black;
                    break;
                case "DarkTheme":
                    dgvPrices.BackgroundColor = Color.FromArgb(34, 34, 34);
                    dgvPrices.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(80, 80, 80);
                    dgvPrices.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(204, 204, 204);
                    
                    foreach (TreeGridNode tgNode in dgvPrices.Nodes)
                    {
                        // Cell Style
                        tgNode.DefaultCellStyle.SelectionBackColor = Color.FromArgb(80, 80, 80);
                        tgNode.DefaultCellStyle.SelectionForeColor = Color.FromArgb(225, 225, 225);
                        tgNode.DefaultCellStyle.ForeColor = Color.FromArgb(180, 180, 180);
                        tgNode.DefaultCellStyle.BackColor = Color.FromArgb(51, 51, 51);
                        // GridColor is assigned inside the loop, so with no nodes the grid color
                        // stays unchanged for this style.
                        dgvPrices.GridColor = Color.FromArgb(65, 65, 65);
                    }
                    break;
                // A null or unknown style lands here, with white node backgrounds and a blue
                // selection color.
                default:
                    dgvPrices.BackgroundColor = Color.FromArgb(208, 208, 208);
                    dgvPrices.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
                    dgvPrices.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
                    dgvPrices.GridColor = Color.FromArgb(65, 65, 65);
                    foreach (TreeGridNode tgNode in dgvPrices.Nodes)
                    {
                        // Cell Style
                        tgNode.DefaultCellStyle.BackColor = Color.White;
                        tgNode.DefaultCellStyle.SelectionBackColor = Color.FromArgb(51, 153, 255);

                        tgNode.DefaultCellStyle.ForeColor = Color.Black;
                        tgNode.DefaultCellStyle.SelectionForeColor = Color.Black;
                    }
                    break;
            }
        }
    }
}
