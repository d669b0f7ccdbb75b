namespace Ray
{
    public delegate void ScripInfoResponse(string message);
}
