namespace Ray
{
    public delegate void TradeUpdateDelegate(StTradeUpdate trade);
}
