/*
 * Backs the property pane of a stored procedure activity. The pane's binder is held as DataContext
 * and is loaded and saved through the activity events, and the user can fetch procedure names and
 * their parameters from a live database. Both the Load button and a change of selection start from
 * GetConnectionString, which turns the binder's build, custom, file or predefined setting into a
 * connection string. LoadStoreProcedure fills the combo box from a catalog query picked by
 * provider or driver. LoadParameters has ODBC or OLE DB derive the chosen procedure's parameters,
 * and SetParams turns them into Parameter entries in Binder.Parameters. Database errors are caught
 * and dropped at each level, so a failed load shows nothing beyond what was already filled in.
 */
using AutoMate.Plugins.Database.Actions;
using AutoMate.Plugins.Database.Binders.Database;
using AutoMate.Plugins.Database.UI.Controls;
using AutoMate.Plugins.Database.UI.Utilities;
using AutoMate.Plugins.UI;
using AutoMate.Plugins.UI.WPF;
using AutoMate.Plugins.UI.WPF.Controls;
using AutoMate.Resources.Plugins.Database;
using AutoMate.Utilities.v11;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace AutoMate.Plugins.Database.UI.Activities.Database
{
    /// <summary>
    /// Interaction logic for StoredProcedureEditor.xaml
    /// </summary>
    [ActivityPresentation(Presents = typeof(AutoMate.Plugins.Database.Activities.Database.StoredProcedureActivity), AutowireBinder = true)]
    public partial class StoredProcedureEditor : ActivityPropertyPane
    {
        /// <summary>
        /// Item source of the procedure combo box. btnLoad_Click clears it before each load and
        /// LoadStoreProcedure only appends, so names from an earlier load never mix with new ones.
        /// </summary>
        private ObservableCollection<string> ListStoreProcedures = new ObservableCollection<string>();
        /// <summary>
        /// Scratch value shared by SetDataType and SetParams; it is rewritten for every derived
        /// parameter and after a load holds the type of the last one.
        /// </summary>
        public DataType DataType = DataType.Unknown;

        public StoredProcedureEditor()
        {
            InitializeComponent();

            // The binder is taken over on ActivityChanged, written back on ActivityChanging and
            // checked on ActivityValidating.
            ActivityChanged += new ActivityChangedEventHandler(Editor_ActivityChanged);
            ActivityChanging += new ActivityChangingEventHandler(Editor_ActivityChanging);
            ActivityValidating += new ActivityValidateEventHandler(Editor_ActivityValidating);
        }

        /// <summary>
        /// The binder lives in DataContext; if DataContext holds another type this yields null, and
        /// every Binder member access below then throws.
        /// </summary>
        private StoredProcedureBinder Binder
        {
            get { return DataContext as StoredProcedureBinder; }
            set { DataContext = value; }
        }

        private void Editor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Starts as invalid so that any early return below reports failure. It becomes true
            // only after the session control, the procedure name and the parameter editor all
            // pass, checked in that order.
            args.IsValid = false;

            //common validation
            if (!sessionCtrl.Validate(this)) return;

            // database validation
            if (!Validate(cmbStoredProcedure, !string.IsNullOrEmpty(cmbStoredProcedure.Text), R.ErrorStoredProcedureEmpty)) return;
            if (!oeEditor.Validate(this)) return;
            args.IsValid = true;

        }

        private void Editor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            // Session control state is saved before the binder writes its values into
            // args.Parameters.
            sessionCtrl.Save();
            Binder.Save(args.Parameters, this);
        }

        private void Editor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            // The new binder is set as DataContext before the session control loads, and the
            // General section is opened each time an activity is shown.
            Binder = args.Binder as StoredProcedureBinder;
            sessionCtrl.Load();
            expGeneral.IsExpanded = true;
        }

        /// <summary>
        /// Fetches procedure names for the current connection, then parameters for the binder's
        /// stored procedure or, when none is set, for the first listed name. An empty connection
        /// string does nothing, any exception is dropped, and the wait cursor is always restored in
        /// finally.
        /// </summary>
        private void btnLoad_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                string connectionString = string.Empty;
                string storeProText = string.Empty;
                connectionString = GetConnectionString();
                if (!string.IsNullOrEmpty(connectionString))
                {
                    ListStoreProcedures.Clear();
                    // Rebinds the cleared collection so the combo box shows an empty list even if
                    // the query below fails.
                    cmbStoredProcedure.ItemsSource = ListStoreProcedures;
                    LoadStoreProcedure(connectionString);
                    storeProText = Binder.StoredProcedure;
                    // Example: the binder has no procedure and the query returned three names, so
                    // the first is selected and its text is used. With an empty list nothing is
                    // selected and no parameters load.
                    if (string.IsNullOrEmpty(storeProText) && ListStoreProcedures.Count > 0)
                    {
                        cmbStoredProcedure.SelectedIndex = 0;
                        storeProText = cmbStoredProcedure.Text;
                    }

                    if (!string.IsNullOrEmpty(connectionString) && !string.IsNullOrEmpty(storeProText))
                    {
                        LoadParameters(connectionString, storeProText);
                    }
                }
            }
            catch (Exception)
            {
                //ignore
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Reloads parameters for the newly chosen procedure name. A null NewValue makes ToString
        /// throw, which the catch drops, so nothing loads; parameters are also skipped when the
        /// connection string is empty.
        /// </summary>
        private void cmbStoredProcedure_SelectionChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                string newValue = string.Empty;
                string connectionString = string.Empty;
                newValue = e.NewValue.ToString();
                connectionString = GetConnectionString();
                if (!string.IsNullOrEmpty(connectionString) && !string.IsNullOrEmpty(newValue))
                {
                    LoadParameters(connectionString, newValue);
                }
            }
            catch (Exception)
            {
                //ignore
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Picks a catalog query by connection type. A connection string containing
        /// provider=oraoledb, compared in lower case, or a driver name containing orcl gives the
        /// user_objects query. A driver containing myodbc gives an information_schema query whose ?
        /// the caller binds to the database name. Anything else queries sys.objects for type 'P'.
        /// The driver match is case-sensitive. The system-procedure checkbox swaps user_objects for
        /// all_objects and sys.objects for sys.all_objects.
        /// </summary>
        private string GetStoreProceduresCommand(string connectionString, string driver, string database)
        {
            if (connectionString.ToLower().Contains("provider=oraoledb") || driver.Contains("orcl"))
                return String.Format("SELECT object_name FROM {0} WHERE object_type = 'PROCEDURE' ORDER BY object_name", showSystemProcedure.IsChecked.GetValueOrDefault() ? "all_objects" : "user_objects");
            else if (driver.Contains("myodbc"))
                return "SELECT ROUTINE_NAME FROM INFORMATION_SCHEMA.ROUTINES WHERE ROUTINE_TYPE = 'PROCEDURE' AND ROUTINE_SCHEMA = ? ORDER BY ROUTINE_NAME";
            else
                return String.Format("SELECT name FROM {0} WHERE type='P' ORDER BY name", showSystemProcedure.IsChecked.GetValueOrDefault() ? "sys.all_objects" : "sys.objects");
        }


        /// <summary>
        /// Builds a matching connection and command pair. PurifyOdbcConnectionString reports
        /// through isOdbc which provider applies and returns the string to use. The command is tied
        /// to the connection, and the caller owns and disposes both.
        /// </summary>
        private void InitilizeConnectionAndCommand(string connectionString, out DbConnection dbConnection, out DbCommand dbCommand, out bool isOdbc)
        {
            string purifiedConnStr = StringUtilities.PurifyOdbcConnectionString(connectionString, out isOdbc);

            if (isOdbc)
            {
                dbConnection = new OdbcConnection(purifiedConnStr);
                dbCommand = new OdbcCommand();
            }
            else
            {
                dbConnection = new OleDbConnection(purifiedConnStr);
                dbCommand = new OleDbCommand();
            }
            dbCommand.Connection = dbConnection;
        }

        /// <summary>
        /// Appends the first column of every row returned by the catalog query to
        /// ListStoreProcedures. It never clears the list, so callers do that. An error partway
        /// through is dropped and leaves the names read so far.
        /// </summary>
        private void LoadStoreProcedure(string connectionString)
        {
            try
            {
                DbConnection dbConnection;
                DbCommand dbCommand;
                bool isOdbc;

                InitilizeConnectionAndCommand(connectionString, out dbConnection, out dbCommand, out isOdbc);
                using (DbConnection connection = dbConnection)
                {
                    connection.Open();
                    using (DbCommand command = dbCommand)
                    {
                        string driver = string.Empty;
                        string database = string.Empty;
                        // Driver and database are only known for ODBC. For OLE DB both stay empty,
                        // so only the connection-string test can pick the user_objects query.
                        if (isOdbc)
                        {
                            driver = ((OdbcConnection)dbConnection).Driver;
                            database = ((OdbcConnection)dbConnection).Database;
                        }

                        command.CommandText = GetStoreProceduresCommand(connectionString, driver, database);
                        // Only the myodbc query has a placeholder. ODBC binds ? markers by
                        // position, so one unnamed parameter holding the database name fills it.
                        if (command.CommandText.Contains("?"))
                        {
                            DbParameter schemaParameter = command.CreateParameter();
                            schemaParameter.Value = database;
                            command.Parameters.Add(schemaParameter);
                        }

                        DbDataReader rstModel = command.ExecuteReader();
                        while (rstModel.Read())
                        {
                            ListStoreProcedures.Add(rstModel[0].ToString());
                        }
                    }
                }
                // Rebinds the collection after the query so the combo box reflects the appended
                // names.
                cmbStoredProcedure.ItemsSource = ListStoreProcedures;
            }
            catch (Exception)
            {
                //ignore
            }

        }

        /// <summary>
        /// Replaces Binder.Parameters with the parameters the server reports for storePro. The list
        /// is cleared before DeriveParameters runs, so a failed derivation leaves it empty rather
        /// than holding the previous procedure's parameters.
        /// </summary>
        private void LoadParameters(string connectionString, string storePro)
        {
            try
            {
                DbConnection dbConnection;
                DbCommand dbCommand;
                bool isOdbc;
                InitilizeConnectionAndCommand(connectionString, out dbConnection, out dbCommand, out isOdbc);

                using (DbConnection connection = dbConnection)
                {
                    // DeriveParameters needs an open connection, so the connection is opened
                    // before the command is set up.
                    connection.Open();
                    using (DbCommand command = dbCommand)
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandText = storePro;

                        //Remove all parameters
                        Binder.Parameters.Clear();

                        if (isOdbc)
                        {
                            // The builder asks the data source for the procedure's parameter list
                            // and fills command.Parameters with it.
                            OdbcCommandBuilder.DeriveParameters((OdbcCommand)command);
                        }
                        else
                        {
                            OleDbCommandBuilder.DeriveParameters((OleDbCommand)command);
                        }

                        SetParams(command.Parameters);
                    }
                }

            }
            catch (Exception)
            {
                //ignore
            }
        }

        /// <summary>
        /// Converts each derived parameter into a Parameter entry, appending them in the order the
        /// provider returned them. ParameterDirection maps one to one onto Direction. Every numeric
        /// detail is stored as text: Size, Scale as Numeric, and Precision.
        /// </summary>
        private void SetParams(DbParameterCollection parameterCollection)
        {
            foreach (DbParameter parameter in parameterCollection)
            {
                Direction BasicDir = Direction.Unknown;
                if (parameter.Direction == ParameterDirection.Input)
                    BasicDir = Direction.Input;
                if (parameter.Direction == ParameterDirection.InputOutput)
                    BasicDir = Direction.InputOutput;
                if (parameter.Direction == ParameterDirection.Output)
                    BasicDir = Direction.Output;
                if (parameter.Direction == ParameterDirection.ReturnValue)
                    BasicDir = Direction.ReturnValue;

                SetDataType(parameter.DbType.ToString());

                // DbType names such as Int32 or UInt64 have no branch in SetDataType, so integer
                // types are forced to Integer here. Example: DbType.Int32 gives "Int32",
                // SetDataType leaves Unknown, and this sets Integer; DbType.Decimal stays Unknown.
                if ((parameter.DbType == DbType.Int16) || (parameter.DbType == DbType.Int32) || (parameter.DbType == DbType.Int64) || (parameter.DbType == DbType.UInt16) || (parameter.DbType == DbType.UInt32) || parameter.DbType == DbType.UInt64)
                {
                    DataType = DataType.Integer;
                }

                Parameter newParam = new Parameter
                {
                    Null = parameter.IsNullable,
                    Name = parameter.ParameterName,
                    DataType = DataType.ToString(),
                    Direction = BasicDir.ToString(),
                    Size = parameter.Size.ToString(),
                    Numeric = parameter.Scale.ToString(),
                    Precision = parameter.Precision.ToString()
                };
                Binder.Parameters.Add(newParam);
            }
        }

        /// <summary>
        /// Returns the connection string for the binder's host type. It returns an empty string
        /// when the host type is neither Database nor Predefined or when the chosen source yields
        /// nothing.
        /// </summary>
        public string GetConnectionString()
        {
            string connectionString = string.Empty;

            if (Binder.HostTypeConnection == HostTypeConnection.Database)
            {
                if (Binder.ConnectionSessionType == ConnectionSessionType.Build)
                {
                    connectionString = Binder.BuildConnectionString;
                }

                if (Binder.ConnectionSessionType == ConnectionSessionType.Custom)
                {
                    connectionString = Binder.CustomeString;
                }

                // File mode reads the whole file and keeps the text after its second semicolon.
                // Example: "a;b;c=d" gives "b;c=d" after the first pass and "c=d" after the
                // second. When IndexOf finds no semicolon it returns -1, the increment makes it 0
                // and the whole text is kept, so "a;b" comes back unchanged. An empty or
                // unreadable file gives an empty string.
                if (Binder.ConnectionSessionType == ConnectionSessionType.File)
                {
                    string filecontentText;
                    string ConnresultText = string.Empty;
                    int prevDelimiterPosition;
                    int iteration;
                    try
                    {
                        using (System.IO.StreamReader streamReaderObject = new System.IO.StreamReader(Binder.BuildConnectionFile))
                        {
                            filecontentText = streamReaderObject.ReadToEnd();
                        }
                        if (filecontentText != string.Empty)
                        {
                            prevDelimiterPosition = 0;
                            iteration = 0;
                            while (iteration < 2)
                            {

                                iteration = iteration + 1;
                                prevDelimiterPosition = filecontentText.IndexOf(';', prevDelimiterPosition);
                                ConnresultText = filecontentText.Substring(++prevDelimiterPosition);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        //ignore
                    }

                    connectionString = ConnresultText;
                }
            }

            // Predefined mode looks up the stored value by name, and its first character is a
            // flag. A 0 or 1 selects which fixed string is passed to DecryptAutoMateString with
            // the rest of the value, and a successful call replaces the result. Any other flag, or
            // a failed call, returns the value as looked up, flag included.
            if (Binder.HostTypeConnection == HostTypeConnection.Predefined)
            {
                connectionString = GetDatabaseConnectionString(Binder.PredefinedString);

                StringManager sm = new StringManager();

                string interString;
                if (connectionString.Length > 0)
                {
                    interString = connectionString;
                    // A one-character value skips the trim, so the flag itself is passed on as the
                    // payload.
                    if (connectionString.Length >= 2)
                        interString = interString.Substring(1, interString.Length - 1);
                    string resultNettedVar = null;
                    if (connectionString[0] == '0')
                    {
                        if (sm.DecryptAutoMateString(interString, "The constant is already in use", true, ref resultNettedVar))
                        {
                            connectionString = resultNettedVar;
                        }
                    }
                    else if (connectionString[0] == '1')
                    {
                        if (sm.DecryptAutoMateString(interString, "The constant contains invalid characters", true, ref resultNettedVar))
                        {
                            connectionString = resultNettedVar;
                        }
                    }
                }
            }
            
            return connectionString;
        }

        /// <summary>
        /// Maps a DbType name to DataType by case-insensitive comparison. The names are distinct,
        /// so at most one branch matches. A name with no branch here, such as "Decimal", gives
        /// Unknown.
        /// </summary>
        public void SetDataType(string dataType)
        {
            string nameCheck = dataType;
            // Reset first, so a name with no branch never inherits the previous parameter's type.
            DataType = DataType.Unknown;

            // Names matched here include DbType names such as String, Boolean, Date, DateTime,
            // Guid, Currency and Time.
            if (nameCheck.Equals("String", StringComparison.InvariantCultureIgnoreCase))
            {
                DataType = DataType.String;
            }
            if (nameCheck.Equals("Integer", StringComparison.InvariantCultureIgnoreCase))
            {
                DataType = DataType.Integer;
            }
            if (nameCheck.Equals("Array", StringComparison.InvariantCultureIgnoreCase))
            {
                DataType = DataType.Array;
            }
            if (nameCheck.Equals("ADT", StringComparison.InvariantCultureIgnoreCase))
            {
                DataType = DataType.ADT;
            }
            if (nameCheck.Equals("AutoInc", StringComparison.InvariantCultureIgnoreCase))
            {
                DataType = DataType.AutoInc;
            }
            if (nameCheck.Equals("BCD", StringComparison.InvariantCultureIgnoreCase))
            {
                DataType = DataType.BCD;
            }
            if (nameCheck.Equals("Blob", StringComparison.InvariantCultureIgnoreCase))
            {
                DataType = DataType.Blob;
            }
            if (nameCheck.Equals("Boolean", StringComparison.InvariantCultureIgnoreCase))
            {
                DataType = DataType.Boolean;
            }
            if (nameCheck.Equals("Bytes", StringComparison.InvariantCultureIgnoreCase))
            {
                DataType = DataType.Bytes;
            }
            if (nameCheck.Equals("Currency", StringComparison.InvariantCultureIgnoreCase))
            {
                DataType = DataType.Currency;
            }
            if (nameCheck.Equals("Cursor", StringComparison.InvariantCultureIgnoreCase))
            {
                DataType = DataType.Cursor;
            }
            if (nameCheck.Equals("DataSet", StringComparison.InvariantCultureIgnoreCase))
            {
                DataType = DataType.Dataset;
            }
            if (nameCheck.Equals("Date", StringComparison.InvariantCultureIgnoreCase))
            {
                DataType = DataType.Date;
            }
            if (nameCheck.Equals("DateTime", StringComparison.InvariantCultureIgnoreCase))
            {
                DataType = DataType.DateTime;
            }
            if (nameCheck.Equals("DBaseOle", StringComparison.InvariantCultureIgnoreCase))
            {
                DataType = DataType.DBaseOle;
            }
            if (nameCheck.Equals("FixedChar", StringComparison.InvariantCultureIgnoreCase))
            {
                DataType = DataType.FixedChar;
            }
            if (nameCheck.Equals("Float", StringComparison.InvariantCultureIgnoreCase))
            {
                DataType = DataType.Float;
            }
            if (nameCheck.Equals("FmtMemo", StringComparison.InvariantCultureIgnoreCase))
            {
                DataType = DataType.FmtMemo;
            }
            if (nameCheck.Equals("Graphic", StringComparison.InvariantCultureIgnoreCase))
            {
                DataType = DataType.Graphic;
            }
            if (nameCheck.Equals("Guid", StringComparison.InvariantCultureIgnoreCase))
            {
                DataType = DataType.Guid;
            }
            if (nameCheck.Equals("IDispatch", StringComparison.InvariantCultureIgnoreCase))
            {
                DataType = DataType.IDispatch;
            }
            if (nameCheck.Equals("Interface", StringComparison.InvariantCultureIgnoreCase))
            {
                DataType = DataType.Interface;
            }
            if (nameCheck.Equals("Largeint", StringComparison.InvariantCultureIgnoreCase))
            {
                DataType = DataType.Largeint;
            }
            if (nameCheck.Equals("Meno", StringComparison.InvariantCultureIgnoreCase))
            {
                DataType = DataType.Meno;
            }
            if (nameCheck.Equals("OraBlob", StringComparison.InvariantCultureIgnoreCase))
            {
                DataType = DataType.OraBlob;
            }
            if (nameCheck.Equals("OraClob", StringComparison.InvariantCultureIgnoreCase))
            {
                DataType = DataType.OraClob;
            }
            if (nameCheck.Equals("ParadoxOle", StringComparison.InvariantCultureIgnoreCase))
            {
                DataType = DataType.ParadoxOle;
            }
            if (nameCheck.Equals("Reference", StringComparison.InvariantCultureIgnoreCase))
            {
                DataType = DataType.Reference;
            }
            if (nameCheck.Equals("Smallint", StringComparison.InvariantCultureIgnoreCase))
            {
                DataType = DataType.Smallint;
            }
            if (nameCheck.Equals("Time", StringComparison.InvariantCultureIgnoreCase))
            {
                DataType = DataType.Time;
            }
            if (nameCheck.Equals("TypeBinary", StringComparison.InvariantCultureIgnoreCase))
            {
                DataType = DataType.TypeBinary;
            }
            if (nameCheck.Equals("Unknown", StringComparison.InvariantCultureIgnoreCase))
            {
                DataType = DataType.Unknown;
            }
            if (nameCheck.Equals("VarBytes", StringComparison.InvariantCultureIgnoreCase))
            {
                DataType = DataType.VarBytes;
            }
            if (nameCheck.Equals("Variant", StringComparison.InvariantCultureIgnoreCase))
            {
                DataType = DataType.Variant;
            }
            if (nameCheck.Equals("WideString", StringComparison.InvariantCultureIgnoreCase))
            {
                DataType = DataType.WideString;
            }
            if (nameCheck.Equals("Word", StringComparison.InvariantCultureIgnoreCase))
            {
                DataType = DataType.Word;
            }
            // AnsiString folds into String, so both DbType string names share one DataType.
            if (nameCheck.Equals("AnsiString", StringComparison.InvariantCultureIgnoreCase))
            {
                DataType = DataType.String;
            }
        }
    }
}
