using System.Collections.Generic;
using AutoMate.Plugins.Database.UI.Actions;

namespace AutoMate.Plugins.Database.Binders.Database
{
    /// <summary>
    /// Binder for opening a connection. Save writes only the connection source that matches
    /// ConnectionType, so one binder can hold all four sources while only the chosen one is saved.
    /// </summary>
    public class OpenSQLConnectionBinder : ConnectionBinder
    {
        private ConnectionType connectionType;

        public ConnectionType ConnectionType
        {
            get { return connectionType; }
            set { Set(ref connectionType, value); }
        }

        /// <summary>
        /// Writes the session's name, the kind of connection with what gives a connection of that
        /// kind, and the timeout. The editor is the pane that saves.
        /// </summary>
        public void Save(IDictionary<string, object> parameters, object editor)
        {
            parameters[nameof(SessionName)] = SessionName;
            parameters[nameof(ConnectionType)] = ConnectionType;
            // At most one of these four branches runs. A kind outside the four saves no connection
            // source at all, but SessionName and the timeout are still saved.
            if (ConnectionType == ConnectionType.Programmatically)
                parameters[nameof(BuildConnectionString)] = BuildConnectionString;
            if (ConnectionType == ConnectionType.ManualConnection)
            {
                parameters[nameof(CustomeString)] = CustomeString;
                parameters[nameof(IsProtected)] = IsProtected;
            }
            if (ConnectionType == ConnectionType.Predefined)
                parameters[nameof(PredefinedString)] = PredefinedString;
            if (ConnectionType == ConnectionType.LinkFilepath)
                parameters[nameof(BuildConnectionFile)] = BuildConnectionFile;
            // The timeout and its unit are written whatever the kind is.
            parameters[nameof(Timeout)] = Timeout;
            parameters[nameof(TimeOutMeasure)] = TimeOutMeasure;
        }
    }
}
