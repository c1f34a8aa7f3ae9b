/*
 * Property pane editor for CloseSQLConnectionActivity. The constructor wires three pane events.
 * ActivityChanged stores the incoming CloseSQLConnectionBinder as DataContext and expands the
 * general section. ActivityValidating requires a session name, and ActivityChanging has the binder
 * save the activity parameters.
 */
using AutoMate.Plugins.Database.Activities.Database;
using AutoMate.Plugins.Database.Binders.Database;
using AutoMate.Plugins.UI;
using AutoMate.Plugins.UI.WPF;
using R = AutoMate.Resources.Plugins.Database.R;

namespace AutoMate.Plugins.Database.UI.Activities.Database
{
    [ActivityPresentationAttribute(Presents = typeof(CloseSQLConnectionActivity), AutowireBinder = true)]
    public partial class CloseSQLConnectionEditor : ActivityPropertyPane
    {

        public CloseSQLConnectionEditor()
        {
            this.InitializeComponent();
            this.ActivityChanged += Editor_ActivityChanged;
            this.ActivityChanging += Editor_ActivityChanging;
            this.ActivityValidating += Editor_ActivityValidating;
        }

        private CloseSQLConnectionBinder Binder
        {
            get { return this.DataContext as CloseSQLConnectionBinder; }
            set { this.DataContext = value; }
        }

        private void Editor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // IsValid starts false, so the early return on a blank session combo leaves the
            // activity invalid; it becomes true only after the check passes.
            args.IsValid = false;
            //session name check
            if (!this.Validate(this.cmbDatabaseSession, !string.IsNullOrEmpty(this.cmbDatabaseSession.Text), R.ErrorSessionEmpty)) return;
            args.IsValid = true;
        }

        private void Editor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            // The Binder getter reads DataContext and nothing else, so this relies on
            // ActivityChanged having put a CloseSQLConnectionBinder there; otherwise Binder is
            // null.
            Binder.Save(args.Parameters, this);
        }

        private void Editor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            this.Binder = args.Binder as CloseSQLConnectionBinder;
            this.expGeneral.IsExpanded = true;
        }
    }
}
