namespace GALNOTIA.Forms
{
    partial class frmSnapQuote
    {
        private static System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, GALNOTIA.DataFeed.Position>> 
            _positionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, GALNOTIA.DataFeed.Position>>();
    }
}
