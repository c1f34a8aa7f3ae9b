// Stand-in for the host program's plug-in SDK, not the host itself: only what this plug-in calls.
// Nothing here derives from a WPF type, so these load where WPF does not run.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace AutoMate.Plugins.UI
{
    /// <summary>
    /// What the host shows of a plug-in, an action or the task being edited.
    /// </summary>
    public class AmPresentation
    {
        /// <summary>
        /// The names of the task's variables; the stand-in host's task has none.
        /// </summary>
        public virtual ICollection<string> GetVariables()
        {
            return new List<string>();
        }
    }

    /// <summary>
    /// The icons of an action in the host's tool box, and the task it is edited in.
    /// </summary>
    public abstract class ActionPresentation : AmPresentation
    {
        public abstract Icon ActionIcon16 { get; }

        public abstract Icon ActionIcon32 { get; }

        public abstract Icon ActionIcon48 { get; }

        public abstract Icon ActionIcon64 { get; }

        public abstract Icon ActionIconCombo { get; }

        public abstract string VectorDrawingBrush { get; }

        /// <summary>
        /// The presentation of the task, set by the host.
        /// </summary>
        public AmPresentation Presentation { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActionPresentationAttribute : Attribute
    {
        public Type Presents { get; set; }
    }

    /// <summary>
    /// Marks the property pane of an activity. With AutowireBinder the host creates the activity's
    /// binder, the type of the same name in the Binders namespace, and hands it to the pane.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityPresentationAttribute : Attribute
    {
        public Type Presents { get; set; }

        public bool AutowireBinder { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class PluginPresentationAttribute : Attribute
    {
        public Type Ui { get; set; }
    }

    /// <summary>
    /// Picks the image of one size out of an icon that holds several.
    /// </summary>
    public static class IconHelper
    {
        public static Icon GetSize16(Icon icon)
        {
            return new Icon(icon, 16, 16);
        }

        public static Icon GetSize32(Icon icon)
        {
            return new Icon(icon, 32, 32);
        }

        public static Icon GetSize48(Icon icon)
        {
            return new Icon(icon, 48, 48);
        }

        public static Icon GetSize64(Icon icon)
        {
            return new Icon(icon, 64, 64);
        }
    }

    public class ActivityChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The binder that holds the activity's values while the pane edits them.
        /// </summary>
        public object Binder { get; set; }
    }

    public class ActivityChangingEventArgs : EventArgs
    {
        /// <summary>
        /// The activity's stored values by name, which the pane writes what was entered into.
        /// </summary>
        public IDictionary<string, object> Parameters { get; set; }
    }

    public class ActivityValidateEventArgs : EventArgs
    {
        public bool IsValid { get; set; }
    }

    public delegate void ActivityChangedEventHandler(object sender, ActivityChangedEventArgs args);

    public delegate void ActivityChangingEventHandler(object sender, ActivityChangingEventArgs args);

    public delegate void ActivityValidateEventHandler(object sender, ActivityValidateEventArgs args);
}
