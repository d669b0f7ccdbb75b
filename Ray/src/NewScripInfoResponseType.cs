namespace Ray
{
    public delegate void NewScripInfoResponse(string message);
}
