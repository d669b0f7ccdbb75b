/*
 * Declares part of the holdings user control, which holds one static map from string keys to
 * Position objects that every instance of the control shares.
 */
#pragma warning disable RECS0165 // Asynchronous methods should return a Task instead of void
#pragma warning disable CS1998 // Async method lacks 'await' operators and will run synchronously
#region Using Directives
using System;

using System.Windows.Forms;
using System.Collections.Generic;
using GALNOTIA.DataFeed;
using static System.Windows.Forms.LinkLabel;
using Newtonsoft.Json;
using static GALNOTIA.User_Controls.ctlDataGridView;
using static GALNOTIA.ctlData;
using static GALNOTIA.FormFEMain;
using static GALNOTIA.Globals;
using System.Runtime.CompilerServices;
#endregion

namespace GALNOTIA.User_Controls
{
    public partial class ctlHoldings : UserControl
    {
        /// <summary>
        /// Readonly fixes only the reference, so entries can still change. The default comparer
        /// matches keys case-sensitively, and adding a duplicate key throws.
        /// </summary>
        public static readonly Dictionary<String, Position> PositionsMap = new Dictionary<string, Position>(); 
    }
}
