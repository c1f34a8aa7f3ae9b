using System.Collections.Generic;

namespace AutoMate.Plugins.Database.Binders.Database
{
    public class CloseSQLConnectionBinder : ActivityBinder
    {
        private string sessionName = string.Empty;

        /// <summary>
        /// The session to close.
        /// </summary>
        public string SessionName
        {
            get { return sessionName; }
            set { Set(ref sessionName, value); }
        }

        /// <summary>
        /// Writes the session's name. The editor is the pane that saves.
        /// </summary>
        public void Save(IDictionary<string, object> parameters, object editor)
        {
            parameters[nameof(SessionName)] = SessionName;
        }
    }
}
