/*
 * Property pane editor for OpenSQLConnectionActivity, keeping an OpenSQLConnectionBinder as
 * DataContext that is set on ActivityChanged and saved on ActivityChanging. Validation requires a
 * session name and a timeout. It also requires the one connection-string source picked by the
 * binder's ConnectionType: a built string, a manual string, a predefined string or a file path.
 * Two click handlers open a COM DataLinks dialog owned by the foreground window, either creating a
 * new connection string or editing the current one. One writes the result into txtCustomString;
 * the other writes it into the binder's BuildConnectionString along with status and button
 * captions, which the reset handler puts back.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.InteropServices;
using AutoMate.Plugins.Database.Activities.Database;
using AutoMate.Plugins.Database.Binders.Database;
using AutoMate.Plugins.UI;
using AutoMate.Plugins.UI.WPF;
using R = AutoMate.Resources.Plugins.Database.R;

namespace AutoMate.Plugins.Database.UI.Activities.Database
{
    [ActivityPresentationAttribute(Presents = typeof(OpenSQLConnectionActivity), AutowireBinder = true)]
    public partial class OpenSQLConnectionEditor : ActivityPropertyPane
    {

        public OpenSQLConnectionEditor()
        {
            this.InitializeComponent();
            this.ActivityChanged += Editor_ActivityChanged;
            this.ActivityChanging += Editor_ActivityChanging;
            this.ActivityValidating += Editor_ActivityValidating;
        }
        /// <summary>
        /// Supplies the window handle given to the DataLinks object, so its dialog opens over
        /// whatever window is in front.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();
        /// <summary>
        /// Every handler below dereferences this without a null check, so they depend on a binder
        /// of this type already sitting in DataContext.
        /// </summary>
        private OpenSQLConnectionBinder Binder
        {
            get { return this.DataContext as OpenSQLConnectionBinder; }
            set { this.DataContext = value; }
        }

        private void Editor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Starts invalid so each early return leaves the activity rejected.
            args.IsValid = false;
            //session name check
            if (!this.Validate(this.txtSessionName, !string.IsNullOrEmpty(this.txtSessionName.Text), R.ErrorSessionEmpty)) return;
            //connection string
            if (this.Binder.ConnectionType == Actions.ConnectionType.Programmatically)
            {
                // The built string lives in the binder, not in a text box, so an empty one is
                // reported against btnDataLink through ValidatePlain with a fixed false condition.
                if (string.IsNullOrWhiteSpace(Binder.BuildConnectionString))
                    if (!this.ValidatePlain(btnDataLink, false, R.BuildConnectionStringError))
                        return;
            }

            if (this.Binder.ConnectionType == Actions.ConnectionType.ManualConnection)
            {
                if (!this.Validate(this.txtCustomString, !string.IsNullOrEmpty(this.txtCustomString.Text), R.ErrortxtCustomStringMissing)) return;
            }

            if (this.Binder.ConnectionType == Actions.ConnectionType.Predefined)
            {
                if (!this.Validate(this.txtPredefinedString, !string.IsNullOrEmpty(this.txtPredefinedString.Text), R.ErrortxtCustomStringMissing)) return;
            }

            if (this.Binder.ConnectionType == Actions.ConnectionType.LinkFilepath)
            {
                if (!this.Validate(this.txtFile, !string.IsNullOrEmpty(this.txtFile.Text), R.ErrortxtFileMissing)) return;
            }

            // Runs for every connection type and checks only that the timeout text is not empty.
            if (!this.Validate(this.txtTimeout, !string.IsNullOrEmpty(this.txtTimeout.Text), R.ErrorTimeOutEmpty)) return;
            args.IsValid = true;
        }


        private void Editor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            Binder.Save(args.Parameters, this);
        }

        private void Editor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            this.Binder = args.Binder as OpenSQLConnectionBinder;
            this.expGeneral.IsExpanded = true;
        }

        /// <summary>
        /// Opens a DataLinks prompt for the text in txtCustomString: a new-connection prompt if it
        /// is empty, otherwise an edit prompt seeded with that string. Any exception is caught and
        /// its message written to the console.
        /// </summary>
        private void btnDataLinkProperty_Click(object sender, RoutedEventArgs e)
        {
            string connectionString = this.txtCustomString.Text;
            try
            {
                var dataLinks = (MSDASC.DataLinks)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("2206CDB2-19C1-11D1-89E0-00C04FD7A829")));
                ADODB._Connection connection;
                // Setting hWnd before either prompt gives the dialog an owner window.
                IntPtr winHandle = GetForegroundWindow();
                dataLinks.hWnd = (int)winHandle;

                if (string.IsNullOrEmpty(connectionString))
                {
                    // A cancelled prompt that returns null leaves connectionString empty, so the
                    // text box gets the same empty value it already had.
                    connection = (ADODB._Connection)dataLinks.PromptNew();
                    if (connection != null) connectionString = connection.ConnectionString;
                    this.txtCustomString.Text = connectionString;
                }
                else
                {
                    // Wraps the existing string in an ADODB connection object so PromptEdit can
                    // open with its values filled in.
                    var adodbConnection = (ADODB.Connection)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("00000514-0000-0010-8000-00AA006D2EA4")));
                    adodbConnection.ConnectionString = connectionString;
                    connection = adodbConnection;
                    object connectionObject = connection;
                    try
                    {
                        // PromptEdit takes the object by ref; on a true result the string is read
                        // back from connection, the same object handed in.
                        var result = dataLinks.PromptEdit(ref connectionObject);
                        if (result) connectionString = connection.ConnectionString;
                    }
                    catch
                    {
                        // If the edit prompt throws, a fresh new-connection prompt is shown
                        // instead; if that returns null, the original string is kept and written
                        // back unchanged.
                        connection = (ADODB._Connection)dataLinks.PromptNew();
                        if (connection != null) connectionString = connection.ConnectionString;
                    }
                }

                // Only a non-empty result replaces the text, so an empty string never overwrites
                // what the user typed.
                if (!string.IsNullOrEmpty(connectionString))
                {
                    this.txtCustomString.Text = connectionString;
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
            }
        }
        /// <summary>
        /// Same prompt flow as btnDataLinkProperty_Click, but it reads and writes
        /// Binder.BuildConnectionString, the value checked for the Programmatically connection
        /// type.
        /// </summary>
        private void btnDataLink_Click(object sender, RoutedEventArgs e)
        {
            string connectionString = Binder.BuildConnectionString;
            try
            {
                var dataLinks = (MSDASC.DataLinks)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("2206CDB2-19C1-11D1-89E0-00C04FD7A829")));
                ADODB._Connection connection;
                IntPtr winHandle = GetForegroundWindow();
                dataLinks.hWnd = (int)winHandle;

                if (string.IsNullOrEmpty(connectionString))
                {
                    connection = (ADODB._Connection)dataLinks.PromptNew();
                    if (connection != null) connectionString = connection.ConnectionString;
                }
                else
                {
                    var adodbConnection = (ADODB.Connection)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("00000514-0000-0010-8000-00AA006D2EA4")));
                    adodbConnection.ConnectionString = connectionString;
                    connection = adodbConnection;
                    object connectionObject = connection;
                    try
                    {
                        var result = dataLinks.PromptEdit(ref connectionObject);
                        if (result) connectionString = connection.ConnectionString;
                    }
                    catch
                    {
                        connection = (ADODB._Connection)dataLinks.PromptNew();
                        if (connection != null) connectionString = connection.ConnectionString;
                    }
                }

                if (!string.IsNullOrEmpty(connectionString))
                {
                    // The string and both captions change together, so the status text and button
                    // label follow whether a built string exists.
                    Binder.BuildConnectionString = connectionString;
                    Binder.Connection = R.ConnectionCreteDatalink;
                    Binder.ButtonConnection = R.Editconnection;
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
            }
        }
     
        /// <summary>
        /// Clears the built string and restores the captions, so Programmatically validation fails
        /// until a new string is built.
        /// </summary>
        private void btnRest_Click(object sender, RoutedEventArgs e)
        {
            Binder.BuildConnectionString = string.Empty;
            Binder.Connection = R.ConnectionNotDefine;
            Binder.ButtonConnection = R.BuildConnection;
        }

        private void CheckBox_Unchecked_1(object sender, RoutedEventArgs e)
        {
            // The custom string is cleared only when it is exactly the eight-asterisk literal and
            // the binder is not protected; any other text is left as is.
            if (this.Binder.CustomeString.Equals("********"))
            { 
                if(!this.Binder.IsProtected)
                    this.Binder.CustomeString = string.Empty;
            }
        }
    }
}
