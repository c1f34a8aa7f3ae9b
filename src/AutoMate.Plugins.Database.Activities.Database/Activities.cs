namespace AutoMate.Plugins.Database.Activities.Database
{
    /// <summary>
    /// Opens a named session on a database connection; OpenSQLConnectionEditor presents it.
    /// </summary>
    public class OpenSQLConnectionActivity
    {
    }

    /// <summary>
    /// Closes a session that OpenSQLConnectionActivity opened; CloseSQLConnectionEditor presents it.
    /// </summary>
    public class CloseSQLConnectionActivity
    {
    }

    /// <summary>
    /// Runs an SQL statement into a dataset; SQLQueryEditor presents it.
    /// </summary>
    public class SQLQueryActivity
    {
    }

    /// <summary>
    /// Calls a stored procedure with its parameters; StoredProcedureEditor presents it.
    /// </summary>
    public class StoredProcedureActivity
    {
    }
}
