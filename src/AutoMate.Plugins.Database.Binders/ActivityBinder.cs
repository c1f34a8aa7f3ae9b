using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace AutoMate.Plugins.Database.Binders
{
    /// <summary>
    /// Holds an activity's values while its pane edits them, and tells the view when one changes.
    /// </summary>
    public abstract class ActivityBinder : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
