namespace Ray
{
    public delegate void BrokerageResponse(string message);
}
