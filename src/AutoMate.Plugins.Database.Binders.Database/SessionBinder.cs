using System.Collections.Generic;
using AutoMate.Plugins.Database.Actions;

namespace AutoMate.Plugins.Database.Binders.Database
{
    /// <summary>
    /// The binder of a pane that runs on a connection of its own, an open session or a predefined
    /// connection; SessionControl edits that part of it.
    /// </summary>
    public abstract class SessionBinder : ConnectionBinder
    {
        private HostTypeConnection hostTypeConnection;
        private ConnectionSessionType connectionSessionType;

        public HostTypeConnection HostTypeConnection
        {
            get { return hostTypeConnection; }
            set { Set(ref hostTypeConnection, value); }
        }

        public ConnectionSessionType ConnectionSessionType
        {
            get { return connectionSessionType; }
            set { Set(ref connectionSessionType, value); }
        }

        /// <summary>
        /// Writes where the connection comes from with what gives it, and the timeout. The editor
        /// is the pane that saves.
        /// </summary>
        public virtual void Save(IDictionary<string, object> parameters, object editor)
        {
            parameters[nameof(HostTypeConnection)] = HostTypeConnection;
            if (HostTypeConnection == HostTypeConnection.Database)
            {
                parameters[nameof(ConnectionSessionType)] = ConnectionSessionType;
                if (ConnectionSessionType == ConnectionSessionType.Build)
                    parameters[nameof(BuildConnectionString)] = BuildConnectionString;
                if (ConnectionSessionType == ConnectionSessionType.Custom)
                {
                    parameters[nameof(CustomeString)] = CustomeString;
                    parameters[nameof(IsProtected)] = IsProtected;
                }
                if (ConnectionSessionType == ConnectionSessionType.File)
                    parameters[nameof(BuildConnectionFile)] = BuildConnectionFile;
            }
            if (HostTypeConnection == HostTypeConnection.Session)
                parameters[nameof(SessionName)] = SessionName;
            if (HostTypeConnection == HostTypeConnection.Predefined)
                parameters[nameof(PredefinedString)] = PredefinedString;
            parameters[nameof(Timeout)] = Timeout;
            parameters[nameof(TimeOutMeasure)] = TimeOutMeasure;
        }
    }
}
