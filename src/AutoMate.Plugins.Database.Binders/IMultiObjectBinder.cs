using System.Collections.ObjectModel;
using AutoMate.Plugins.Database.Binders.Database;

namespace AutoMate.Plugins.Database.Binders
{
    /// <summary>
    /// A binder that holds a list of parameters, which ObjectsEditor shows and edits.
    /// </summary>
    public interface IMultiObjectBinder
    {
        ObservableCollection<Parameter> Parameters { get; }
    }
}
