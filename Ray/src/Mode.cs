namespace Ray
{
    public enum Mode
    {
        marketdata,
        compact_marketdata,
        snapquote,
        full_snapquote,
        spreaddata,
        spread_snapquote,
        dpr,
        oi,
        market_status,
        exchange_messages,
    }
}
