/*
 * Plain classes hold default values for the application's settings: chart colours and toggles,
 * general, sound, font, market indices, bridge mode and order defaults. AppSettings groups one
 * field of each settings class, and frmSettings gets a shared static map of market indices. Every
 * default comes from a field initializer, so a new instance of any settings class starts in its
 * default state without extra setup.
 */
using Nevron.UI.WinForm.Controls;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace GALNOTIA.Forms
{
    public partial class frmSettings : NForm
    {
        /// <summary>
        /// Static, so every frmSettings instance reads and changes the same dictionary. It starts
        /// empty and is separate from MarketIndicesMap, though it has the same shape.
        /// </summary>
        private static Dictionary<string, List<string>> _visibleMarketIndices = new Dictionary<string, List<string>>();
    }

    /// <summary>
    /// The constructor assigns nothing, so all seven fields stay null until code sets them. Reading
    /// a member through an unset field throws NullReferenceException.
    /// </summary>
    public class AppSettings
    {
        internal GeneralSettings GeneralSettings;
        internal SoundSettings SoundSettings;
        internal FontSettings FontSettings;
        internal MarketIndicesSettings MarketIndicesSettings;
        internal PiBridgeSettings PiBridgeSetting;
        internal OrderSettings OrderSettings;
        internal ChartColorSettings ChartColorSettings;

        public  AppSettings()
        {
        }
    }

    internal class ChartColorSettings
    {
        public System.Drawing.Color UpTickColor = Color.LimeGreen;
        public System.Drawing.Color DownTickColor = Color.Tomato;
        /// <summary>
        /// Alpha 255 makes this colour fully opaque, unlike a colour built only from RGB components
        /// with a lower alpha.
        /// </summary>
        public System.Drawing.Color ToolColor = Color.FromArgb(255, 71, 139, 227);

        public bool XGrid = true;
        public bool YGrid = true;
        public bool SemilogScale = false;
        public bool ThreeDStyle = false;
        public bool PanelSeparator = true;
        public bool DataBox = true;
        public bool DarvasBox = false;
        public bool CrossHair = false;
        public bool DaySeparator = false;
        public bool PivotLines = false;
        public bool BasicPivot = true;
        public bool CamarillaPivot = false;
        public bool FibonacciPivot = false;
        public bool WoodiesPivot = false;
        public bool QuickOrderPanel = true;
        public bool DefaultTemplate = false;
        public bool RboTemplate1 = false;
        public bool RboTemplate2 = false;
        public bool RboTemplate3 = false;
        public bool EnableBtnSearch1 = false;
        public bool EnableBtnSearch2 = false;
        public bool EnableBtnSearch3 = false;
        public string TemplateAddress1 = "Template1";
        public string TemplateAddress2 = "Template2";
        public string TemplateAddress3 = "Template3";
        public bool QloConfirm = true;
        /// <summary>
        /// This is an int rather than a bool like the fields around it, so it holds a value and not
        /// an on/off switch.
        /// </summary>
        public int ThickChartTools = 2;
        public bool FloatingToolbar = false;
        public bool PanelVolume = true;
        public bool QuickLimitOrder = true;
    }

    internal class GeneralSettings
    {
        /// <summary>
        /// The expiry time is stored as the string "600", so any caller needing a number must parse
        /// it first.
        /// </summary>
        public string SessionExpiryTime = "600";
        public bool ReconcilePrompt = false;
        public bool AlertPrompt = false;
        public bool InQty = false;
        public bool InLots = false;
        public bool DeActivatePiLock = false;
        public bool AuthorizeToResize = false;

    }

    internal class SoundSettings
    {
        public bool Alerts = true;
        public bool ExpertAdvisor = true;
        public bool OrderEvent = true;
    }

    internal class FontSettings
    {
        public System.Drawing.Color UpPriceColor = Color.LimeGreen;
        public System.Drawing.Color DownPriceColor = Color.Tomato;
        public int IntraDayinterval = 1;
        public string Font = "Open Sans";
        /// <summary>
        /// Size is also kept as a string, so "9" has to be parsed before it can serve as a font
        /// size.
        /// </summary>
        public string Size = "9";
        public System.Drawing.Color Color = Color.Black;
        /// <summary>
        /// No initializer is given, so FontStyle starts as the enum's zero value,
        /// FontStyle.Regular.
        /// </summary>
        public FontStyle FontStyle;
        public bool SaveCharts = false;
        public bool MarketWatch = false;
        public bool Layout = false;
    }

    internal class MarketIndicesSettings
    {
        public bool ShowMarketIndices = true;
        /// <summary>
        /// The initializer runs for each instance, so each MarketIndicesSettings gets its own
        /// dictionary and lists. Changing one instance's map leaves the others' defaults unchanged.
        /// </summary>
        public Dictionary<string,List<string>> MarketIndicesMap = new Dictionary<string, List<string>>()
        {
            { "NSE", new List<string>{"Nifty 50"}},
            { "BSE", new List<string>{"SENSEX"}}
        };
    }

    internal class PiBridgeSettings
    {
        public PiBridgeAccessType Mode = PiBridgeAccessType.SEMIAUTO;
        public bool StartPiBridgeServerAutomatically = true;
    }

    internal class OrderSettings
    {
        public int ProducttypeFO = 0;
        public int ProducttypeCM = 0;
        public int Ordertype = 0;
        public bool OrderQty = false;
        public double DisclosedQty = 0;
        /// <summary>
        /// With no initializer, DefaultQty starts false, like the flags set to false explicitly.
        /// </summary>
        public bool DefaultQty;
        public bool ConfirmOrder = false;
        public bool TransactionPassword = false;
        public double OrderQtyFnO = 0;
        public double OrderQtyCm = 0;
    }
}
