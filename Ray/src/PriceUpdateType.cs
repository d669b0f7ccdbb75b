namespace Ray
{
    public delegate void PriceUpdateDelegate(FullMarketTick data);
}
