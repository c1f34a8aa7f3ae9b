namespace AutoMate.Plugins.Database.Actions
{
    /// <summary>
    /// The Database action, which groups the plug-in's activities; DatabasePresentation gives its icons.
    /// </summary>
    public class DatabaseAction
    {
    }
}
