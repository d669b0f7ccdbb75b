/*
 * Hosts a chart or data panel moved out of the main window and keeps the main window aware of it.
 * While open, the hosted control stays in _client and the container it came from stays in
 * _myParent, whose top-level control is cast to frmMain. On activation the form makes its chart
 * the main window's active chart and marks the panel as popped out. Key presses reach the form
 * first and are routed to chart deletion or to the main window's order menus. On closing, the
 * hosted control is handed back to _myParent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Nevron.UI.WinForm.Controls;

namespace GALNOTIA
{
    public class frmPopoutChart : NForm
    {
        #region variables
        /// <summary>
        /// Container the hosted control is returned to on close. Its TopLevelControl is the frmMain
        /// used for the active chart and the order menus.
        /// </summary>
        public Control _myParent;
        /// <summary>
        /// Hosted panel. Its Name, either "ctlChart" or "ctlData", decides which cast and which
        /// bookkeeping apply.
        /// </summary>
        public Control _client;
        private System.ComponentModel.IContainer components;

        #endregion

        public frmPopoutChart()
        {
            InitializeComponent();
            FileInfo fileinfo = new FileInfo(Global.IconPath);

            // Without the icon file the form keeps its default icon instead of failing.
            if (fileinfo.Exists)
            {
                this.Icon = Icon.ExtractAssociatedIcon(Global.IconPath);
            }
        }
        /// <summary>
        /// Clears the chart's PoppedOut flag, then reparents the first child to _myParent, which
        /// moves it out of this form's Controls before the form goes away.
        /// </summary>
        private void frmPopoutChart_FormClosing(object sender, FormClosingEventArgs e)
        {
            if ((_client != null))
            {
                if (_client.Name == "ctlChart")
                    (_client as ctlChart).PoppedOut = false;
                else if (_client.Name == "ctlData")
                    (_client as ctlData).PoppedOut = false;
            }

            if ((_myParent != null) && (this.Controls[0] != null))
            {
                // The first child's Parent is this form, so this compares the form's own Text. A
                // popout titled "Default MW" also clears Global.DefaultMwPopout.
                if (this.Controls[0].Parent.Text == "Default MW")
                {
                    Global.DefaultMwPopout = false;
                }
                this.Controls[0].Parent = _myParent;
            }
        }

        /// <summary>
        /// Each activation makes a hosted chart the active chart and enables its controls.
        /// PopoutForm and PoppedOut are set only while PoppedOut is false, so later activations
        /// leave them unchanged. A ctlData panel gets only that popout bookkeeping.
        /// </summary>
        private void frmPopoutChart_Activated(object sender, EventArgs e)
        {
            if ((_myParent != null))
            {
                frmMain f = (frmMain)_myParent.TopLevelControl;
                if (f != null)
                {
                    if ((_client != null))
                    {
                        if (_client.Name == "ctlChart")
                        {
                            f.m_ActiveChart = (ctlChart)_client;
                            f.m_ActiveChart.EnableControls(true);

                            ctlChart C = _client as ctlChart;

                            if (C != null)
                            {
                                if (!(C.PoppedOut))
                                {
                                    C.PopoutForm = this;
                                    C.PoppedOut = true;
                                }
                            }
                        }
                        else if (_client.Name == "ctlData")
                        {
                            ctlData ctl = _client as ctlData;

                            if (ctl != null)
                            {
                                if ((!ctl.PoppedOut))
                                {
                                    ctl.PopoutForm = this;
                                    ctl.PoppedOut = true;
                                }
                            }
                        }
                    }

                }
             }
        }

        private void frmPopoutChart_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs before the focused child sees the key because KeyPreview is true in
        /// InitializeComponent.
        /// </summary>
        private void frmPopoutChart_KeyDown(object sender, KeyEventArgs e)
        {
            frmMain f = (frmMain) ( _myParent.TopLevelControl);
            if (e.KeyCode == Keys.Delete)
            {


                if (_myParent == null)
                {
                    return;
                }
                if (f == null)
                {
                    return;
                }
                if ((_client == null))
                {
                    return;
                }
                if ( _client.Name != "ctlChart" )
                {
                    return;
                }

                // Copies the chart's selected key and type onto the active chart so DeleteObject
                // acts on the drawing currently selected in StockChartX1.
                f.m_ActiveChart.m_name = f.m_ActiveChart.StockChartX1.SelectedKey;
                f.m_ActiveChart.m_objectType = (int) f.m_ActiveChart.StockChartX1.SelectedType;

                if (f.m_ActiveChart != null)
                {
                    if (f.m_ActiveChart.StockChartX1 != null)
                    {
                        f.m_ActiveChart.DeleteObject();
                    }
                }


            }
            else if ((e.KeyCode == Keys.Q & (e.Modifiers == Keys.Control)))
            {
                if (f != null)
                {
                    // The hotkeys click main-window menu items, so they run the same handlers as
                    // choosing those menus.
                    f.mnuViewQuickOrder.PerformClick();
                }
            }
            else if ((e.KeyCode == Keys.F1 & e.Modifiers != Keys.Shift))
            {
                // Every modifier set except exactly Shift lands here. For example, Ctrl+F1 or
                // Shift+Ctrl+F1 opens a buy order, and only a lone Shift reaches the cover branch
                // below.
                if (f != null)
                {
                    f.mnuBuyorder.PerformClick();
                }
            }
            else if ((e.KeyCode == Keys.F2 & e.Modifiers != Keys.Shift))
            { 
                if (f != null)
                {
                    f.mnuSellOrder.PerformClick();
                }
            }
            else if ((e.KeyCode == Keys.F1 & e.Modifiers == Keys.Shift))
            {
                if (f != null)
                {
                    f.mnuCoverOrderBuy.PerformClick();
                }
            }
            else if ((e.KeyCode == Keys.F2 & (e.Modifiers == Keys.Shift)))
            {
                if (f != null)
                {
                    f.mnuCoverOrderSell.PerformClick();
                }
            }
            else if ((e.KeyCode == Keys.F3 & (e.Modifiers == Keys.Shift)))
            {
                // F3 and F4 act only with a lone Shift. Unshifted they match no branch and do
                // nothing.
                if (f != null)
                {
                    f.mnuBracketOrderBuy.PerformClick();
                }
            }
            else if ((e.KeyCode == Keys.F4 & (e.Modifiers == Keys.Shift)))
            {
                if (f != null)
                {
                    f.mnuBracketOrderSell.PerformClick();
                }
            }

        }

        #region windows code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// KeyPreview set here is what routes key presses through frmPopoutChart_KeyDown.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPopoutChart));
            this.SuspendLayout();
            // 
            // frmPopoutChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(605, 419);
            this.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.Name = "frmPopoutChart";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Chart";
            this.TopMost = false;
            this.Activated += new System.EventHandler(this.frmPopoutChart_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPopoutChart_FormClosing);
            this.Load += new System.EventHandler(this.frmPopoutChart_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmPopoutChart_KeyDown);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
