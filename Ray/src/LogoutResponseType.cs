namespace Ray
{
    public delegate void LogoutResponse(string message);
}
