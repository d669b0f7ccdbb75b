using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using Nevron.UI.WinForm.Docking;
using Modulus.TradeScript;
using Wisdom.Library.Mdi;
using GALNOTIA.DataFeed;
using System.ServiceModel;
using GALNOTIA.Service;
using Mdi;
using ENTITY.Markets;
using ENTITY.Exchanges;
using Symboldll;
using ENTITY.BROK.Orders;
using Mdi.DataFeed;
using Newtonsoft.Json;

namespace GALNOTIA.Forms
{
    public partial class frmOrder : NForm
    {
        private enum BrodOrderType
        {
            NormalOrder, CoverOrder, BracketOrder, TwoLegOrder, ThreeLegOrder, AmoOrder
        }
    }
}
