/*
 * Resolves a chart template file and applies it to the chart control. The file comes from a file
 * dialog or from one of three rboTemplate text boxes. ApplyDefaultTemplate stores the resolved
 * path in the shared field _templateName, and each search-button handler reads that field back
 * into its text box after the call. The indicator names listed after an "AddedIndicatorInTemplate"
 * marker line fill the chart's addedIndicatorMap. A same-named file under Res\Data\Draw, with a
 * ".hrz" companion, then supplies drawing objects and lines.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using TradeScriptLib;
using System.ServiceModel;
using Nevron.UI.WinForm.Controls;
using System.Security.AccessControl;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

namespace GALNOTIA.Forms
{
    public partial class frmSettings : NForm
    {

        void ApplyDefaultTemplate(string searchTemplate)
        {
            // Returns at once when no chart is bound or the active chart holds more than 20000
            // records; _templateName keeps its previous value, which the search handlers then copy
            // into their text box.
            if (_ctlChart == null || (_main.m_ActiveChart != null && _main.m_ActiveChart.StockChartX1.RecordCount > 20000))
            {
                return;
            }

            switch (searchTemplate)
            {
                // All three BtnSearch keys share one dialog; an empty result stops at the
                // IsNullOrEmpty check below.
                case "BtnSearch1":
                case "BtnSearch2":
                case "BtnSearch3":
                    _templateName = OpenDialog("Chart Template|*.sct", "");
                    break;
                case "rboTemplate1":
                    // Only the exact default name is resolved inside the Chart Template folder and
                    // restored from Res\Patterns\DeTemp when missing; any other text is used
                    // unchanged as the template path.
                    if (textBoxTemplate1.Text == "Template1.sct")
                    {
                        _templateName = Application.StartupPath + @"\Chart Template\" + textBoxTemplate1.Text;
                        if (!File.Exists(_templateName))
                        {
                            var sctFile1 = new FileInfo(Application.StartupPath + @"\Res\Patterns\DeTemp\" + "Template1.sct");

                            if (Directory.Exists(Application.StartupPath + @"\Chart Template"))
                            {
                                sctFile1.CopyTo(Application.StartupPath + @"\Chart Template\" + "Template1.sct", true);
                                _templateName = Application.StartupPath + @"\Chart Template\" + "Template1.sct";
                            }
                            else
                            {
                                // The folder must exist before CopyTo, which throws
                                // DirectoryNotFoundException for a missing target directory; the
                                // copy overwrites because its last argument is true.
                                Directory.CreateDirectory(Application.StartupPath + @"\Chart Template");
                                sctFile1.CopyTo(Application.StartupPath + @"\Chart Template\" + "Template1.sct", true);
                                _templateName = Application.StartupPath + @"\Chart Template\" + "Template1.sct";
                            }
                        }
                    }
                    else
                    {
                        _templateName = textBoxTemplate1.Text;
                    }
                    break;
                case "rboTemplate2":
                    if (textBoxTemplate2.Text == "Template2.sct")
                    {
                        _templateName = Application.StartupPath + @"\Chart Template\" + textBoxTemplate2.Text;
                        if (!File.Exists(_templateName))
                        {
                            var sctFile2 = new FileInfo(Application.StartupPath + @"\Res\Patterns\DeTemp\" + "Template2.sct");

                            if (Directory.Exists(Application.StartupPath + @"\Chart Template"))
                            {
                                sctFile2.CopyTo(Application.StartupPath + @"\Chart Template\" + "Template2.sct", true);
                                _templateName = Application.StartupPath + @"\Chart Template\" + "Template2.sct";
                            }
                            else
                            {
                                Directory.CreateDirectory(Application.StartupPath + @"\Chart Template");
                                sctFile2.CopyTo(Application.StartupPath + @"\Chart Template\" + "Template2.sct", true);
                                _templateName = Application.StartupPath + @"\Chart Template\" + "Template2.sct";
                            }
                        }
                    }
                    else
                    {
                        _templateName = textBoxTemplate2.Text;
                    }
                    break;
                case "rboTemplate3":
                    if (textBoxTemplate3.Text == "Template3.sct")
                    {
                        _templateName = Application.StartupPath + @"\Chart Template\" + textBoxTemplate3.Text;
                        if (!File.Exists(_templateName))
                        {
                            var sctFile3 = new FileInfo(Application.StartupPath + @"\Res\Patterns\DeTemp\" + "Template3.sct");

                            if (Directory.Exists(Application.StartupPath + @"\Chart Template"))
                            {
                                sctFile3.CopyTo(Application.StartupPath + @"\Chart Template\" + "Template3.sct", true);
                                _templateName = Application.StartupPath + @"\Chart Template\" + "Template3.sct";
                            }
                            else
                            {
                                Directory.CreateDirectory(Application.StartupPath + @"\Chart Template");
                                sctFile3.CopyTo(Application.StartupPath + @"\Chart Template\" + "Template3.sct", true);
                                _templateName = Application.StartupPath + @"\Chart Template\" + "Template3.sct";
                            }
                        }
                    }
                    else
                    {
                        _templateName = textBoxTemplate3.Text;
                    }
                    break;
            }

            // An unrecognized searchTemplate leaves _templateName at whatever an earlier call set.
            if (string.IsNullOrEmpty(_templateName))
            {
                return;
            }

            var IndicatorCount = new List<string>();
            if (!File.Exists(_templateName))
            {
                // A path that no longer exists clears DefaultWorkspace, and nothing is loaded.
                _main.DefaultWorkspace = false;
                return;
            }

            var sr = new StreamReader(_templateName);
            // Stays -1 until the marker line is read; after that every nonblank trimmed line
            // counts as an indicator name, and duplicates are skipped, so lines before the marker
            // are ignored.
            var isIndicator = -1;

            while (!(sr.EndOfStream))
            {
                var Data = sr.ReadLine();
                if (Data == "AddedIndicatorInTemplate")
                {
                    isIndicator = 1;
                    continue;
                }

                if (isIndicator == 1)
                {
                    Data = Data.Trim();
                    if (Data.Length > 0 & IndicatorCount.IndexOf(Data) == -1)
                        IndicatorCount.Add(Data);
                }
            }

            sr.Close();

            // Add added indicators in current chart to AddedIndicatorMap
            _ctlChart.addedIndicatorMap.Clear();

            for (var i = 1; i <= IndicatorCount.Count ; i++)
            {
                // Takes the first run of digits and strips that many characters from the end to
                // form the map value. For example, "Moving Average 2" gives "2" and maps to
                // "Moving Average". A name with no digits gives "" and maps to itself.
                var numbers = System.Text.RegularExpressions.Regex.Match(IndicatorCount[i - 1] , @"\d+").Value;
                if (!_ctlChart.addedIndicatorMap.ContainsKey(IndicatorCount[i - 1]))
                {
                    _ctlChart.addedIndicatorMap.Add(IndicatorCount[i - 1], IndicatorCount[i - 1].Substring(0, IndicatorCount[i - 1].Length - numbers.Length).Trim());
                }
            }

            // Only the last backslash segment is kept, so "C:\x\Template1.sct" gives
            // StartupPath\Res\Data\Draw\Template1.sct as the drawing file.
            var tempNameSplit = _templateName.Split('\\');
            var tempLength = tempNameSplit.Length - 1;
            var valHorzLine = Application.StartupPath + @"\Res\Data\Draw\" + tempNameSplit[tempLength];

            // The general template loads only when at least one indicator was listed; with no
            // drawing file the price style is reapplied here, because the steps below return
            // before their own reapply.
            if (IndicatorCount.Count > 0)
            {
                _ctlChart.StockChartX1.LoadGeneralTemplate(_templateName);
                if (!File.Exists(valHorzLine))
                {
                    _ctlChart.ChangePriceStyle(_ctlChart.mnuPriceStyleChart.Properties.Text);
                }
            }

            // Without the Draw folder, neither UpdateStyle nor the object loading runs.
            if (!Directory.Exists(Application.StartupPath + @"\Res\Data\Draw\"))
            {
                return;
            }

            // A missing drawing file ends the method after UpdateStyle(true), skipping the line
            // and object loading below.
            if (!File.Exists(valHorzLine))
            {
                _main.UpdateStyle(true);
                return;
            }

            if (string.IsNullOrEmpty(valHorzLine))
            {
                return;
            }

            // Lines come from the ".hrz" companion first; the object template loads after a fixed
            // 400 ms pause that blocks the calling thread.
            _ctlChart.HorzvertlinesRead(valHorzLine + ".hrz");
            System.Threading.Thread.Sleep(400);
            _ctlChart.StockChartX1.LoadObjectTemplate(valHorzLine);
            // Price style and a redraw are applied after the objects, so the loaded objects are
            // drawn in the current style.
            _ctlChart.ChangePriceStyle(_ctlChart.mnuPriceStyleChart.Properties.Text);
            _ctlChart.StockChartX1.Update();

            // These checkboxes only ever switch the chart options on; an unchecked box leaves the
            // chart's current setting as it is.
            if (DarvasBoxCheckBox.Checked)
            {
                _ctlChart.StockChartX1.DarvasBoxes = true;
            }

            if (ThreeDStyleCheckBox.Checked)
            {
                _ctlChart.StockChartX1.ThreeDStyle = true;
            }

        }


        private void btnSearch1_Click(object sender, EventArgs e)
        {

            // Search Button for Default Template1
            if (_ctlChart == null)
            {
                return;
            }

            // _btnSearchClick is true only while the template is applied and rboTemplate1 is
            // checked, then reset to false.
            _btnSearchClick = true;
            ApplyDefaultTemplate("BtnSearch1");
            rboTemplate1.Checked = true;
            _btnSearchClick = false;
                    // The text box takes the resolved path; an empty _templateName keeps the
                    // previous text.
                    textBoxTemplate1.Text = !string.IsNullOrEmpty(_templateName) ? _templateName : textBoxTemplate1.Text;
        }

        private void btnSearch2_Click(object sender, EventArgs e)
        {
            // Search Button for Provided Template2 & True Button Checked

            if (_ctlChart == null)
            {
                return;
            }

            // Here the flag is false both before and after the call, unlike btnSearch1_Click, so
            // code reading it sees no difference during this handler.
            _btnSearchClick = false;
            ApplyDefaultTemplate("BtnSearch2");
            rboTemplate2.Checked = true;
            _btnSearchClick = false;
                     // Same write-back as for Template1, into textBoxTemplate2.
                     textBoxTemplate2.Text = !string.IsNullOrEmpty(_templateName) ? _templateName : textBoxTemplate2.Text;
                 
        }

        private void btnSearch3_Click(object sender, EventArgs e)
        {
            // Search Button for User Template3 & True Button Checked

            if (_ctlChart == null)
            {
                return;
            }

            // Matches btnSearch2_Click: the flag stays false throughout.
            _btnSearchClick = false;
            ApplyDefaultTemplate("BtnSearch3");
            rboTemplate3.Checked = true;
            _btnSearchClick = false;
            // The text box is only overwritten when a path was resolved.
            textBoxTemplate3.Text = !string.IsNullOrEmpty(_templateName) ? _templateName : textBoxTemplate3.Text;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose and when it was created; the base
            // class is disposed in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
