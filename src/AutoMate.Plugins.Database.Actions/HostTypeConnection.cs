namespace AutoMate.Plugins.Database.Actions
{
    /// <summary>
    /// Where a session gets its connection, in the order of SessionControl's tabs.
    /// </summary>
    public enum HostTypeConnection
    {
        Database,
        Session,
        Predefined
    }
}
