/*
 * Declares a private enum nested in the frmOrder form, so only frmOrder's own code can use these
 * order kinds.
 */
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using Nevron.UI.WinForm.Docking;
using GALNOTIA.DataFeed;
using System.ServiceModel;
using Newtonsoft.Json;

namespace GALNOTIA.Forms
{
    public partial class frmOrder : NForm
    {
        private enum BrodOrderType
        {
            /// <summary>
            /// Values number from zero in declaration order, so reordering them changes each one's
            /// numeric value.
            /// </summary>
            NormalOrder, CoverOrder, BracketOrder, TwoLegOrder, ThreeLegOrder, AmoOrder
        }
    }
}
