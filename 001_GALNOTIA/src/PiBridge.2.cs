/*
 * Declares the PiBridgeAccessType levels and a callback carrying one checkbox state; no logic runs
 * here.
 */
using System.Windows.Forms;

using ModulusFE.BackOffice;
using Nevron.Presentation.Windows;
using Nevron.UI;

using GALNOTIA.DataFeed;
using M4.LoginManagement;
using M4.Structs;
using M4.Communication;
using Nevron.UI.WinForm.Controls;
using System.Data.SqlServerCe;
using Nevron.Serialization.Html;
using ModulusFE.Ticker_PluginEngine;
using ModulusFE.Ticker;
using ModulusFE.CoreFeatures;
using ModulusFE.AppAdministration;
using ModulusFE.Balancer;
using ModulusFE.Structs;
using ModulusFE.Ticker.Features;
using ModulusFE.MarketViewUtil;
using M4.Utilities;

namespace GALNOTIA
{
    /// <summary>
    /// NONE is 0, so an unset PiBridgeAccessType field reads as NONE.
    /// </summary>
    public enum PiBridgeAccessType
    {
        NONE = 0,
        MOCK = 1,
        SEMIAUTO = 2,
        FULLYAUTO = 3,
        TWOWAYSEMI = 4
    }
    /// <summary>
    /// Receives only the new bool state, with no sender, so a handler shared by several checkboxes
    /// cannot tell which one changed.
    /// </summary>
    public delegate void CheckBoxClickedHandler(bool state);
}
