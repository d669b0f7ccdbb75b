namespace Ray
{
    public delegate void OrderResponse(string message);
}
