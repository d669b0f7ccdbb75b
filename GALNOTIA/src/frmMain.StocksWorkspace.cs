/*
 * Loads a predefined stock-index symbol list from a workspace file and, unless called in scanner
 * mode, opens it as a new docked market watch. In market-watch mode it first checks the open-watch
 * limit and that the name is unique. It then creates a ctlData control inside a document,
 * registers it by name and docks it. The index name is mapped to a file under Res\Stocks, which is
 * seeded from a bundled copy under Res\Data\Stocks when absent. Lines after a "Symbols" header go
 * into the shared Symbols list without duplicates, and in market-watch mode that list and an
 * exchange code are passed to the new control.
 */
namespace GALNOTIA
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Globalization;
    using System.Linq;
    using System.Management;
    using System.Net.NetworkInformation;
    using System.Windows.Forms;
    using System.Media;
    using System.Collections.Concurrent;
    using Nevron.UI.WinForm.Docking;
    using Nevron.UI.WinForm.Controls;

    public partial class frmMain : NForm
    {
        /// <summary>
        /// workSpaceName must match one of the index names in the switch below. When scannerscrip
        /// is true, no control or document is created and the only effect is the refilled Symbols
        /// list. When it is false, a market watch is created first, then filled from the file.
        /// Every failure path returns silently or after a message box, so callers get no status
        /// value back.
        /// </summary>
        internal void LoadStocksWorkSpace(string workSpaceName,bool scannerscrip)
        {
            // Resolved workspace path. It stays empty when workSpaceName matches no case, and the
            // empty check after the switch relies on that to stop early.
            string str = "";
            // The mode flag is copied once and read in two places: the creation block at the top
            // and the final hand-off to the control.
            bool f = scannerscrip;
            // Cleared before anything else so that symbols from an earlier load never mix with
            // this one, even when the method returns early below. In that case Symbols is left
            // empty.
            Symbols.Clear();
            string wsname = workSpaceName;
            // Stays null in scanner mode. It is only dereferenced inside the two f == false
            // blocks, which keeps the null from ever being used.
            ctlData usercontrol = null;
            #region Adding new mktwtch in the Dictioary
            // Market-watch mode: the limit and name checks, and all UI creation, happen here
            // before the workspace file is even located.
            if (f == false)
            {
                // mktcount counts watches opened through this path. With 5 already open, the sixth
                // request is refused here and nothing else happens; with 4 open, creation proceeds
                // and the count becomes 5.
                if (mktcount >= 5)
                {
                    System.Windows.Forms.MessageBox.Show("Maximum of 5 market watches can be added at a time.", Global.AppName);
                    return;
                }
                // The shared field is written before the duplicate check, so it holds the
                // requested name even when that request is then rejected.
                ClientAddedMktWatchName = wsname;
                // The duplicate name is caught before any control or document exists, so rejecting
                // it leaves nothing to tear down.
                if (_ddfUserMktWtchDictionary.ContainsKey(ClientAddedMktWatchName))
                {
                    System.Windows.Forms.MessageBox.Show("Market watch with the same name already exist", Global.AppName);
                    return;
                }

                // The control fills its host document and receives this form as its owner.
                usercontrol = new ctlData(this) { Dock = System.Windows.Forms.DockStyle.Fill };

                // The symbol panel starts disabled, and nothing in this method enables it again.
                usercontrol.symPanel.Enabled = false;
                // The document title is the watch name plus " MW", e.g. "Nifty50" becomes "Nifty50
                // MW"; the control is its content.
                NUIDocument nUIDocument = new NUIDocument(ClientAddedMktWatchName + " MW", -1, (System.Windows.Forms.Control)usercontrol);
                // The counter is raised as soon as the document is built. It is not lowered on any
                // later early return, so a watch whose file is missing or empty still counts
                // toward the limit of 5.
                mktcount++;
                // The title built one line above ends in " MW", so this matches documents created
                // here and applies the user's font settings to them.
                if (nUIDocument.Text.Contains("MW"))
                {
                    // The size is parsed with the invariant culture, so a stored "10.5" reads as
                    // 10.5 points even on a system whose decimal separator is a comma. A value
                    // that is not a number makes float.Parse throw.
                    nUIDocument.Client.Font = new System.Drawing.Font(new System.Drawing.FontFamily(AppSettings.FontSettings.Font), float.Parse(AppSettings.FontSettings.Size, System.Globalization.CultureInfo.InvariantCulture), AppSettings.FontSettings.FontStyle);
                    nUIDocument.Client.ForeColor = AppSettings.FontSettings.Color;
                }
                // Once added to the document manager the watch becomes visible, before its symbols
                // are known.
                this.m_DocMan.AddDocument(nUIDocument);

                // Moves the splitter as far right as it can go. For example, a width of 800 and a
                // splitter width of 4 give a distance of 796, leaving the second panel with no
                // visible width. The value is computed from the container width at this point,
                // after docking.
                usercontrol.SplitContainer1.SplitterDistance = usercontrol.SplitContainer1.Width - usercontrol.SplitContainer1.SplitterWidth;
                // The name becomes a key only after the document is docked. Because this happens
                // before the file is read, an unknown index name or an empty file still leaves the
                // name registered with an empty watch.
                _ddfUserMktWtchDictionary.Add(ClientAddedMktWatchName, usercontrol);
            }
            #endregion
            // Matching is exact and case-sensitive. There are 19 NSE names and 7 BSE names, and
            // any other string leaves str empty. Each case points str at a writable copy under
            // Res\Stocks and creates that copy from a bundled original when it does not yet exist.
            switch (wsname)
            {
                #region NSE Index
                // The first case shows the pattern all cases follow: use
                // Res\Stocks\<name>.workspace if it exists, otherwise copy it in from
                // Res\Data\Stocks\NSE.
                case "NiftyEnergy":
                    {
                        str = Application.StartupPath + "\\Res\\Stocks\\NiftyEnergy.workspace";
                        // An existing copy under Res\Stocks is used as is and is never refreshed
                        // from the bundled file, so edits made to it survive later loads.
                        if (!File.Exists(str))
                        {
                            // Source of the first-time copy: the bundled workspace for this index
                            // in the NSE data folder.
                            System.IO.FileInfo fil = new System.IO.FileInfo(Application.StartupPath + "\\Res\\Data\\Stocks\\NSE\\NiftyEnergy.workspace");
                            // The directory check only decides whether Res\Stocks must be created
                            // first. Both branches then make the same copy and set the same path.
                            if (Directory.Exists(Application.StartupPath + "\\Res\\Stocks"))
                            {
                                // Overwrite is true, but this line only runs when the target was
                                // just found missing, so it does not replace an existing file
                                // here.
                                fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\NiftyEnergy.workspace", true);
                                str = Application.StartupPath + "\\Res\\Stocks\\NiftyEnergy.workspace";
                            }
                            else
                            {
                                // Creating the folder first is needed because FileInfo.CopyTo does
                                // not create missing directories for the destination.
                                Directory.CreateDirectory(Application.StartupPath + "\\Res\\Stocks");
                                fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\NiftyEnergy.workspace", true);
                                str = Application.StartupPath + "\\Res\\Stocks\\NiftyEnergy.workspace";
                            }
                        }
                        break;
                    }
                // Same lookup-then-seed steps as the first case, for the NiftyMidCap50 file.
                case "NiftyMidCap50":
                    {
                        str = Application.StartupPath + "\\Res\\Stocks\\NiftyMidCap50.workspace";
                        if (!File.Exists(str))
                        {
                            System.IO.FileInfo fil = new System.IO.FileInfo(Application.StartupPath + "\\Res\\Data\\Stocks\\NSE\\NiftyMidCap50.workspace");
                            if (Directory.Exists(Application.StartupPath + "\\Res\\Stocks"))
                            {
                                fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\NiftyMidCap50.workspace", true);
                                str = Application.StartupPath + "\\Res\\Stocks\\NiftyMidCap50.workspace";
                            }
                            else
                            {
                                Directory.CreateDirectory(Application.StartupPath + "\\Res\\Stocks");
                                fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\NiftyMidCap50.workspace", true);
                                str = Application.StartupPath + "\\Res\\Stocks\\NiftyMidCap50.workspace";
                            }
                        }
                        break;
                    }
                // Same pattern for Nifty50. Note that "Nifty50" and "NiftyNext50" are separate
                // cases because matching is exact.
                case "Nifty50":
                    {
                        str = Application.StartupPath + "\\Res\\Stocks\\Nifty50.workspace";
                        if (!File.Exists(str))
                        {
                            System.IO.FileInfo fil = new System.IO.FileInfo(Application.StartupPath + "\\Res\\Data\\Stocks\\NSE\\Nifty50.workspace");
                            if (Directory.Exists(Application.StartupPath + "\\Res\\Stocks"))
                            {
                                fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\Nifty50.workspace", true);
                                str = Application.StartupPath + "\\Res\\Stocks\\Nifty50.workspace";
                            }
                            else
                            {
                                Directory.CreateDirectory(Application.StartupPath + "\\Res\\Stocks");
                                fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\Nifty50.workspace", true);
                                str = Application.StartupPath + "\\Res\\Stocks\\Nifty50.workspace";
                            }
                        }
                        break;
                    }
                // From here the NSE cases have no braced block, but the steps are identical:
                // prefer Res\Stocks, otherwise seed it from the NSE data folder.
                case "NiftyBank":
                    str = Application.StartupPath + "\\Res\\Stocks\\NiftyBank.workspace";
                    if (!File.Exists(str))
                    {
                        System.IO.FileInfo fil = new System.IO.FileInfo(Application.StartupPath + "\\Res\\Data\\Stocks\\NSE\\NiftyBank.workspace");
                        if (Directory.Exists(Application.StartupPath + "\\Res\\Stocks"))
                        {
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\NiftyBank.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\NiftyBank.workspace";
                        }
                        else
                        {
                            Directory.CreateDirectory(Application.StartupPath + "\\Res\\Stocks");
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\NiftyBank.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\NiftyBank.workspace";
                        }
                    }
                    break;
                // NiftyNext50 follows the same steps with its own file name.
                case "NiftyNext50":
                    str = Application.StartupPath + "\\Res\\Stocks\\NiftyNext50.workspace";
                    if (!File.Exists(str))
                    {
                        System.IO.FileInfo fil = new System.IO.FileInfo(Application.StartupPath + "\\Res\\Data\\Stocks\\NSE\\NiftyNext50.workspace");
                        if (Directory.Exists(Application.StartupPath + "\\Res\\Stocks"))
                        {
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\NiftyNext50.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\NiftyNext50.workspace";
                        }
                        else
                        {
                            Directory.CreateDirectory(Application.StartupPath + "\\Res\\Stocks");
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\NiftyNext50.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\NiftyNext50.workspace";
                        }
                    }
                    break;
                case "NiftyAuto":
                    str = Application.StartupPath + "\\Res\\Stocks\\NiftyAuto.workspace";
                    if (!File.Exists(str))
                    {
                        System.IO.FileInfo fil = new System.IO.FileInfo(Application.StartupPath + "\\Res\\Data\\Stocks\\NSE\\NiftyAuto.workspace");
                        if (Directory.Exists(Application.StartupPath + "\\Res\\Stocks"))
                        {
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\NiftyAuto.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\NiftyAuto.workspace";
                        }
                        else
                        {
                            Directory.CreateDirectory(Application.StartupPath + "\\Res\\Stocks");
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\NiftyAuto.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\NiftyAuto.workspace";
                        }
                    }
                    break;
                case "NiftyInfra":
                    str = Application.StartupPath + "\\Res\\Stocks\\NiftyInfra.workspace";
                    if (!File.Exists(str))
                    {
                        System.IO.FileInfo fil = new System.IO.FileInfo(Application.StartupPath + "\\Res\\Data\\Stocks\\NSE\\NiftyInfra.workspace");
                        if (Directory.Exists(Application.StartupPath + "\\Res\\Stocks"))
                        {
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\NiftyInfra.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\NiftyInfra.workspace";
                        }
                        else
                        {
                            Directory.CreateDirectory(Application.StartupPath + "\\Res\\Stocks");
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\NiftyInfra.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\NiftyInfra.workspace";
                        }
                    }
                    break;
                // NiftyIT resolves to NiftyIT.workspace, which is distinct from the BSE IT file
                // further down.
                case "NiftyIT":
                    str = Application.StartupPath + "\\Res\\Stocks\\NiftyIT.workspace";
                    if (!File.Exists(str))
                    {
                        System.IO.FileInfo fil = new System.IO.FileInfo(Application.StartupPath + "\\Res\\Data\\Stocks\\NSE\\NiftyIT.workspace");
                        if (Directory.Exists(Application.StartupPath + "\\Res\\Stocks"))
                        {
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\NiftyIT.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\NiftyIT.workspace";
                        }
                        else
                        {
                            Directory.CreateDirectory(Application.StartupPath + "\\Res\\Stocks");
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\NiftyIT.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\NiftyIT.workspace";
                        }
                    }
                    break;
                case "NiftyMetal":
                    str = Application.StartupPath + "\\Res\\Stocks\\NiftyMetal.workspace";
                    if (!File.Exists(str))
                    {
                        System.IO.FileInfo fil = new System.IO.FileInfo(Application.StartupPath + "\\Res\\Data\\Stocks\\NSE\\NiftyMetal.workspace");
                        if (Directory.Exists(Application.StartupPath + "\\Res\\Stocks"))
                        {
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\NiftyMetal.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\NiftyMetal.workspace";
                        }
                        else
                        {
                            Directory.CreateDirectory(Application.StartupPath + "\\Res\\Stocks");
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\NiftyMetal.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\NiftyMetal.workspace";
                        }
                    }
                    break;
                case "NiftyPharma":
                    str = Application.StartupPath + "\\Res\\Stocks\\NiftyPharma.workspace";
                    if (!File.Exists(str))
                    {
                        System.IO.FileInfo fil = new System.IO.FileInfo(Application.StartupPath + "\\Res\\Data\\Stocks\\NSE\\NiftyPharma.workspace");
                        if (Directory.Exists(Application.StartupPath + "\\Res\\Stocks"))
                        {
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\NiftyPharma.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\NiftyPharma.workspace";
                        }
                        else
                        {
                            Directory.CreateDirectory(Application.StartupPath + "\\Res\\Stocks");
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\NiftyPharma.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\NiftyPharma.workspace";
                        }
                    }
                    break;
                case "NiftyRealty":
                    str = Application.StartupPath + "\\Res\\Stocks\\NiftyRealty.workspace";
                    if (!File.Exists(str))
                    {
                        System.IO.FileInfo fil = new System.IO.FileInfo(Application.StartupPath + "\\Res\\Data\\Stocks\\NSE\\NiftyRealty.workspace");
                        if (Directory.Exists(Application.StartupPath + "\\Res\\Stocks"))
                        {
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\NiftyRealty.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\NiftyRealty.workspace";
                        }
                        else
                        {
                            Directory.CreateDirectory(Application.StartupPath + "\\Res\\Stocks");
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\NiftyRealty.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\NiftyRealty.workspace";
                        }
                    }
                    break;
                case "NiftyFMCG":
                    str = Application.StartupPath + "\\Res\\Stocks\\NiftyFMCG.workspace";
                    if (!File.Exists(str))
                    {
                        System.IO.FileInfo fil = new System.IO.FileInfo(Application.StartupPath + "\\Res\\Data\\Stocks\\NSE\\NiftyFMCG.workspace");
                        if (Directory.Exists(Application.StartupPath + "\\Res\\Stocks"))
                        {
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\NiftyFMCG.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\NiftyFMCG.workspace";
                        }
                        else
                        {
                            Directory.CreateDirectory(Application.StartupPath + "\\Res\\Stocks");
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\NiftyFMCG.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\NiftyFMCG.workspace";
                        }
                    }
                    break;
                case "NiftyCommodities":
                    str = Application.StartupPath + "\\Res\\Stocks\\NiftyCommodities.workspace";
                    if (!File.Exists(str))
                    {
                        System.IO.FileInfo fil = new System.IO.FileInfo(Application.StartupPath + "\\Res\\Data\\Stocks\\NSE\\NiftyCommodities.workspace");
                        if (Directory.Exists(Application.StartupPath + "\\Res\\Stocks"))
                        {
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\NiftyCommodities.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\NiftyCommodities.workspace";
                        }
                        else
                        {
                            Directory.CreateDirectory(Application.StartupPath + "\\Res\\Stocks");
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\NiftyCommodities.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\NiftyCommodities.workspace";
                        }
                    }
                    break;
                case "NiftyConsumption":
                    str = Application.StartupPath + "\\Res\\Stocks\\NiftyConsumption.workspace";
                    if (!File.Exists(str))
                    {
                        System.IO.FileInfo fil = new System.IO.FileInfo(Application.StartupPath + "\\Res\\Data\\Stocks\\NSE\\NiftyConsumption.workspace");
                        if (Directory.Exists(Application.StartupPath + "\\Res\\Stocks"))
                        {
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\NiftyConsumption.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\NiftyConsumption.workspace";
                        }
                        else
                        {
                            Directory.CreateDirectory(Application.StartupPath + "\\Res\\Stocks");
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\NiftyConsumption.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\NiftyConsumption.workspace";
                        }
                    }
                    break;
                case "NiftyMedia":
                    str = Application.StartupPath + "\\Res\\Stocks\\NiftyMedia.workspace";
                    if (!File.Exists(str))
                    {
                        System.IO.FileInfo fil = new System.IO.FileInfo(Application.StartupPath + "\\Res\\Data\\Stocks\\NSE\\NiftyMedia.workspace");
                        if (Directory.Exists(Application.StartupPath + "\\Res\\Stocks"))
                        {
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\NiftyMedia.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\NiftyMedia.workspace";
                        }
                        else
                        {
                            Directory.CreateDirectory(Application.StartupPath + "\\Res\\Stocks");
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\NiftyMedia.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\NiftyMedia.workspace";
                        }
                    }
                    break;
                case "NiftyMNC":
                    str = Application.StartupPath + "\\Res\\Stocks\\NiftyMNC.workspace";
                    if (!File.Exists(str))
                    {
                        System.IO.FileInfo fil = new System.IO.FileInfo(Application.StartupPath + "\\Res\\Data\\Stocks\\NSE\\NiftyMNC.workspace");
                        if (Directory.Exists(Application.StartupPath + "\\Res\\Stocks"))
                        {
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\NiftyMNC.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\NiftyMNC.workspace";
                        }
                        else
                        {
                            Directory.CreateDirectory(Application.StartupPath + "\\Res\\Stocks");
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\NiftyMNC.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\NiftyMNC.workspace";
                        }
                    }
                    break;
                // NiftyPSE and the following NiftyPSUBank are separate exact matches with separate
                // files.
                case "NiftyPSE":
                    str = Application.StartupPath + "\\Res\\Stocks\\NiftyPSE.workspace";
                    if (!File.Exists(str))
                    {
                        System.IO.FileInfo fil = new System.IO.FileInfo(Application.StartupPath + "\\Res\\Data\\Stocks\\NSE\\NiftyPSE.workspace");
                        if (Directory.Exists(Application.StartupPath + "\\Res\\Stocks"))
                        {
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\NiftyPSE.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\NiftyPSE.workspace";
                        }
                        else
                        {
                            Directory.CreateDirectory(Application.StartupPath + "\\Res\\Stocks");
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\NiftyPSE.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\NiftyPSE.workspace";
                        }
                    }
                    break;
                case "NiftyPSUBank":
                    str = Application.StartupPath + "\\Res\\Stocks\\NiftyPSUBank.workspace";
                    if (!File.Exists(str))
                    {
                        System.IO.FileInfo fil = new System.IO.FileInfo(Application.StartupPath + "\\Res\\Data\\Stocks\\NSE\\NiftyPSUBank.workspace");
                        if (Directory.Exists(Application.StartupPath + "\\Res\\Stocks"))
                        {
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\NiftyPSUBank.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\NiftyPSUBank.workspace";
                        }
                        else
                        {
                            Directory.CreateDirectory(Application.StartupPath + "\\Res\\Stocks");
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\NiftyPSUBank.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\NiftyPSUBank.workspace";
                        }
                    }
                    break;
                // This is the last NSE case. The BSE region below reads its seed files from a
                // different folder.
                case "NiftyServSector":
                    str = Application.StartupPath + "\\Res\\Stocks\\NiftyServSector.workspace";
                    if (!File.Exists(str))
                    {
                        System.IO.FileInfo fil = new System.IO.FileInfo(Application.StartupPath + "\\Res\\Data\\Stocks\\NSE\\NiftyServSector.workspace");
                        if (Directory.Exists(Application.StartupPath + "\\Res\\Stocks"))
                        {
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\NiftyServSector.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\NiftyServSector.workspace";
                        }
                        else
                        {
                            Directory.CreateDirectory(Application.StartupPath + "\\Res\\Stocks");
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\NiftyServSector.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\NiftyServSector.workspace";
                        }
                    }
                    break;
                #endregion

                #region BSE Index
                // The BSE cases follow the same pattern, but the bundled originals come from
                // Res\Data\Stocks\BSE. The writable copies still land in the shared Res\Stocks
                // folder, next to the NSE ones.
                case "BSERealty":
                    str = Application.StartupPath + "\\Res\\Stocks\\BSERealty.workspace";
                    if (!File.Exists(str))
                    {
                        // The seed path for BSE files differs from the NSE cases only in the
                        // exchange subfolder.
                        System.IO.FileInfo fil = new System.IO.FileInfo(Application.StartupPath + "\\Res\\Data\\Stocks\\BSE\\BSERealty.workspace");
                        if (Directory.Exists(Application.StartupPath + "\\Res\\Stocks"))
                        {
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\BSERealty.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\BSERealty.workspace";
                        }
                        else
                        {
                            Directory.CreateDirectory(Application.StartupPath + "\\Res\\Stocks");
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\BSERealty.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\BSERealty.workspace";
                        }
                    }
                    break;
                case "BSEAuto":
                    str = Application.StartupPath + "\\Res\\Stocks\\BSEAuto.workspace";
                    if (!File.Exists(str))
                    {
                        System.IO.FileInfo fil = new System.IO.FileInfo(Application.StartupPath + "\\Res\\Data\\Stocks\\BSE\\BSEAuto.workspace");
                        if (Directory.Exists(Application.StartupPath + "\\Res\\Stocks"))
                        {
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\BSEAuto.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\BSEAuto.workspace";
                        }
                        else
                        {
                            Directory.CreateDirectory(Application.StartupPath + "\\Res\\Stocks");
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\BSEAuto.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\BSEAuto.workspace";
                        }
                    }
                    break;
                case "BSEMetal":
                    str = Application.StartupPath + "\\Res\\Stocks\\BSEMetal.workspace";
                    if (!File.Exists(str))
                    {
                        System.IO.FileInfo fil = new System.IO.FileInfo(Application.StartupPath + "\\Res\\Data\\Stocks\\BSE\\BSEMetal.workspace");
                        if (Directory.Exists(Application.StartupPath + "\\Res\\Stocks"))
                        {
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\BSEMetal.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\BSEMetal.workspace";
                        }
                        else
                        {
                            Directory.CreateDirectory(Application.StartupPath + "\\Res\\Stocks");
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\BSEMetal.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\BSEMetal.workspace";
                        }
                    }
                    break;
                case "BSEIT":
                    str = Application.StartupPath + "\\Res\\Stocks\\BSEIT.workspace";
                    if (!File.Exists(str))
                    {
                        System.IO.FileInfo fil = new System.IO.FileInfo(Application.StartupPath + "\\Res\\Data\\Stocks\\BSE\\BSEIT.workspace");
                        if (Directory.Exists(Application.StartupPath + "\\Res\\Stocks"))
                        {
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\BSEIT.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\BSEIT.workspace";
                        }
                        else
                        {
                            Directory.CreateDirectory(Application.StartupPath + "\\Res\\Stocks");
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\BSEIT.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\BSEIT.workspace";
                        }
                    }
                    break;
                // BSEFMC resolves to BSEFMC.workspace, both in the BSE data folder and in
                // Res\Stocks.
                case "BSEFMC":
                    str = Application.StartupPath + "\\Res\\Stocks\\BSEFMC.workspace";
                    if (!File.Exists(str))
                    {
                        System.IO.FileInfo fil = new System.IO.FileInfo(Application.StartupPath + "\\Res\\Data\\Stocks\\BSE\\BSEFMC.workspace");
                        if (Directory.Exists(Application.StartupPath + "\\Res\\Stocks"))
                        {
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\BSEFMC.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\BSEFMC.workspace";
                        }
                        else
                        {
                            Directory.CreateDirectory(Application.StartupPath + "\\Res\\Stocks");
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\BSEFMC.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\BSEFMC.workspace";
                        }
                    }
                    break;
                case "BSEPower":
                    str = Application.StartupPath + "\\Res\\Stocks\\BSEPower.workspace";
                    if (!File.Exists(str))
                    {
                        System.IO.FileInfo fil = new System.IO.FileInfo(Application.StartupPath + "\\Res\\Data\\Stocks\\BSE\\BSEPower.workspace");
                        if (Directory.Exists(Application.StartupPath + "\\Res\\Stocks"))
                        {
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\BSEPower.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\BSEPower.workspace";
                        }
                        else
                        {
                            Directory.CreateDirectory(Application.StartupPath + "\\Res\\Stocks");
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\BSEPower.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\BSEPower.workspace";
                        }
                    }
                    break;
                // This is the only case whose key differs from its file name: "BSEOnG" resolves to
                // BSEOilnGas.workspace, both for the seed and for the working copy.
                case "BSEOnG":
                    str = Application.StartupPath + "\\Res\\Stocks\\BSEOilnGas.workspace";
                    if (!File.Exists(str))
                    {
                        System.IO.FileInfo fil = new System.IO.FileInfo(Application.StartupPath + "\\Res\\Data\\Stocks\\BSE\\BSEOilnGas.workspace");
                        if (Directory.Exists(Application.StartupPath + "\\Res\\Stocks"))
                        {
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\BSEOilnGas.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\BSEOilnGas.workspace";
                        }
                        else
                        {
                            Directory.CreateDirectory(Application.StartupPath + "\\Res\\Stocks");
                            fil.CopyTo(Application.StartupPath + "\\Res\\Stocks\\BSEOilnGas.workspace", true);
                            str = Application.StartupPath + "\\Res\\Stocks\\BSEOilnGas.workspace";
                        }
                    }
                    break;
                #endregion
            }
            // Exchange code passed to the control along with the symbols. It is derived from the
            // name, not from the folder the file came from.
            string exc = "";
            // Every NSE case name contains "Nifty", so any workspace reaching this point through
            // an NSE case gets "NSE", e.g. "NiftyPSUBank" gives "NSE".
            if (wsname.Contains("Nifty"))
            {
                exc = "NSE";
            }
            else if (wsname.Contains("BSE"))
            {
                // Every BSE case name starts with "BSE", including "BSEOnG", so each of them gets
                // "BSE". A name containing neither substring leaves exc empty, but such a name
                // also leaves str empty and returns just below.
                exc = "BSE";
            }

            // Stops for names that no case matched. In market-watch mode the watch created above
            // stays docked, counted and registered, with no symbols.
            if (string.IsNullOrEmpty(str))
            {
                return;
            }
            // Checked again because the switch cannot guarantee the file exists. A matched name
            // whose file was deleted after the switch, or any path that was not copied, ends here.
            if (!File.Exists(str))
            {
                // The flag is cleared only on this path in this method. A successful load does not
                // set it back to true.
                DefaultWorkspace = false;

                // The user is told about the missing file, but in market-watch mode the empty
                // watch stays open.
                System.Windows.Forms.MessageBox.Show("File is missing or modified!", Global.AppName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return;
            }

            // The file is read line by line as text. The reader is closed explicitly after the
            // loop rather than through a using block.
            StreamReader reader = new StreamReader(str);

            // j works as a one-way state flag: -1 means the "Symbols" header has not been seen
            // yet, and 1 means every later line is a symbol candidate.
            int j = -1;
            String line;
            // The whole file is read even after the header is found, because every line after the
            // header is collected.
            while (!reader.EndOfStream)
            {
                line = reader.ReadLine();
                // The header must be exactly "Symbols", with no extra spaces and the same
                // capitalization. Lines before it, such as other settings, are ignored, and if the
                // header never appears no symbols are collected.
                if (line == "Symbols")
                    j = 1;
                else if (j == 1 && line != null)
                {
                    // Trimming means "  INFY " and "INFY" count as the same symbol. Blank lines
                    // become empty strings and are skipped by the length test.
                    line = line.Trim();
                    // Non-empty lines are added once each, in file order. For example, after the
                    // header, the lines "TCS", " INFY ", "", "TCS" give Symbols = [TCS, INFY].
                    // Both operands of & are always evaluated, which is harmless here.
                    if (line.Length > 0 & Symbols.IndexOf(line) == -1)
                        Symbols.Add(line);
                }
            }
            // The file is closed before the list is used, so the workspace file is not held open
            // while the control loads.
            reader.Close();

            // A file without symbols ends the load. In scanner mode the caller gets an empty
            // Symbols list; in market-watch mode the empty watch created above remains.
            if (Symbols.Count == 0)
                return;

            // Only market-watch mode hands the result on. In scanner mode the filled Symbols list
            // is the method's whole outcome.
            if (f == false)
            {
                // usercontrol is non-null here because this block runs under the same f == false
                // condition that created it. The control receives the shared Symbols list itself
                // together with the "NSE" or "BSE" code derived above.
                usercontrol.LoadPreDefMwSymbols(Symbols, exc);

            }
        }
    }
}
