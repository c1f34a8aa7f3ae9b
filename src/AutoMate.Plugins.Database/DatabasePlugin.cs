namespace AutoMate.Plugins.Database
{
    /// <summary>
    /// The Database plug-in, which DatabasePluginPresentation presents.
    /// </summary>
    public class DatabasePlugin
    {
    }
}
