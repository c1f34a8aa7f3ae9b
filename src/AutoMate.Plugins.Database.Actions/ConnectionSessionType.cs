namespace AutoMate.Plugins.Database.Actions
{
    /// <summary>
    /// How a Database connection is given: built in the Data Link dialog, typed as a custom string,
    /// or read from a data link file.
    /// </summary>
    public enum ConnectionSessionType
    {
        Build,
        Custom,
        File
    }
}
