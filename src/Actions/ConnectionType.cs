namespace AutoMate.Plugins.Database.UI.Actions
{
    /// <summary>
    /// How OpenSQLConnectionEditor's connection is given, in the order of its fields: built in the
    /// Data Link dialog, typed as a custom string, a predefined connection, or a data link file.
    /// </summary>
    public enum ConnectionType
    {
        Programmatically,
        ManualConnection,
        Predefined,
        LinkFilepath
    }
}
