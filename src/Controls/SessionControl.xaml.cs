using System;
using System.Data.Odbc;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using AutoMate.Plugins.Database.Actions;
using AutoMate.Plugins.Database.Binders.Database;
using AutoMate.Plugins.UI.WPF;
using AutoMate.Resources.Plugins.Database;

namespace AutoMate.Plugins.Database.UI.Controls
{
    public partial class SessionControl : UserControl
    {
        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();

        public SessionControl()
        {
            InitializeComponent();
        }

        public SessionBinder Binder
        {
            get { return (SessionBinder)DataContext; }
            set { DataContext = value; }
        }

        /// <summary>
        /// Only the fields belonging to the selected connection kind are required; the others may
        /// be empty without blocking a save.
        /// </summary>
        public bool Validate(ActivityPropertyPane parent)
        {
            // The kind of connection is read from the binder, so the selected one is moved there
            // first.
            Save();


            if (Binder.HostTypeConnection == HostTypeConnection.Database)
            {
                // A built string only exists after the data-link dialog, so the error is shown on
                // the button that opens it rather than on a text field.
                if (Binder.ConnectionSessionType == ConnectionSessionType.Build)
                {
                    if (string.IsNullOrWhiteSpace(Binder.BuildConnectionString))
                    {
                        if (!parent.ValidatePlain(btnDataLink, false, R.BuildConnectionStringError))
                            return false;
                    }
                }

                if (Binder.ConnectionSessionType == ConnectionSessionType.Custom)
                {
                    if (!parent.Validate(txtCustomString, !string.IsNullOrEmpty(txtCustomString.Text), R.ErrortxtCustomStringMissing))
                        return false;
                }

                if (Binder.ConnectionSessionType == ConnectionSessionType.File)
                {
                    if (!parent.Validate(txtFile, !string.IsNullOrEmpty(txtFile.Text), R.ErrortxtFileMissing))
                        return false;
                }
               


            }

            if (Binder.HostTypeConnection == HostTypeConnection.Predefined)
            {
                if (!parent.Validate(txtPredefinedString, !string.IsNullOrEmpty(txtPredefinedString.Text), R.ErrortxtCustomStringMissing))
                    return false;
            }
            if (Binder.HostTypeConnection == HostTypeConnection.Session)
            {
                if (!parent.Validate(cmbSession, !string.IsNullOrEmpty(cmbSession.Text), R.ErrorSessionEmpty))
                    return false;
            }

            return true;
        }
        /// <summary>
        /// Shows what the XAML does not bind: the selected tab and kind of connection follow the
        /// order of HostTypeConnection and ConnectionSessionType.
        /// </summary>
        public void Load()
        {
            sessionTab.SelectedIndex = (int)Binder.HostTypeConnection;
            cmbConnection.SelectedIndex = (int)Binder.ConnectionSessionType;
            txtFile.Text = Binder.BuildConnectionFile;
            cmbSession.Text = Binder.SessionName;
            txtPredefinedString.Text = Binder.PredefinedString;
        }
        public void Save()
        {
            Binder.HostTypeConnection = (HostTypeConnection)sessionTab.SelectedIndex;
            Binder.ConnectionSessionType = (ConnectionSessionType)cmbConnection.SelectedIndex;
            Binder.BuildConnectionFile = txtFile.Text;
            Binder.SessionName = cmbSession.Text;
            Binder.PredefinedString = txtPredefinedString.Text;
        }
        /// <summary>
        /// Opens the data-link dialog seeded from the typed string and writes the result back; an
        /// empty result leaves the text box unchanged.
        /// </summary>
        private void btnDataLinkProperty_Click(object sender, RoutedEventArgs e)
        {
             
           
            var connectionString = txtCustomString.Text;
          

            try
            {
                // Owning the dialog by the foreground window keeps it above the editor instead of
                // appearing behind it.
                var dataLinks = (MSDASC.DataLinks)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("2206CDB2-19C1-11D1-89E0-00C04FD7A829")));
                ADODB._Connection connection;
                var handle = GetForegroundWindow();
                dataLinks.hWnd = (int)handle;

                // Determine whether it's a new connection string or an existing one we're editing
                if (string.IsNullOrEmpty(connectionString))
                {
           



                    // Create a new one
                    connection = (ADODB._Connection)dataLinks.PromptNew();
                    // if it's not null, then update the connection string
                    if (connection != null)
                        connectionString = connection.ConnectionString;
                    // Written even when the prompt is cancelled, which sets the box to the same
                    // empty text it already held.
                    txtCustomString.Text = connectionString;
                }
                else
                {
                    // Try to edit an existing string


                    var adodbConnection = (ADODB.Connection)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("00000514-0000-0010-8000-00AA006D2EA4")));
                    adodbConnection.ConnectionString = connectionString;
                    connection = adodbConnection;
                    // PromptEdit takes the connection by reference as a plain object, so the typed
                    // reference is kept to read the edited string back.
                    object connectionObject = connection;

                    try
                    {
                        // A false result means the user cancelled, so the original string is kept.
                        var promptEditResult = dataLinks.PromptEdit(ref connectionObject);
                        if (promptEditResult)
                            connectionString = connection.ConnectionString;
                    }
                    catch
                    {
                        // Sometimes they supply an invalid connection, so in that case, we can have the prompt create a new one.
                        connection = (ADODB._Connection)dataLinks.PromptNew();
                        if (connection != null)
                            connectionString = connection.ConnectionString;
                    }
                }

                if (!string.IsNullOrEmpty(connectionString))
                {
                    //update the custom connection string to the selected connectionstring value by data link provider
                    txtCustomString.Text = connectionString;

                }
            }
            catch (Exception ex)
            {
                // Any COM failure, such as the data-link component not being registered, is only
                // logged and the current value stays as it was.
                Console.WriteLine(ex.Message);
            }
        }

        
        /// <summary>
        /// Opens a dialog to display/change the built connection string, sets the built connection string
        /// </summary>
        private void btnDataLink_Click(object sender, RoutedEventArgs e)
        {
            var connectionString = Binder.BuildConnectionString;
         
            try
            {
                var dataLinks = (MSDASC.DataLinks)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("2206CDB2-19C1-11D1-89E0-00C04FD7A829")));
                ADODB._Connection connection;
                var handle = GetForegroundWindow();
                dataLinks.hWnd = (int)handle;

                // Determine whether it's a new connection string or an existing one we're editing
                if (string.IsNullOrEmpty(connectionString))
                {
                    // Create a new one
                    connection = (ADODB._Connection)dataLinks.PromptNew();
                    // if it's not null, then update the connection string
                    if (connection != null)
                        connectionString = connection.ConnectionString;
                }
                else
                {
                    // Try to edit an existing string


                    var adodbConnection = (ADODB.Connection)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("00000514-0000-0010-8000-00AA006D2EA4")));
                    adodbConnection.ConnectionString = connectionString;
                    connection = adodbConnection;
                    object connectionObject = connection;
               
                    try
                    {
                        var promptEditResult = dataLinks.PromptEdit(ref connectionObject);
                        if (promptEditResult)
                            connectionString = connection.ConnectionString;
                    }
                    catch
                    {
                        // Sometimes they supply an invalid connection, so in that case, we can have the prompt create a new one.
                        connection = (ADODB._Connection)dataLinks.PromptNew();
                        if (connection != null)
                            connectionString = connection.ConnectionString;
                    }
                }

                // A cancelled or empty result leaves the built string and button captions
                // untouched, so an earlier connection is not lost.
                if (!string.IsNullOrEmpty(connectionString))
                {
                    Binder.BuildConnectionString = connectionString;
                    Binder.Connection = R.ConnectionCreteDatalink;
                    Binder.ButtonConnection = R.Editconnection;
                 
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Clears the built string and restores both captions so the button offers to build a new
        /// connection again.
        /// </summary>
        private void btnRest_Click(object sender, RoutedEventArgs e)
        {
            Binder.BuildConnectionString = string.Empty;
            Binder.Connection = R.ConnectionNotDefine;
            Binder.ButtonConnection = R.BuildConnection;

        }
        /// <summary>
        /// Handles the unchecked events for checkboxes
        /// </summary>
        private void CheckBox_Unchecked_1(object sender, RoutedEventArgs e)
        {
            // A literal row of asterisks cannot be a real connection string once protection is
            // off, so it is cleared rather than saved.
            if (Binder.CustomeString.Equals("********")) 
            {
                //zero out the connection string if someone tried to literally type '********'
                if (!Binder.IsProtected)
                    Binder.CustomeString = string.Empty;
            }
        }
    }
}
