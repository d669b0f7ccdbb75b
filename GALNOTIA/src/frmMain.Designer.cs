using Nevron.UI.WinForm.Controls;

namespace GALNOTIA
{
    public partial class frmMain : Nevron.UI.WinForm.Controls.NForm
    {
        public void UpdateStyle(bool loadlayout = true)
        {
            m_Style = Properties.Settings.Default.Style;
            NPalette nPalette = null;
            if (m_Style == "")
            {
                m_Style = "WindowsDefault";
            }

            mnuAppOfficeSilver.Checked = false;
            mnuVista.Checked = false;
            mnuAppStandard.Checked = false;
            mnuAppOffice2007.Checked = false;
            mnuCustomTheme.Checked = false;
            try
            {
                if (m_Style == "Office2007Blue")
                {
                    nDockingToolbar3.ImageList = blueImageList;
                    nDockingToolbar5.ImageList = blueChartIcons;
                    nDockingToolbar2.ImageList = blueImageList1;
                    cmdDayFixed.Properties.ImageList = blueChartIcons;
                    cmdTrendLine.Properties.ImageList = blueChartIcons;
                    cmdEllipse.Properties.ImageList = blueChartIcons;
                    cmdErrorChannel.Properties.ImageList = blueChartIcons;
                    cmdSpeedLines.Properties.ImageList = blueChartIcons;
                    cmdGannFan.Properties.ImageList = blueChartIcons;
                    cmdFibFan.Properties.ImageList = blueChartIcons;
                    cmdFibonacciArcs.Properties.ImageList = blueChartIcons;
                    cmdFibRetracements.Properties.ImageList = blueChartIcons;
                    cmdFibTimeZones.Properties.ImageList = blueChartIcons;
                    cmdRectangle.Properties.ImageList = blueChartIcons;
                    cmdFreeHandDrawing.Properties.ImageList = blueChartIcons;
                    cmdTironeLevels.Properties.ImageList = blueChartIcons;
                    cmdRaffRegression.Properties.ImageList = blueChartIcons;
                    cmdQuadLines.Properties.ImageList = blueChartIcons;
                    cmdZoomIn.Properties.ImageList = blueImageList1;
                    cmdZoomOut.Properties.ImageList = blueImageList1;
                    cmdScrollLeft.Properties.ImageList = blueImageList1;
                    cmdScrollRight.Properties.ImageList = blueImageList1;
                    cmdDelete.Properties.ImageList = blueImageList1;
                    cmdTemplate.Properties.ImageList = blueImageList1;
                    cmdTextFixed.Properties.ImageList = blueChartIcons;
                    cmdBuySymbolFixed.Properties.ImageList = blueChartIcons;
                    cmdSellSymbolFixed.Properties.ImageList = blueChartIcons;
                    cmdExitSymbolFixed.Properties.ImageList = blueChartIcons;
                    mnuFile.Properties.ImageList = blueImageList;
                    mnuFileLoadWorkspace.Properties.ImageList = blueImageList;
                    mnuFileSaveWorkspace.Properties.ImageList = blueImageList;
                    mnuOrderbook.Properties.ImageList = blueImageList;
                    mnuTradebook.Properties.ImageList = blueImageList;
                    mnuPredefinedWorkSpace.Properties.ImageList = blueImageList;
                    mnuFileImportExcel.Properties.ImageList = blueImageList;
                    mnuFileExport.Properties.ImageList = blueImageList;
                    mnuPosition.Properties.ImageList = blueImageList;
                    mnuRmsHoldings.Properties.ImageList = blueImageList;
                    mnuAccounts.Properties.ImageList = blueImageList;
                    mnuT1Holdings.Properties.ImageList = blueImageList;
                    mnuHelp.Properties.ImageList = blueImageList;
                    mnuContents.Properties.ImageList = blueImageList;
                    mnuData.Properties.ImageList = blueImageList;
                    mnuCreateChart.Properties.ImageList = blueImageList;
                    mnuAlert.Properties.ImageList = blueImageList;

                    mnuChart.Properties.ImageList = blueImageList1;
                    mnuZoomIn.Properties.ImageList = blueImageList1;
                    mnuZoomOut.Properties.ImageList = blueImageList1;
                    mnuScrollRight.Properties.ImageList = blueImageList1;
                    mnuScrollLeft.Properties.ImageList = blueImageList1;
                    mnuApplyTemplate.Properties.ImageList = blueImageList1;
                    mnuRemoveAllDrawing.Properties.ImageList = blueImageList1;

                    mnuTrendLine.Properties.ImageList = blueChartIcons;
                    mnuEllipse.Properties.ImageList = blueChartIcons;
                    mnuSpeedLines.Properties.ImageList = blueChartIcons;
                    mnuGannFan.Properties.ImageList = blueChartIcons;
                    mnuFibonacciArcs.Properties.ImageList = blueChartIcons;
                    mnuFibonacciRetracements.Properties.ImageList = blueChartIcons;
                    mnuFibonacciFan.Properties.ImageList = blueChartIcons;
                    mnuFibonacciTimeZones.Properties.ImageList = blueChartIcons;
                    mnuTironeLevels.Properties.ImageList = blueChartIcons;
                    mnuQuadrantLines.Properties.ImageList = blueChartIcons;
                    mnuRaffRegression.Properties.ImageList = blueChartIcons;
                    mnuErrorChannels.Properties.ImageList = blueChartIcons;
                    mnuRectangle.Properties.ImageList = blueChartIcons;
                    mnuFreehand.Properties.ImageList = blueChartIcons;
                    mnuText.Properties.ImageList = blueChartIcons;
                    mnuSellSymbol.Properties.ImageList = blueChartIcons;
                    mnuBuySymbol.Properties.ImageList = blueChartIcons;
                    mnuExitSymbol.Properties.ImageList = blueChartIcons;


                    curColorScheme = ColorScheme.Office2007Blue;
                    mnuAppOffice2007.Checked = true;
                    NUIManager.SetPredefinedFrame(PredefinedFrame.Office2007);


                }
                else if (m_Style == "Office2007Silver")
                {
                    nDockingToolbar3.ImageList = silverImageList;
                    nDockingToolbar5.ImageList = silverChartIcons;
                    nDockingToolbar2.ImageList = silverImageList1;
                    cmdDayFixed.Properties.ImageList = silverChartIcons;
                    cmdTrendLine.Properties.ImageList = silverChartIcons;
                    cmdEllipse.Properties.ImageList = silverChartIcons;
                    cmdErrorChannel.Properties.ImageList = silverChartIcons;
                    cmdSpeedLines.Properties.ImageList = silverChartIcons;
                    cmdGannFan.Properties.ImageList = silverChartIcons;
                    cmdFibFan.Properties.ImageList = silverChartIcons;
                    cmdFibonacciArcs.Properties.ImageList = silverChartIcons;
                    cmdFibRetracements.Properties.ImageList = silverChartIcons;
                    cmdFibTimeZones.Properties.ImageList = silverChartIcons;
                    cmdRectangle.Properties.ImageList = silverChartIcons;
                    cmdFreeHandDrawing.Properties.ImageList = silverChartIcons;
                    cmdTironeLevels.Properties.ImageList = silverChartIcons;
                    cmdRaffRegression.Properties.ImageList = silverChartIcons;
                    cmdQuadLines.Properties.ImageList = silverChartIcons;
                    cmdZoomIn.Properties.ImageList = silverImageList1;
                    cmdZoomOut.Properties.ImageList = silverImageList1;
                    cmdScrollLeft.Properties.ImageList = silverImageList1;
                    cmdScrollRight.Properties.ImageList = silverImageList1;
                    cmdDelete.Properties.ImageList = silverImageList1;
                    cmdTemplate.Properties.ImageList = silverImageList1;
                    cmdTextFixed.Properties.ImageList = silverChartIcons;
                    cmdBuySymbolFixed.Properties.ImageList = silverChartIcons;
                    cmdSellSymbolFixed.Properties.ImageList = silverChartIcons;
                    cmdExitSymbolFixed.Properties.ImageList = silverChartIcons;
                    mnuFile.Properties.ImageList = silverImageList;
                    mnuFileLoadWorkspace.Properties.ImageList = silverImageList;
                    mnuFileSaveWorkspace.Properties.ImageList = silverImageList;
                    mnuOrderbook.Properties.ImageList = silverImageList;
                    mnuTradebook.Properties.ImageList = silverImageList;
                    mnuPredefinedWorkSpace.Properties.ImageList = silverImageList;
                    mnuFileImportExcel.Properties.ImageList = silverImageList;
                    mnuFileExport.Properties.ImageList = silverImageList;
                    mnuPosition.Properties.ImageList = silverImageList;
                    mnuRmsHoldings.Properties.ImageList = silverImageList;
                    mnuAccounts.Properties.ImageList = silverImageList;
                    mnuT1Holdings.Properties.ImageList = silverImageList;
                    mnuHelp.Properties.ImageList = silverImageList;
                    mnuContents.Properties.ImageList = silverImageList;
                    mnuData.Properties.ImageList = silverImageList;
                    mnuCreateChart.Properties.ImageList = silverImageList;
                    mnuAlert.Properties.ImageList = silverImageList;

                    mnuChart.Properties.ImageList = silverImageList1;
                    mnuZoomIn.Properties.ImageList = silverImageList1;
                    mnuZoomOut.Properties.ImageList = silverImageList1;
                    mnuScrollRight.Properties.ImageList = silverImageList1;
                    mnuScrollLeft.Properties.ImageList = silverImageList1;
                    mnuApplyTemplate.Properties.ImageList = silverImageList1;
                    mnuRemoveAllDrawing.Properties.ImageList = silverImageList1;

                    mnuTrendLine.Properties.ImageList = silverChartIcons;
                    mnuEllipse.Properties.ImageList = silverChartIcons;
                    mnuSpeedLines.Properties.ImageList = silverChartIcons;
                    mnuGannFan.Properties.ImageList = silverChartIcons;
                    mnuFibonacciArcs.Properties.ImageList = silverChartIcons;
                    mnuFibonacciRetracements.Properties.ImageList = silverChartIcons;
                    mnuFibonacciFan.Properties.ImageList = silverChartIcons;
                    mnuFibonacciTimeZones.Properties.ImageList = silverChartIcons;
                    mnuTironeLevels.Properties.ImageList = silverChartIcons;
                    mnuQuadrantLines.Properties.ImageList = silverChartIcons;
                    mnuRaffRegression.Properties.ImageList = silverChartIcons;
                    mnuErrorChannels.Properties.ImageList = silverChartIcons;
                    mnuRectangle.Properties.ImageList = silverChartIcons;
                    mnuFreehand.Properties.ImageList = silverChartIcons;
                    mnuText.Properties.ImageList = silverChartIcons;
                    mnuSellSymbol.Properties.ImageList = silverChartIcons;
                    mnuBuySymbol.Properties.ImageList = silverChartIcons;
                    mnuExitSymbol.Properties.ImageList = silverChartIcons;


                    curColorScheme = ColorScheme.Office2007Silver;
                    mnuAppOfficeSilver.Checked = true;
                    NUIManager.SetPredefinedFrame(PredefinedFrame.Office2007Silver);


                }
                else if (m_Style == "WindowsDefault")
                {
                    nDockingToolbar3.ImageList = defaultImageList;
                    nDockingToolbar5.ImageList = whitChartIcons;
                    nDockingToolbar2.ImageList = defaultImageList1;
                    cmdDayFixed.Properties.ImageList = whitChartIcons;
                    cmdTrendLine.Properties.ImageList = whitChartIcons;
                    cmdEllipse.Properties.ImageList = whitChartIcons;
                    cmdErrorChannel.Properties.ImageList = whitChartIcons;
                    cmdSpeedLines.Properties.ImageList = whitChartIcons;
                    cmdGannFan.Properties.ImageList = whitChartIcons;
                    cmdFibFan.Properties.ImageList = whitChartIcons;
                    cmdFibonacciArcs.Properties.ImageList = whitChartIcons;
                    cmdFibRetracements.Properties.ImageList = whitChartIcons;
                    cmdFibTimeZones.Properties.ImageList = whitChartIcons;
                    cmdRectangle.Properties.ImageList = whitChartIcons;
                    cmdFreeHandDrawing.Properties.ImageList = whitChartIcons;
                    cmdTironeLevels.Properties.ImageList = whitChartIcons;
                    cmdRaffRegression.Properties.ImageList = whitChartIcons;
                    cmdQuadLines.Properties.ImageList = whitChartIcons;
                    cmdZoomIn.Properties.ImageList = defaultImageList1;
                    cmdZoomOut.Properties.ImageList = defaultImageList1;
                    cmdScrollLeft.Properties.ImageList = defaultImageList1;
                    cmdScrollRight.Properties.ImageList = defaultImageList1;
                    cmdDelete.Properties.ImageList = defaultImageList1;
                    cmdTemplate.Properties.ImageList = defaultImageList1;
                    cmdTextFixed.Properties.ImageList = whitChartIcons;
                    cmdBuySymbolFixed.Properties.ImageList = whitChartIcons;
                    cmdSellSymbolFixed.Properties.ImageList = whitChartIcons;
                    cmdExitSymbolFixed.Properties.ImageList = whitChartIcons;
                    mnuFile.Properties.ImageList = defaultImageList;
                    mnuFileLoadWorkspace.Properties.ImageList = defaultImageList;
                    mnuFileSaveWorkspace.Properties.ImageList = defaultImageList;
                    mnuOrderbook.Properties.ImageList = defaultImageList;
                    mnuTradebook.Properties.ImageList = defaultImageList;
                    mnuPredefinedWorkSpace.Properties.ImageList = defaultImageList;
                    mnuFileImportExcel.Properties.ImageList = defaultImageList;
                    mnuFileExport.Properties.ImageList = defaultImageList;
                    mnuPosition.Properties.ImageList = defaultImageList;
                    mnuRmsHoldings.Properties.ImageList = defaultImageList;
                    mnuAccounts.Properties.ImageList = defaultImageList;
                    mnuT1Holdings.Properties.ImageList = defaultImageList;
                    mnuHelp.Properties.ImageList = defaultImageList;
                    mnuContents.Properties.ImageList = defaultImageList;
                    mnuData.Properties.ImageList = defaultImageList;
                    mnuCreateChart.Properties.ImageList = defaultImageList;
                    mnuAlert.Properties.ImageList = defaultImageList;

                    mnuChart.Properties.ImageList = defaultImageList1;
                    mnuZoomIn.Properties.ImageList = defaultImageList1;
                    mnuZoomOut.Properties.ImageList = defaultImageList1;
                    mnuScrollRight.Properties.ImageList = defaultImageList1;
                    mnuScrollLeft.Properties.ImageList = defaultImageList1;
                    mnuRemoveAllDrawing.Properties.ImageList = defaultImageList1;
                    mnuApplyTemplate.Properties.ImageList = defaultImageList1;


                    mnuTrendLine.Properties.ImageList = whitChartIcons;
                    mnuEllipse.Properties.ImageList = whitChartIcons;
                    mnuSpeedLines.Properties.ImageList = whitChartIcons;
                    mnuGannFan.Properties.ImageList = whitChartIcons;
                    mnuFibonacciArcs.Properties.ImageList = whitChartIcons;
                    mnuFibonacciRetracements.Properties.ImageList = whitChartIcons;
                    mnuFibonacciFan.Properties.ImageList = whitChartIcons;
                    mnuFibonacciTimeZones.Properties.ImageList = whitChartIcons;
                    mnuTironeLevels.Properties.ImageList = whitChartIcons;
                    mnuQuadrantLines.Properties.ImageList = whitChartIcons;
                    mnuRaffRegression.Properties.ImageList = whitChartIcons;
                    mnuErrorChannels.Properties.ImageList = whitChartIcons;
                    mnuRectangle.Properties.ImageList = whitChartIcons;
                    mnuFreehand.Properties.ImageList = whitChartIcons;
                    mnuText.Properties.ImageList = whitChartIcons;
                    mnuSellSymbol.Properties.ImageList = whitChartIcons;
                    mnuBuySymbol.Properties.ImageList = whitChartIcons;
                    mnuExitSymbol.Properties.ImageList = whitChartIcons;


                    curColorScheme = ColorScheme.Default;
                    mnuAppStandard.Checked = true;
                }
                else if (m_Style == "WindowsVista")
                {
                    nDockingToolbar3.ImageList = velviviaThemeImageList;
                    nDockingToolbar5.ImageList = darkChartIcons;
                    nDockingToolbar2.ImageList = velviviaThemeImageList1;
                    cmdDayFixed.Properties.ImageList = darkChartIcons;
                    cmdTrendLine.Properties.ImageList = darkChartIcons;
                    cmdEllipse.Properties.ImageList = darkChartIcons;
                    cmdErrorChannel.Properties.ImageList = darkChartIcons;
                    cmdSpeedLines.Properties.ImageList = darkChartIcons;
                    cmdGannFan.Properties.ImageList = darkChartIcons;
                    cmdFibFan.Properties.ImageList = darkChartIcons;
                    cmdFibonacciArcs.Properties.ImageList = darkChartIcons;
                    cmdFibRetracements.Properties.ImageList = darkChartIcons;
                    cmdFibTimeZones.Properties.ImageList = darkChartIcons;
                    cmdRectangle.Properties.ImageList = darkChartIcons;
                    cmdFreeHandDrawing.Properties.ImageList = darkChartIcons;
                    cmdTironeLevels.Properties.ImageList = darkChartIcons;
                    cmdRaffRegression.Properties.ImageList = darkChartIcons;
                    cmdQuadLines.Properties.ImageList = darkChartIcons;
                    cmdZoomIn.Properties.ImageList = velviviaThemeImageList1;
                    cmdZoomOut.Properties.ImageList = velviviaThemeImageList1;
                    cmdScrollLeft.Properties.ImageList = velviviaThemeImageList1;
                    cmdScrollRight.Properties.ImageList = velviviaThemeImageList1;
                    cmdDelete.Properties.ImageList = velviviaThemeImageList1;
                    cmdTemplate.Properties.ImageList = velviviaThemeImageList1;
                    cmdTextFixed.Properties.ImageList = darkChartIcons;
                    cmdBuySymbolFixed.Properties.ImageList = darkChartIcons;
                    cmdSellSymbolFixed.Properties.ImageList = darkChartIcons;
                    cmdExitSymbolFixed.Properties.ImageList = darkChartIcons;
                    mnuFile.Properties.ImageList = velviviaThemeImageList;
                    mnuFileLoadWorkspace.Properties.ImageList = velviviaThemeImageList;
                    mnuFileSaveWorkspace.Properties.ImageList = velviviaThemeImageList;
                    mnuOrderbook.Properties.ImageList = velviviaThemeImageList;
                    mnuTradebook.Properties.ImageList = velviviaThemeImageList;
                    mnuPredefinedWorkSpace.Properties.ImageList = velviviaThemeImageList;
                    mnuFileImportExcel.Properties.ImageList = velviviaThemeImageList;
                    mnuFileExport.Properties.ImageList = velviviaThemeImageList;
                    mnuPosition.Properties.ImageList = velviviaThemeImageList;
                    mnuRmsHoldings.Properties.ImageList = velviviaThemeImageList;
                    mnuAccounts.Properties.ImageList = velviviaThemeImageList;
                    mnuT1Holdings.Properties.ImageList = velviviaThemeImageList;
                    mnuHelp.Properties.ImageList = velviviaThemeImageList;
                    mnuContents.Properties.ImageList = velviviaThemeImageList;
                    mnuData.Properties.ImageList = velviviaThemeImageList;
                    mnuCreateChart.Properties.ImageList = velviviaThemeImageList;
                    mnuAlert.Properties.ImageList = velviviaThemeImageList;

                    mnuChart.Properties.ImageList = velviviaThemeImageList1;
                    mnuZoomIn.Properties.ImageList = velviviaThemeImageList1;
                    mnuZoomOut.Properties.ImageList = velviviaThemeImageList1;
                    mnuScrollRight.Properties.ImageList = velviviaThemeImageList1;
                    mnuScrollLeft.Properties.ImageList = velviviaThemeImageList1;
                    mnuApplyTemplate.Properties.ImageList = velviviaThemeImageList1;
                    mnuRemoveAllDrawing.Properties.ImageList = velviviaThemeImageList1;

                    mnuTrendLine.Properties.ImageList = darkChartIcons;
                    mnuEllipse.Properties.ImageList = darkChartIcons;
                    mnuSpeedLines.Properties.ImageList = darkChartIcons;
                    mnuGannFan.Properties.ImageList = darkChartIcons;
                    mnuFibonacciArcs.Properties.ImageList = darkChartIcons;
                    mnuFibonacciRetracements.Properties.ImageList = darkChartIcons;
                    mnuFibonacciFan.Properties.ImageList = darkChartIcons;
                    mnuFibonacciTimeZones.Properties.ImageList = darkChartIcons;
                    mnuTironeLevels.Properties.ImageList = darkChartIcons;
                    mnuQuadrantLines.Properties.ImageList = darkChartIcons;
                    mnuRaffRegression.Properties.ImageList = darkChartIcons;
                    mnuErrorChannels.Properties.ImageList = darkChartIcons;
                    mnuRectangle.Properties.ImageList = darkChartIcons;
                    mnuFreehand.Properties.ImageList = darkChartIcons;
                    mnuText.Properties.ImageList = darkChartIcons;
                    mnuSellSymbol.Properties.ImageList = darkChartIcons;
                    mnuBuySymbol.Properties.ImageList = darkChartIcons;
                    mnuExitSymbol.Properties.ImageList = darkChartIcons;


                    curColorScheme = ColorScheme.Vista;
                    NUIManager.SetPredefinedFrame(PredefinedFrame.Vista);
                    mnuVista.Checked = true;
                }
                else if (m_Style == "DarkTheme")
                {
                    nDockingToolbar3.ImageList = velviviaThemeImageList;
                    nDockingToolbar5.ImageList = darkChartIcons;
                    nDockingToolbar2.ImageList = velviviaThemeImageList1;
                    cmdDayFixed.Properties.ImageList = darkChartIcons;
                    cmdTrendLine.Properties.ImageList = darkChartIcons;
                    cmdEllipse.Properties.ImageList = darkChartIcons;
                    cmdErrorChannel.Properties.ImageList = darkChartIcons;
                    cmdSpeedLines.Properties.ImageList = darkChartIcons;
                    cmdGannFan.Properties.ImageList = darkChartIcons;
                    cmdFibFan.Properties.ImageList = darkChartIcons;
                    cmdFibonacciArcs.Properties.ImageList = darkChartIcons;
                    cmdFibRetracements.Properties.ImageList = darkChartIcons;
                    cmdFibTimeZones.Properties.ImageList = darkChartIcons;
                    cmdRectangle.Properties.ImageList = darkChartIcons;
                    cmdFreeHandDrawing.Properties.ImageList = darkChartIcons;
                    cmdTironeLevels.Properties.ImageList = darkChartIcons;
                    cmdRaffRegression.Properties.ImageList = darkChartIcons;
                    cmdQuadLines.Properties.ImageList = darkChartIcons;
                    cmdZoomIn.Properties.ImageList = velviviaThemeImageList1;
                    cmdZoomOut.Properties.ImageList = velviviaThemeImageList1;
                    cmdScrollLeft.Properties.ImageList = velviviaThemeImageList1;
                    cmdScrollRight.Properties.ImageList = velviviaThemeImageList1;
                    cmdDelete.Properties.ImageList = velviviaThemeImageList1;
                    cmdTemplate.Properties.ImageList = velviviaThemeImageList1;
                    cmdTextFixed.Properties.ImageList = darkChartIcons;
                    cmdBuySymbolFixed.Properties.ImageList = darkChartIcons;
                    cmdSellSymbolFixed.Properties.ImageList = darkChartIcons;
                    cmdExitSymbolFixed.Properties.ImageList = darkChartIcons;
                    mnuFile.Properties.ImageList = velviviaThemeImageList;
                    mnuFileLoadWorkspace.Properties.ImageList = velviviaThemeImageList;
                    mnuFileSaveWorkspace.Properties.ImageList = velviviaThemeImageList;
                    mnuOrderbook.Properties.ImageList = velviviaThemeImageList;
                    mnuTradebook.Properties.ImageList = velviviaThemeImageList;
                    mnuPredefinedWorkSpace.Properties.ImageList = velviviaThemeImageList;
                    mnuFileImportExcel.Properties.ImageList = velviviaThemeImageList;
                    mnuFileExport.Properties.ImageList = velviviaThemeImageList;
                    mnuPosition.Properties.ImageList = velviviaThemeImageList;
                    mnuRmsHoldings.Properties.ImageList = velviviaThemeImageList;
                    mnuAccounts.Properties.ImageList = velviviaThemeImageList;
                    mnuT1Holdings.Properties.ImageList = velviviaThemeImageList;
                    mnuHelp.Properties.ImageList = velviviaThemeImageList;
                    mnuContents.Properties.ImageList = velviviaThemeImageList;
                    mnuData.Properties.ImageList = velviviaThemeImageList;
                    mnuCreateChart.Properties.ImageList = velviviaThemeImageList;
                    mnuAlert.Properties.ImageList = velviviaThemeImageList;

                    mnuChart.Properties.ImageList = velviviaThemeImageList1;
                    mnuZoomIn.Properties.ImageList = velviviaThemeImageList1;
                    mnuZoomOut.Properties.ImageList = velviviaThemeImageList1;
                    mnuScrollRight.Properties.ImageList = velviviaThemeImageList1;
                    mnuScrollLeft.Properties.ImageList = velviviaThemeImageList1;
                    mnuRemoveAllDrawing.Properties.ImageList = velviviaThemeImageList1;
                    mnuApplyTemplate.Properties.ImageList = velviviaThemeImageList1;

                    mnuTrendLine.Properties.ImageList = darkChartIcons;
                    mnuEllipse.Properties.ImageList = darkChartIcons;
                    mnuSpeedLines.Properties.ImageList = darkChartIcons;
                    mnuGannFan.Properties.ImageList = darkChartIcons;
                    mnuFibonacciArcs.Properties.ImageList = darkChartIcons;
                    mnuFibonacciRetracements.Properties.ImageList = darkChartIcons;
                    mnuFibonacciFan.Properties.ImageList = darkChartIcons;
                    mnuFibonacciTimeZones.Properties.ImageList = darkChartIcons;
                    mnuTironeLevels.Properties.ImageList = darkChartIcons;
                    mnuQuadrantLines.Properties.ImageList = darkChartIcons;
                    mnuRaffRegression.Properties.ImageList = darkChartIcons;
                    mnuErrorChannels.Properties.ImageList = darkChartIcons;
                    mnuRectangle.Properties.ImageList = darkChartIcons;
                    mnuFreehand.Properties.ImageList = darkChartIcons;
                    mnuText.Properties.ImageList = darkChartIcons;
                    mnuSellSymbol.Properties.ImageList = darkChartIcons;
                    mnuBuySymbol.Properties.ImageList = darkChartIcons;
                    mnuExitSymbol.Properties.ImageList = darkChartIcons;


                    if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + @"\Res\longhorn.xml"))
                    {
                        nPalette = NPalette.FromFile(System.Windows.Forms.Application.StartupPath + @"\Res\longhorn.xml", Palette.GetType());
                        curColorScheme = nPalette.Scheme;
                        mnuCustomTheme.Checked = true;
                        NUIManager.ApplyPalette(this, nPalette);
                    }
                    mnuCustomTheme.Checked = true;
                }
            }
            catch
            {
            }
            finally
            {
                #region Assigning Proper Color Schemes

                m_CmdBarsManager.Palette.Scheme = curColorScheme;

                m_DockManager.Palette.Scheme = curColorScheme;

                nDockingToolbar1.Palette.Scheme = curColorScheme;
                nDockingToolbar2.Palette.Scheme = curColorScheme;
                nDockingToolbar3.Palette.Scheme = curColorScheme;
                nDockingToolbar4.Palette.Scheme = curColorScheme;

                m_MenuBar.Palette.Scheme = curColorScheme;

                if (m_Style == "WindowsDefault")
                {
                    nStatusBar1.PaletteInheritance = PaletteInheritance.None;
                    nStatusBar1.Palette.Scheme = ColorScheme.Office2007Silver;
                    this.ApplyPalette(nStatusBar1.Palette);
                }
                else if (m_Style == "DarkTheme")
                {
                    nStatusBar1.PaletteInheritance = PaletteInheritance.None;
                    nStatusBar1.Palette.Scheme = ColorScheme.Vista;
                    this.ApplyPalette(nStatusBar1.Palette);
                }
                else
                {
                    nStatusBar1.PaletteInheritance = PaletteInheritance.None;
                    nStatusBar1.Palette.Scheme = curColorScheme;
                    this.ApplyPalette(nStatusBar1.Palette);
                }


                base.Palette.Scheme = curColorScheme;



                NUIManager.Palette.Scheme = curColorScheme;

                if (nPalette != null)
                {
                    NUIManager.Palette = nPalette;
                    m_DockManager.ApplyPalette(nPalette);
                    NUIManager.ApplyPalette(this, nPalette); // Assigns form's palette over children controls! 
                }
                else
                {
                    NUIManager.ApplyPalette();
                }

                if (loadlayout)
                {
                    
                    foreach (NUIDocument doc in m_DocMan.Documents)
                    {
                        switch (doc.Client.Name)
                        {
                            case nameof(ctlChart):
                                ((ctlChart)doc.Client).UpdateChartColors(m_Style);
                                break;
                            case nameof(ctlData):
                                ((ctlData)doc.Client).UpdateGridColorsAndIcons(m_Style);
                                break;

                            case nameof(GALNOTIA.User_Controls.ctlDematHoldings):
                                ((GALNOTIA.User_Controls.ctlDematHoldings)doc.Client).DematHoldingDataGridView.UpdateGridColors(m_Style);
                                break;

                            case nameof(GALNOTIA.User_Controls.ctlHoldings):
                                ((GALNOTIA.User_Controls.ctlHoldings)doc.Client).AdminPositionDataGridView.UpdateGridColors(m_Style);
                                break;
                            case nameof(GALNOTIA.User_Controls.CashPosition):
                                ((GALNOTIA.User_Controls.CashPosition)doc.Client).dataGridView1.UpdateGridColors(m_Style);
                                break;
                            case nameof(GALNOTIA.User_Controls.TradeBook):
                                ((GALNOTIA.User_Controls.TradeBook)doc.Client).tradeBookDataGrid.UpdateTreeGridViewColors(m_Style);
                                break;

                            case nameof(GALNOTIA.User_Controls.OrderBook):
                                ((GALNOTIA.User_Controls.OrderBook)doc.Client).dgvPending.UpdateTreeGridViewColors(m_Style);
                                ((GALNOTIA.User_Controls.OrderBook)doc.Client).dgvCompleted.UpdateTreeGridViewColors(m_Style);
                                break;

                            case nameof(NewsReader):
                                ((NewsReader)doc.Client).UpdateNewsColor(m_Style);
                                break;

                            case nameof(GALNOTIA.User_Controls.ctlAlertsLog):
                                ((GALNOTIA.User_Controls.ctlAlertsLog)doc.Client).nAlertsLogDgv.UpdateGridColors(m_Style);
                                break;

                            case nameof(ctlScanner):
                                ((ctlScanner)doc.Client).grdResults.UpdateGridColors(m_Style);
                                break;
                            case nameof(GALNOTIA.User_Controls.ctlScreeners):
                                ((GALNOTIA.User_Controls.ctlScreeners)doc.Client).ScreenersDataGridView.UpdateGridColors(m_Style);
                                break;
                        }
                    }

                    NevronPalette = Nevron.UI.WinForm.Controls.NUIManager.Palette;
                }

                if (m_ActiveChart != null)
                {
                    m_ActiveChart.RepaintVerticalLines(true);
                }

                #endregion
            }
        }
    }
}
