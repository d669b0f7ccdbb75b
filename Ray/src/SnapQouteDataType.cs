namespace Ray
{
    public delegate void SnapQouteDataDelegate(SnapQuote data);
}
