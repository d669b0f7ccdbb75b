namespace Ray
{
    public delegate void OrderUpdateDelegate(StOrderUpdate order);
}
