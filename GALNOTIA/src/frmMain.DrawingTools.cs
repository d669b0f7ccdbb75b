/*
 * Menu and toolbar handlers on the main form act on the active chart. They start drawing tools and
 * trade markers, export or import Excel data, and forward fixed toolbar commands to the chart's
 * own menu items. They also save and load chart templates. Nearly every handler returns at once
 * when m_ActiveChart is null, so no chart work runs without a focused chart. Template saving runs
 * in a fixed order. FolderPath fills _drawingpath, _folderName and _newbarsize.
 * SaveTemplateMtFnViesScrip then reads those fields to build file names and appends the chart's
 * indicator list to the general template it has just written.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using PiCHARTLib;
using System.ServiceModel;
using Nevron.UI;
using Nevron.UI.WinForm.Docking;
using System.Net.Sockets;
using System.Management;

namespace GALNOTIA
{
	public partial class frmMain : NForm
	{
		#region All Private Void

		/// <summary>
		/// Places a Buy marker. Unlike the drawing handlers below, it does not set
		/// DrawingLineStudy.
		/// </summary>
		private void mnuBuySymbol_Click(object sender, CommandEventArgs e)
		{
		   if( m_ActiveChart == null )
				return;
          	HandleDrawingsCrosshair();
			// The name suffix is the number of channelUp objects on the chart, not a timestamp.
			// With 3 such objects the marker is named "Buy 3", so the same name can come back if
			// that count does not change.
			String openText = "Buy " + Convert.ToString(m_ActiveChart.StockChartX1.GetObjectCount(ObjectType.channelUp));
			// The second argument is the numeric tool code that DrawobjectTool acts on. Buy, Sell
			// and Exit use 15, 16 and 17.
			m_ActiveChart.DrawobjectTool(openText,15);	
		}
		private void mnuSellSymbol_Click(object sender, CommandEventArgs e)
		{
		   if( m_ActiveChart == null )
				return;
          	HandleDrawingsCrosshair();
			// Sell uses the same channelUp-count suffix as Buy, so a Buy and a Sell placed at the
			// same count get different names only through their prefixes.
			String closeText = "Sell " + Convert.ToString(m_ActiveChart.StockChartX1.GetObjectCount(ObjectType.channelUp));
			m_ActiveChart.DrawobjectTool(closeText,16);
		}
		private void mnuExitSymbol_Click(object sender, CommandEventArgs e)
		{
		   if( m_ActiveChart == null )
				return;
          	HandleDrawingsCrosshair();
			// Exit follows the Buy and Sell pattern, with its own prefix and tool code 17.
			String closeText = "Exit " + Convert.ToString(m_ActiveChart.StockChartX1.GetObjectCount(ObjectType.channelUp));
			m_ActiveChart.DrawobjectTool(closeText,17);
		}
		

		#region Insert All Drawings
				
			/// <summary>
			/// Every drawing handler in this region follows the same three steps: the crosshair
			/// call, setting DrawingLineStudy, then DrawobjectTool with a name and a tool code.
			/// Only the prefix and the code differ between handlers.
			/// </summary>
			private void mnuTrendLine_Click(object sender, CommandEventArgs e)
			{
				 if( m_ActiveChart == null )
					return;
	        	HandleDrawingsCrosshair();
				m_ActiveChart.DrawingLineStudy=true;
				// Appending DateTime.Now.Ticks gives a name such as "Trendline" followed by
				// digits, so clicks at different clock ticks produce different object names.
				String openText = "Trendline" + DateTime.Now.Ticks.ToString();
				m_ActiveChart.DrawobjectTool(openText,1);	
			}

			private void mnuEllipse_Click(object sender, CommandEventArgs e)
			{
				 if( m_ActiveChart == null )
					return;
	        	HandleDrawingsCrosshair();
				m_ActiveChart.DrawingLineStudy=true;
				String openText = "Ellipse" + DateTime.Now.Ticks.ToString();
				m_ActiveChart.DrawobjectTool(openText,2);
			}
			private void mnuSpeedLines_Click(object sender, CommandEventArgs e)
			{
				 if( m_ActiveChart == null )
				   return;
				HandleDrawingsCrosshair();
				m_ActiveChart.DrawingLineStudy=true;
				String openText = "SpeedLines" + DateTime.Now.Ticks.ToString();
				m_ActiveChart.DrawobjectTool(openText,3);
			}
			private void mnuGannFan_Click(object sender, CommandEventArgs e)
			{
				 if( m_ActiveChart == null )
					return;
	        	HandleDrawingsCrosshair();
				m_ActiveChart.DrawingLineStudy=true;
				String openText = "GannFan" + DateTime.Now.Ticks.ToString();
				m_ActiveChart.DrawobjectTool(openText,4);
			}
			private void mnuFibonacciRetracements_Click(object sender, CommandEventArgs e)
			{
				 if( m_ActiveChart == null )
					return;
	        	HandleDrawingsCrosshair();
				m_ActiveChart.DrawingLineStudy=true;
				String openText = "FibonacciRetracement" + DateTime.Now.Ticks.ToString();
				// The codes are not in menu order. Retracements pass 6 and Arcs pass 5, so match
				// each handler by its code, not by its position.
				m_ActiveChart.DrawobjectTool(openText,6);
			}
			private void mnuFibonacciArcs_Click(object sender, CommandEventArgs e)
			{
				 if( m_ActiveChart == null )
					return;
	        	HandleDrawingsCrosshair();
				m_ActiveChart.DrawingLineStudy=true;
				String openText = "FibonacciArcs" + DateTime.Now.Ticks.ToString();
				m_ActiveChart.DrawobjectTool(openText,5);
			}
			private void mnuFibonacciFan_Click(object sender, CommandEventArgs e)
			{
				 if( m_ActiveChart == null )
					return;
	        	HandleDrawingsCrosshair();
				m_ActiveChart.DrawingLineStudy=true;
				String openText = "FibonacciFan" + DateTime.Now.Ticks.ToString();
				m_ActiveChart.DrawobjectTool(openText,7);
			}
			private void mnuFibonacciTimeZones_Click(object sender, CommandEventArgs e)
			{
				 if( m_ActiveChart == null )
					return;
	        	HandleDrawingsCrosshair();
				m_ActiveChart.DrawingLineStudy=true;
				String openText = "FibonacciTimeZones" + DateTime.Now.Ticks.ToString();
				m_ActiveChart.DrawobjectTool(openText,8);
			}
			private void mnuTironeLevels_Click(object sender, CommandEventArgs e)
			{
				 if( m_ActiveChart == null )
					return;
	        	HandleDrawingsCrosshair();
				m_ActiveChart.DrawingLineStudy=true;
				String openText = "TironeLevels" + DateTime.Now.Ticks.ToString();
				m_ActiveChart.DrawobjectTool(openText,9);
			}
			private void mnuQuadrantLines_Click(object sender, CommandEventArgs e)
			{
				 if( m_ActiveChart == null )
					return;
				 HandleDrawingsCrosshair();
				 m_ActiveChart.DrawingLineStudy=true;
				 // The name prefix is spelled "QaudrantLines". Any lookup by name must use that
				 // exact spelling.
				 String openText = "QaudrantLines" + DateTime.Now.Ticks.ToString();
				 m_ActiveChart.DrawobjectTool(openText,10);
			}
			private void mnuRaffRegression_Click(object sender, CommandEventArgs e)
			{
				 if( m_ActiveChart == null )
					return;
	        	HandleDrawingsCrosshair();
				m_ActiveChart.DrawingLineStudy=true;
				String openText = "RaffRegression" + DateTime.Now.Ticks.ToString();
				m_ActiveChart.DrawobjectTool(openText,11);
			}
			private void mnuErrorChannels_Click(object sender, CommandEventArgs e)
			{
				 if( m_ActiveChart == null )
					return;
	        	HandleDrawingsCrosshair();
				m_ActiveChart.DrawingLineStudy=true;
				String openText = "ErrorChannels" + DateTime.Now.Ticks.ToString();
				m_ActiveChart.DrawobjectTool(openText,12);
			}
			private void mnuRectangle_Click(object sender, CommandEventArgs e)
			{
				 if( m_ActiveChart == null )
					return;
	        	HandleDrawingsCrosshair();
				m_ActiveChart.DrawingLineStudy=true;
				String openText = "Rectangle" + DateTime.Now.Ticks.ToString();
				m_ActiveChart.DrawobjectTool(openText,13);
			}

			private void mnuFreehand_Click(object sender, CommandEventArgs e)
			{
				 if( m_ActiveChart == null )
					return;
	        	HandleDrawingsCrosshair();
				m_ActiveChart.DrawingLineStudy=true;
				String openText = "FreehandDrawings" + DateTime.Now.Ticks.ToString();
				// Freehand drawing uses code 14, the last drawing code before the marker codes 15
				// to 17 used above.
				m_ActiveChart.DrawobjectTool(openText,14);
			}


			#endregion

		/// <summary>
		/// Both export handlers call the same ExportToExcel on the active chart, so the menu entry
		/// and the toolbar entry behave the same.
		/// </summary>
		private void mnuFileExport_Click(object sender, CommandEventArgs e)
		{
			if( m_ActiveChart == null )
				 return;	
			m_ActiveChart.ExportToExcel();
		}

		private void mnuExcel_Click(object sender, CommandEventArgs e)
		{
			if( m_ActiveChart == null )
				 return;	
			m_ActiveChart.ExportToExcel();
		}

		/// <summary>
		/// Needs m_ctlData, not an active chart, because the import opens a new chart window
		/// instead of changing the current one.
		/// </summary>
		private void mnuFileImportExcel_Click(object sender, CommandEventArgs e)
		{
			if( m_ctlData == null )
				return;	
           // The chart is built first, and the code then tests _objWorksheet to see whether the
           // import produced a worksheet.
           ctlChart chart = new ctlChart(this, m_ctlData, "Excel Chart",true);
		   // A null worksheet leads to the else branch. That branch disposes the control, so it is
		   // never added to the dock manager.
		   if(chart._objWorksheet != null)
		   {
		      chart.Dock = System.Windows.Forms.DockStyle.Fill;
              // The menu version hides the quick-order panel. The toolbar version below leaves it
              // visible.
              chart.QuickOrderNPanel.Visible = false;
              NUIDocument _document = new NUIDocument("Excel Chart",-1, chart);  
              this.m_DockManager.DocumentManager.AddDocument(_document);  
              // Storing the created document on the chart links the control to its dock tab.
              chart.document = _document ;
		   }
		   else
		   {
		      chart.Dispose();
		   }
		}

		/// <summary>
		/// Same flow as mnuFileImportExcel_Click, except that the quick-order panel is left as the
		/// chart creates it.
		/// </summary>
		private void cmdImportExcel_Click(object sender, CommandEventArgs e)
		{
		  if( m_ctlData == null )
				return;	
           ctlChart chart = new ctlChart(this, m_ctlData, "Excel Chart",true);
		   if(chart._objWorksheet != null)
		   {
		     chart.Dock = System.Windows.Forms.DockStyle.Fill;
             NUIDocument _document = new NUIDocument("Excel Chart",-1, chart);  
             this.m_DockManager.DocumentManager.AddDocument(_document);  
             chart.document = _document ;
          }
		   else
		   {
		      chart.Dispose();
		   }

		}

        /// <summary>
        /// The fixed toolbar commands run the active chart's own menu items through PerformClick,
        /// so their logic lives only in the chart's menu handlers.
        /// </summary>
        private void cmdSearchScripFixed_Click(object sender, CommandEventArgs e)
        {
            if (m_ActiveChart == null)
                return;
            this.m_ActiveChart.mnuViewScrip.PerformClick();
        }

        private void cmdMTFCFixed_Click(object sender, CommandEventArgs e)
        {
            if (m_ActiveChart == null)
                return;
            this.m_ActiveChart.mnuMTFC.PerformClick();
        }
        private void cmdStudyFixed_Click(object sender, CommandEventArgs e)
        {
            if (m_ActiveChart == null)
                return;
            this.m_ActiveChart.mnuTechAnalysis.PerformClick();
        }
        private void cmdChartTypeFixed_Click(object sender, CommandEventArgs e)
        {
            if (m_ActiveChart == null)
                return;
            this.m_ActiveChart.mnuPriceStyleChart.PerformClick();
        }

        private void cmdHorzLineFixed_Click(object sender, CommandEventArgs e)
        {
            if (m_ActiveChart == null)
                return;
            // The horizontal line is the one fixed command that calls a chart method directly
            // instead of clicking a chart menu item.
            m_ActiveChart.DrawHorzLine(true);
        }
        private void cmdVertLineFixed_Click(object sender, CommandEventArgs e)
        {
            if (m_ActiveChart == null)
                return;
            m_ActiveChart.mnuVertLine.PerformClick();
        }


        /// <summary>
        /// Turns off every chart-dependent toolbar command. The list must match EnableToolBarItem
        /// item for item, or a button can be left stuck in one state.
        /// </summary>
        internal void DisableToolBarItem()
        {
            this.cmdSearchScripFixed.Enabled = false;
            this.cmdMTFCFixed.Enabled = false;
            this.cmdDayFixed.Enabled = false;
            this.cmdStudyFixed.Enabled = false;
            this.cmdChartTypeFixed.Enabled = false;


            this.cmdTrendLine.Enabled = false;
            this.cmdEllipse.Enabled = false;
            this.cmdSpeedLines.Enabled = false;
            this.cmdGannFan.Enabled = false;
            this.cmdFibFan.Enabled = false;
            this.cmdFibRetracements.Enabled = false;
            this.cmdFibTimeZones.Enabled = false;
            this.cmdFibonacciArcs.Enabled = false;
            this.cmdTironeLevels.Enabled = false;
            this.cmdQuadLines.Enabled = false;
            this.cmdFreeHandDrawing.Enabled = false;
            this.cmdRaffRegression.Enabled = false;
            this.cmdRectangle.Enabled = false;
            this.cmdErrorChannel.Enabled = false;
            this.cmdBuySymbolFixed.Enabled = false;
            this.cmdSellSymbolFixed.Enabled = false;
            this.cmdExitSymbolFixed.Enabled = false;
            this.cmdTextFixed.Enabled = false;

            this.cmdScrollLeft.Enabled = false;
            this.cmdScrollRight.Enabled = false;
            this.cmdZoomIn.Enabled = false;
            this.cmdZoomOut.Enabled = false;
            this.cmdTemplate.Enabled = false;
            this.cmdDelete.Enabled = false;
        }

        /// <summary>
        /// Mirror of DisableToolBarItem. Any toolbar command added to one list must be added to the
        /// other.
        /// </summary>
        internal void EnableToolBarItem()
        {
            this.cmdSearchScripFixed.Enabled = true;
            this.cmdMTFCFixed.Enabled = true;
            this.cmdDayFixed.Enabled = true;
            this.cmdStudyFixed.Enabled = true;
            this.cmdChartTypeFixed.Enabled = true;


            this.cmdTrendLine.Enabled = true;
            this.cmdEllipse.Enabled = true;
            this.cmdSpeedLines.Enabled = true;
            this.cmdGannFan.Enabled = true;
            this.cmdFibFan.Enabled = true;
            this.cmdFibRetracements.Enabled = true;
            this.cmdFibTimeZones.Enabled = true;
            this.cmdFibonacciArcs.Enabled = true;
            this.cmdTironeLevels.Enabled = true;
            this.cmdQuadLines.Enabled = true;
            this.cmdFreeHandDrawing.Enabled = true;
            this.cmdRaffRegression.Enabled = true;
            this.cmdRectangle.Enabled = true;
            this.cmdErrorChannel.Enabled = true;
            this.cmdBuySymbolFixed.Enabled = true;
            this.cmdSellSymbolFixed.Enabled = true;
            this.cmdExitSymbolFixed.Enabled = true;
            this.cmdTextFixed.Enabled = true;

            this.cmdScrollLeft.Enabled = true;
            this.cmdScrollRight.Enabled = true;
            this.cmdZoomIn.Enabled = true;
            this.cmdZoomOut.Enabled = true;
            this.cmdTemplate.Enabled = true;
            this.cmdDelete.Enabled = true;
        }


		#region All Expand ComboFunctions
        private void cboPriceStyles_Click(object sender, CommandEventArgs e)
        {
        }

        private void cboIndicators_Click(object sender, CommandEventArgs e)
        {
        }

        #endregion
        /// <summary>
        /// Works out the drawing folder for the current time. It assumes an active document and an
        /// active chart, because both are dereferenced without checks.
        /// </summary>
        private void FolderPath()
        {
                NUIDocument doc = this.m_DockManager.DocumentManager.ActiveDocument;
                // Split() with no arguments splits on whitespace. Later code reads _newbarsize[1],
                // so the document title must contain at least two whitespace-separated words.
                this._newbarsize = doc.Text.Split();
                string timeStamp = m_ActiveChart.TimeNow.ToString();
                // Slashes and colons are removed because they cannot appear in a Windows folder
                // name. What remains depends on how the current culture formats the time.
                timeStamp = timeStamp.Replace("/", "");
                timeStamp = timeStamp.Replace(":", "");
                // The result must have at least two whitespace-separated pieces, since
                // _folderName[0] and _folderName[1] are both read. Fewer pieces throw
                // IndexOutOfRangeException.
                _folderName = timeStamp.Split();
                // The folder name joins the first two time pieces with an underscore, under
                // Res\Drawings below the application folder.
                _drawingpath = Application.StartupPath + "\\Res\\Drawings\\" + _folderName[0] + "_" + _folderName[1];
        }

        #region Save Template

		/// <summary>
		/// Saves the active chart's templates in one of three modes, tested in this order:
		/// MultiframeFlag, then ChangeScripFlag, then savecharttodisk. If none is set, it returns
		/// without writing anything. Any exception is reported in a message box.
		/// </summary>
		internal void SaveTemplateMtFnViesScrip()
		{
			if( m_ActiveChart == null )
				return;	
			// FolderPath must run first, because every branch reads _drawingpath or _newbarsize
			// that it sets.
			FolderPath();

			try{
					#region Save Template For Scrip
						string horzvertpath = "";
						// In multiframe mode, file names start with "MF_" followed by exchange and
						// token. The .hrz line file leaves out the bar size, so all bar sizes of
						// one contract share it.
						if(m_ActiveChart.MultiframeFlag)
						{
						   if (Directory.Exists(_drawingpath) == false)
						   {
								  Directory.CreateDirectory(_drawingpath);
								  // In a newly created folder, the bar size comes from the chart's
								  // m_BarSize.
								  this._pathNamedrawing = _drawingpath + "\\MF_" + m_ActiveChart._contract.Exchange + "_" + m_ActiveChart._contract.Token + "_" + m_ActiveChart.m_BarSize;
								  horzvertpath = _drawingpath + "\\MF_" + m_ActiveChart._contract.Exchange + "_" + m_ActiveChart._contract.Token ;
								  m_ActiveChart.StockChartX1.SaveGeneralTemplate(_pathNamedrawing + ".sct");
								  this._fileName = _pathNamedrawing + ".sct";
								  m_ActiveChart.HorzvertlinesWrite(horzvertpath + ".hrz");
								  if(string.IsNullOrEmpty(_pathNamedrawing))
														  return;
								  m_ActiveChart.StockChartX1.SaveObjectTemplate(_pathNamedrawing);
						   }
						   else
						   {
								  // In an existing folder, the bar size is the second word of the
								  // active document's title, not m_BarSize, so the two can differ.
								  this._pathNamedrawing = (_drawingpath + "\\MF_" + m_ActiveChart._contract.Exchange + "_" + m_ActiveChart._contract.Token + "_" + _newbarsize[1]);
								  horzvertpath = _drawingpath + "\\MF_" + m_ActiveChart._contract.Exchange + "_" + m_ActiveChart._contract.Token ;
								  m_ActiveChart.HorzvertlinesWrite(horzvertpath + ".hrz");
								  if(string.IsNullOrEmpty(_pathNamedrawing))
													  return;
								  // Both branches of these File.Exists tests make the same call,
								  // so the file is written whether or not it already exists.
								  if(File.Exists(_pathNamedrawing))
								  {
									  m_ActiveChart.StockChartX1.SaveObjectTemplate(_pathNamedrawing);
								  }
								  else
								  {
									  m_ActiveChart.StockChartX1.SaveObjectTemplate(_pathNamedrawing);
								  }
								  if(File.Exists(_pathNamedrawing + ".sct"))
								  {
									 m_ActiveChart.StockChartX1.SaveGeneralTemplate(_pathNamedrawing + ".sct");
									 this._fileName = _pathNamedrawing + ".sct";
								  }
								  else
								  {
									  m_ActiveChart.StockChartX1.SaveGeneralTemplate(_pathNamedrawing + ".sct");
									  this._fileName = _pathNamedrawing + ".sct";
								  }
						   }
						}
						else if(m_ActiveChart.ChangeScripFlag)
						{
							if (Directory.Exists(_drawingpath) == false)
							{
								   Directory.CreateDirectory(_drawingpath);
								   m_ActiveChart.StockChartX1.SaveGeneralTemplate(_drawingpath + "\\Template.sct");
								   this._fileName = _drawingpath + "\\Template.sct";
								   // Object templates here use an "SC_" prefix with exchange and
								   // token and no bar size. The .hrz file shares the same base
								   // path.
								   this._pathNamedrawing = _drawingpath + "\\SC_" + m_ActiveChart._contract.Exchange + "_" + m_ActiveChart._contract.Token ;
								   horzvertpath = _pathNamedrawing;
								   m_ActiveChart.HorzvertlinesWrite(horzvertpath + ".hrz");
								   if(string.IsNullOrEmpty(_pathNamedrawing))
														   return;
								   m_ActiveChart.StockChartX1.SaveObjectTemplate(_pathNamedrawing);
							}
							else
							{
									 m_ActiveChart.StockChartX1.SaveGeneralTemplate(_drawingpath + "\\Template.sct");
									 this._fileName = _drawingpath + "\\Template.sct";
									 this._pathNamedrawing = _drawingpath + "\\SC_" + m_ActiveChart._contract.Exchange + "_" + m_ActiveChart._contract.Token ;
									 horzvertpath = _pathNamedrawing;
									 m_ActiveChart.HorzvertlinesWrite(horzvertpath + ".hrz");
								 if(string.IsNullOrEmpty(_pathNamedrawing))
													  return;
								 if(File.Exists(_pathNamedrawing))
								 {
									 m_ActiveChart.StockChartX1.SaveObjectTemplate(_pathNamedrawing);
								 }
								 else
								 {
									 m_ActiveChart.StockChartX1.SaveObjectTemplate(_pathNamedrawing);
								 }
							}
						}
						else if(savecharttodisk)
						{
						        string horzvertpathOnlyChart = _savefolder +  "\\LD_" + m_ActiveChart._contract.Exchange + "_" + m_ActiveChart._contract.Token ;
								// MfBarSize takes priority when it is non-zero. Otherwise
								// m_BarSize is used. For example, MfBarSize 0 with m_BarSize 5
								// gives a name ending in "_5".
								if(m_ActiveChart.MfBarSize == 0 )
							    {
					  				  this._pathNamedrawing = (_savefolder + "\\LD_" + m_ActiveChart._contract.Exchange + "_" + m_ActiveChart._contract.Token + "_" + m_ActiveChart.m_BarSize);
								}
								else
								{
								      this._pathNamedrawing = (_savefolder + "\\LD_" + m_ActiveChart._contract.Exchange + "_" + m_ActiveChart._contract.Token + "_" + m_ActiveChart.MfBarSize);
							    }
								if (Directory.Exists(_savefolder) == false)
								 {
										 Directory.CreateDirectory(_savefolder);
										 
										 m_ActiveChart.StockChartX1.SaveGeneralTemplate(_pathNamedrawing + ".sct");
										 this._fileName = _pathNamedrawing + ".sct";
										 m_ActiveChart.HorzvertlinesWrite(horzvertpathOnlyChart + ".hrz");
										 if(string.IsNullOrEmpty(_pathNamedrawing))
																return;
										 // The object template goes to the path without the bar
										 // size, while the general template uses _pathNamedrawing,
										 // which has it. The two files therefore have different
										 // base names.
										 m_ActiveChart.StockChartX1.SaveObjectTemplate(horzvertpathOnlyChart);
								 }
								 else
								 {
									 m_ActiveChart.HorzvertlinesWrite(horzvertpathOnlyChart + ".hrz");
									if(string.IsNullOrEmpty(_pathNamedrawing))
									{
													  return;
									}
									if(File.Exists(horzvertpathOnlyChart))
									{
									  m_ActiveChart.StockChartX1.SaveObjectTemplate(horzvertpathOnlyChart);
									}
									else
									{
									  m_ActiveChart.StockChartX1.SaveObjectTemplate(horzvertpathOnlyChart);
									}
									if(File.Exists(_pathNamedrawing + ".sct"))
									{
										 m_ActiveChart.StockChartX1.SaveGeneralTemplate(_pathNamedrawing + ".sct");
										 this._fileName = _pathNamedrawing + ".sct";
									}
									else
									{
										m_ActiveChart.StockChartX1.SaveGeneralTemplate(_pathNamedrawing + ".sct");
										this._fileName = _pathNamedrawing + ".sct";
									}
							   }
						}
						else
							return;
						// Appends to the general template whose path was just stored in _fileName.
						// File.AppendText creates the file if it is missing.
						using (StreamWriter sw = File.AppendText(this._fileName))
						{
							string log = "\r\n";
							log = log + "AddedIndicatorInTemplate" + "\r\n";
							List<string> _indicatorNames = new List<string>();
							// Nothing is appended when no indicators were added, so the template
							// then has no indicator section.
							if(m_ActiveChart.addedIndicatorMap.Count != 0)
							{
								foreach(string keys in m_ActiveChart.addedIndicatorMap.Keys)
								{
									 _indicatorNames.Add(keys);
								}
								for (int j = 0; j < _indicatorNames.Count; j++)
								{
									// Produces a blank line, the marker line, then one key per
									// line. Keys "RSI" and "MACD" give
									// "\r\nAddedIndicatorInTemplate\r\nRSI\r\nMACD\r\n".
									log = log + _indicatorNames[j] + "\r\n";
								}
								sw.Write(log);
								sw.Close();
							}
						
						}
					#endregion
				}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
        #endregion


		#region SaveFile
		/// <summary>
		/// Saves a general template to a path the user chooses. It copies the chart's drawn objects
		/// only when there are any. Any exception is discarded and nothing is shown.
		/// </summary>
		private void mnuFileSaveTemplate_Click(object sender, CommandEventArgs e)
		{
			 if( m_ActiveChart == null )
					return;
			 try
			 {
				 #region Save Template
					// The general template is written to the path returned by SaveDialog. The
					// indicator list below is appended to templateFileName, not to that return
					// value.
					m_ActiveChart.StockChartX1.SaveGeneralTemplate(SaveDialog("Chart Template|*.sct",""));
					this._fileName = templateFileName;
					// A count above zero for objTemplate records means the chart holds objects
					// worth saving alongside the template.
					if(m_ActiveChart.StockChartX1.GetObjectEndRecord(ObjectType.objTemplate,"key") > 0)
					{
						string[] filename;
						// Splits on both separator kinds and keeps the last piece. For
						// "C:\t\my.sct" the copy goes to Res\Data\Draw\my.sct and its lines go to
						// my.sct.hrz.
						filename = _fileName.Split('\\', '/');
						int count = filename.Length - 1;
						string Newfilename = Application.StartupPath + "\\Res\\Data\\Draw\\" + filename[count];
						if (Directory.Exists(Application.StartupPath + "\\Res\\Data\\Draw\\") == false)
						{
							   Directory.CreateDirectory(Application.StartupPath + "\\Res\\Data\\Draw\\");
						}
								if(string.IsNullOrEmpty(Newfilename))
												return;
						m_ActiveChart.StockChartX1.SaveObjectTemplate(Newfilename);
						m_ActiveChart.HorzvertlinesWrite(Newfilename + ".hrz");
					}
					// Uses the same indicator-list format as SaveTemplateMtFnViesScrip, so both
					// kinds of saved template read back the same way.
					using (StreamWriter sw = File.AppendText(this._fileName))
						{
							string log = "\r\n";
							log = log + "AddedIndicatorInTemplate" + "\r\n";
							List<string> _indicatorNames = new List<string>();
							if(m_ActiveChart.addedIndicatorMap.Count != 0)
							{
								foreach(string keys in m_ActiveChart.addedIndicatorMap.Keys)
								{
									 _indicatorNames.Add(keys);
								}
								for (int j = 0; j < _indicatorNames.Count; j++)
								{
									log = log + _indicatorNames[j] + "\r\n";
								}
								sw.Write(log);
								sw.Close();
							}
						
						}
			    #endregion

			 }
			 catch(Exception)
			 {
			 }
		}
		#endregion
		/// <summary>
		/// Loads a general template into the active chart. An empty path, such as from a cancelled
		/// dialog, returns without loading.
		/// </summary>
		private void cmdTemplate_Click(object sender, CommandEventArgs e)
		{
			if( m_ActiveChart == null )
					   return;
			 string template = OpenDialog("Chart Template|*.sct","");
			 if(string.IsNullOrEmpty(template))
						   return;
			 m_ActiveChart.StockChartX1.LoadGeneralTemplate(template);
		}

		#endregion
	}
}
