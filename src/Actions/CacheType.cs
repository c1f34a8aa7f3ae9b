namespace AutoMate.Plugins.Database.UI.Actions
{
    /// <summary>
    /// How an SQL query's result is cached: Timebased runs the query at the execution time that
    /// its expression gives.
    /// </summary>
    public enum CacheType
    {
        Timebased
    }
}
