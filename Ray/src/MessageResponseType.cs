namespace Ray
{
    public delegate void MessageResponse(string message);
}
