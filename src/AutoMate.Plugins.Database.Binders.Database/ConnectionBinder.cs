using AutoMate.Resources.Plugins.Database;

namespace AutoMate.Plugins.Database.Binders.Database
{
    /// <summary>
    /// What the panes that open or use a connection share: the session, the ways a connection is
    /// given, and the timeout.
    /// </summary>
    public abstract class ConnectionBinder : ActivityBinder
    {
        private string sessionName = string.Empty;
        private string buildConnectionString = string.Empty;
        private string connection = R.ConnectionNotDefine;
        private string buttonConnection = R.BuildConnection;
        private string customeString = string.Empty;
        private bool isProtected;
        private string predefinedString = string.Empty;
        private string buildConnectionFile = string.Empty;
        private string timeout = string.Empty;
        private string timeOutMeasure = "Seconds";

        public string SessionName
        {
            get { return sessionName; }
            set { Set(ref sessionName, value); }
        }

        /// <summary>
        /// The connection string built in the Data Link dialog.
        /// </summary>
        public string BuildConnectionString
        {
            get { return buildConnectionString; }
            set { Set(ref buildConnectionString, value); }
        }

        /// <summary>
        /// Says whether a connection was built; shown beside the build button.
        /// </summary>
        public string Connection
        {
            get { return connection; }
            set { Set(ref connection, value); }
        }

        /// <summary>
        /// The caption of the build button.
        /// </summary>
        public string ButtonConnection
        {
            get { return buttonConnection; }
            set { Set(ref buttonConnection, value); }
        }

        /// <summary>
        /// The connection string typed by hand.
        /// </summary>
        public string CustomeString
        {
            get { return customeString; }
            set { Set(ref customeString, value); }
        }

        public bool IsProtected
        {
            get { return isProtected; }
            set { Set(ref isProtected, value); }
        }

        /// <summary>
        /// The name of the host's predefined connection.
        /// </summary>
        public string PredefinedString
        {
            get { return predefinedString; }
            set { Set(ref predefinedString, value); }
        }

        /// <summary>
        /// The path of the data link file that holds the connection string.
        /// </summary>
        public string BuildConnectionFile
        {
            get { return buildConnectionFile; }
            set { Set(ref buildConnectionFile, value); }
        }

        public string Timeout
        {
            get { return timeout; }
            set { Set(ref timeout, value); }
        }

        /// <summary>
        /// The unit of Timeout: Seconds, Minutes or Hours.
        /// </summary>
        public string TimeOutMeasure
        {
            get { return timeOutMeasure; }
            set { Set(ref timeOutMeasure, value); }
        }
    }
}
