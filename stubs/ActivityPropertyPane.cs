// Stand-in for the host program's plug-in SDK, not the host itself: only what this plug-in calls.
using System.Collections.Generic;
using System.Configuration;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace AutoMate.Plugins.UI.WPF
{
    /// <summary>
    /// Names WPF as the toolkit of a plug-in's presentation.
    /// </summary>
    public class WpfUi
    {
    }

    /// <summary>
    /// A field that can show why what was entered in it is not accepted.
    /// </summary>
    public interface IValidatingControl
    {
        void FailValidation(string errorMessage);
    }

    /// <summary>
    /// The base of an activity's property pane. The host hands the activity's binder in, asks
    /// whether what was entered is valid, and has the pane write it into the activity.
    /// </summary>
    public class ActivityPropertyPane : UserControl
    {
        public event ActivityChangedEventHandler ActivityChanged;

        public event ActivityChangingEventHandler ActivityChanging;

        public event ActivityValidateEventHandler ActivityValidating;

        /// <summary>
        /// The action whose activity the pane edits, set by the host.
        /// </summary>
        public ActionPresentation Action { get; set; }

        public void RaiseActivityChanged(object binder)
        {
            ActivityChanged?.Invoke(this, new ActivityChangedEventArgs { Binder = binder });
        }

        /// <summary>
        /// True when no handler rejects what was entered.
        /// </summary>
        public bool RaiseActivityValidating()
        {
            var args = new ActivityValidateEventArgs { IsValid = true };
            ActivityValidating?.Invoke(this, args);
            return args.IsValid;
        }

        public void RaiseActivityChanging(IDictionary<string, object> parameters)
        {
            ActivityChanging?.Invoke(this, new ActivityChangingEventArgs { Parameters = parameters });
        }

        /// <summary>
        /// Shows the message on a field that failed its check; returns whether it passed.
        /// </summary>
        public bool Validate(IValidatingControl control, bool validationPassed, string errorMessage)
        {
            if (!validationPassed)
                control.FailValidation(errorMessage);
            return validationPassed;
        }

        /// <summary>
        /// Marks a plain control that failed its check with an open ToolTip holding the message and
        /// a red border; ObjectsEditor.ClearPlainValidation undoes both.
        /// </summary>
        public bool ValidatePlain(Control control, bool validationPassed, string errorMessage)
        {
            if (!validationPassed)
            {
                var errorStyle = new Style(control.GetType());
                errorStyle.Setters.Add(new Setter(BorderBrushProperty, Brushes.Red));
                control.Style = errorStyle;
                control.ToolTip = new ToolTip { Content = errorMessage, PlacementTarget = control, IsOpen = true };
            }
            return validationPassed;
        }

        /// <summary>
        /// The host's expression builder is not rebuilt: the stand-in leaves the field as it is.
        /// </summary>
        public void LaunchExpressionBuilder(object control)
        {
        }

        /// <summary>
        /// The host's predefined connection of that name, read from the connectionStrings of the
        /// host program's configuration; empty when there is none.
        /// </summary>
        public string GetDatabaseConnectionString(string name)
        {
            var setting = ConfigurationManager.ConnectionStrings[name];
            return setting == null ? string.Empty : setting.ConnectionString;
        }
    }
}
