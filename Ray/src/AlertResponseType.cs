namespace Ray
{
    public delegate void AlertResponse(string message);
}
