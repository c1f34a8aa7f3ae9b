namespace AutoMate.Plugins.Database.UI.Utilities
{
    /// <summary>
    /// Which way a stored procedure's parameter passes a value.
    /// </summary>
    public enum Direction
    {
        Unknown,
        Input,
        InputOutput,
        Output,
        ReturnValue
    }
}
