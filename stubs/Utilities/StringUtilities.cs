// Stand-in for the host program's utility library, not the host itself: only what this plug-in calls.
using System;
using System.Data.Common;

namespace AutoMate.Utilities.v11
{
    public static class StringUtilities
    {
        /// <summary>
        /// Tells whether a connection string reaches its database through ODBC, and returns it in
        /// the form that OdbcConnection takes then, or as it is for OleDbConnection. A string is for
        /// ODBC when its OLE DB provider is MSDASQL, the provider for ODBC, or when it has no
        /// provider but names a Driver or DSN. From an MSDASQL string the ODBC string is its
        /// Extended Properties, or else the string without the provider, its Data Source being the DSN.
        /// </summary>
        public static string PurifyOdbcConnectionString(string connectionString, out bool isOdbc)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            object provider;
            if (!builder.TryGetValue("Provider", out provider))
            {
                isOdbc = builder.ContainsKey("Driver") || builder.ContainsKey("DSN");
                return connectionString;
            }

            isOdbc = provider.ToString().StartsWith("MSDASQL", StringComparison.OrdinalIgnoreCase);
            if (!isOdbc)
                return connectionString;

            object extendedProperties;
            if (builder.TryGetValue("Extended Properties", out extendedProperties) && !string.IsNullOrEmpty(extendedProperties.ToString()))
                return extendedProperties.ToString();

            builder.Remove("Provider");
            object dataSource;
            if (builder.TryGetValue("Data Source", out dataSource))
            {
                builder.Remove("Data Source");
                builder["DSN"] = dataSource;
            }
            return builder.ConnectionString;
        }
    }
}
