/*
 * Checks, with xUnit, what the connection binders write into a parameter dictionary when saved and
 * which property names their captions raise when changed. Each save test gives the binder its
 * connection kind, fills every connection field through FillConnections and saves into an empty
 * dictionary. It then filters ConnectionKeys by the saved keys, so a key saved for a kind other
 * than the one chosen shows up as a failure.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMate.Plugins.Database.Actions;
using AutoMate.Plugins.Database.Binders.Database;
using AutoMate.Plugins.Database.UI.Actions;
using AutoMate.Resources.Plugins.Database;
using Xunit;

namespace DatabasePlugin.Tests
{
    public class BinderTests
    {
        /// <summary>
        /// Where keeps this order, so each expected array must list its keys in the same order, for
        /// example BuildConnectionString before SessionName.
        /// </summary>
        private static readonly string[] ConnectionKeys = { "BuildConnectionString", "CustomeString", "PredefinedString", "BuildConnectionFile", "SessionName" };

        /// <summary>
        /// Setting every connection value at once is what makes a stray key visible. Both
        /// OpenSQLConnectionBinder and SQLQueryBinder are passed here as a ConnectionBinder.
        /// </summary>
        private static void FillConnections(ConnectionBinder binder)
        {
            binder.SessionName = "orders";
            binder.BuildConnectionString = "Provider=SQLOLEDB;Data Source=built";
            binder.CustomeString = "Driver={SQL Server};Server=custom";
            binder.PredefinedString = "Warehouse";
            binder.BuildConnectionFile = "orders.udl";
            binder.Timeout = "30";
        }

        [Theory]
        [InlineData(ConnectionType.Programmatically, "BuildConnectionString")]
        [InlineData(ConnectionType.ManualConnection, "CustomeString")]
        [InlineData(ConnectionType.Predefined, "PredefinedString")]
        [InlineData(ConnectionType.LinkFilepath, "BuildConnectionFile")]
        public void OpenSQLConnectionSavesTheSessionWithTheConnectionOfItsKindOnly(ConnectionType kind, string connectionKey)
        {
            var binder = new OpenSQLConnectionBinder { ConnectionType = kind };
            FillConnections(binder);
            var parameters = new Dictionary<string, object>();

            binder.Save(parameters, null);

            Assert.Equal(kind, parameters["ConnectionType"]);
            Assert.Equal("30", parameters["Timeout"]);
            // Opening a connection keeps SessionName next to its one connection key. With
            // LinkFilepath the filtered list must be BuildConnectionFile, then SessionName.
            Assert.Equal(new[] { connectionKey, "SessionName" }, ConnectionKeys.Where(parameters.ContainsKey));
        }

        [Theory]
        [InlineData(HostTypeConnection.Database, ConnectionSessionType.Build, "BuildConnectionString")]
        [InlineData(HostTypeConnection.Database, ConnectionSessionType.Custom, "CustomeString")]
        [InlineData(HostTypeConnection.Database, ConnectionSessionType.File, "BuildConnectionFile")]
        [InlineData(HostTypeConnection.Session, ConnectionSessionType.Build, "SessionName")]
        [InlineData(HostTypeConnection.Predefined, ConnectionSessionType.Build, "PredefinedString")]
        public void SessionSavesTheConnectionOfItsKindOnly(HostTypeConnection host, ConnectionSessionType session, string connectionKey)
        {
            var binder = new SQLQueryBinder { HostTypeConnection = host, ConnectionSessionType = session, SQLStatement = "SELECT 1" };
            FillConnections(binder);
            var parameters = new Dictionary<string, object>();

            binder.Save(parameters, null);

            Assert.Equal(host, parameters["HostTypeConnection"]);
            // ConnectionSessionType must be saved only for a Database host; with a Session or
            // Predefined host the key must be absent.
            Assert.Equal(host == HostTypeConnection.Database, parameters.ContainsKey("ConnectionSessionType"));
            // Exactly one connection key is expected here, and for a Session host that key is
            // SessionName itself.
            Assert.Equal(new[] { connectionKey }, ConnectionKeys.Where(parameters.ContainsKey));
            Assert.Equal("SELECT 1", parameters["SQLStatement"]);
        }

        [Fact]
        public void StoredProcedureSavesACopyOfItsParameters()
        {
            var binder = new StoredProcedureBinder { StoredProcedure = "GetOrders" };
            binder.Parameters.Add(new Parameter { Name = "@id", DataType = "Integer", Direction = "Input" });
            var parameters = new Dictionary<string, object>();

            binder.Save(parameters, null);
            // Clearing the binder's list after Save while still finding the one parameter shows
            // that Save stored a separate list.
            binder.Parameters.Clear();

            Assert.Equal("GetOrders", parameters["StoredProcedure"]);
            Assert.Equal("@id", Assert.Single((List<Parameter>)parameters["Parameters"]).Name);
        }

        [Fact]
        public void CaptionsOfferABuildUntilOneIsMadeAndThenTellTheView()
        {
            var binder = new OpenSQLConnectionBinder();
            var changed = new List<string>();
            binder.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            // Before any connection is made, the captions are the not-defined text and the offer
            // to build one.
            Assert.Equal(R.ConnectionNotDefine, binder.Connection);
            Assert.Equal(R.BuildConnection, binder.ButtonConnection);

            binder.Connection = R.ConnectionCreteDatalink;
            binder.ButtonConnection = R.Editconnection;

            // Each setter raises PropertyChanged once, in the order of assignment.
            Assert.Equal(new[] { "Connection", "ButtonConnection" }, changed);
        }
    }
}
