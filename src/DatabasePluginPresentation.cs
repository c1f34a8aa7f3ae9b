/*
 * Registers the database plugin's presentation as a COM-visible class with a fixed GUID and a dual
 * class interface, bound to DatabasePlugin and shown through WpfUi.
 */
using System.Runtime.InteropServices;

using AutoMate.Plugins.UI.WPF;
using AutoMate.Plugins.UI;
using AutoMate.Plugins.Database;


namespace AutoMate.Plugins.Database.UI
{
    [Guid("8DB8363D-C0B0-40AB-BA6F-CDDFB73FF7BC")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [AutoMate.Plugins.Plugin(DefinedBy = typeof(DatabasePlugin))]
    [PluginPresentation(Ui = typeof(WpfUi))]
    public class DatabasePluginPresentation : AmPresentation
    {
        public DatabasePluginPresentation() { }
    }
}
