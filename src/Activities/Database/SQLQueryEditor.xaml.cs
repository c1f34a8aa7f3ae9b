/*
 * Property pane editor for SQLQueryActivity that pairs a SQLQueryBinder with a session sub-control
 * and an execution-time control. On ActivityChanged the binder is stored and the time control is
 * reset, refilled only for time-based caching, and then the session control loads. On
 * ActivityChanging both controls push their values before the binder saves the parameters.
 * Validation delegates the session check to the sub-control and then requires a SQL statement.
 */
using AutoMate.Plugins.Database.Activities.Database;
using AutoMate.Plugins.Database.Binders.Database;
using AutoMate.Plugins.UI;
using AutoMate.Plugins.UI.WPF;
using R = AutoMate.Resources.Plugins.Database.R;

namespace AutoMate.Plugins.Database.UI.Activities.Database
{
    [ActivityPresentationAttribute(Presents = typeof(SQLQueryActivity), AutowireBinder = true)]
    public partial class SQLQueryEditor : ActivityPropertyPane
    {
        
        public SQLQueryEditor()
        {
            this.InitializeComponent();
            this.ActivityChanged += Editor_ActivityChanged;
            this.ActivityChanging += Editor_ActivityChanging;
            this.ActivityValidating += Editor_ActivityValidating;
        }

        private SQLQueryBinder  Binder
        {
            get { return this.DataContext as SQLQueryBinder; }
            set { this.DataContext = value; }
        }

        private void Editor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            args.IsValid = false;
            //session name check
            if (!this.sessionCtrl.Validate(this)) return;
            if (!this.Validate(this.txtSQLStatement, !string.IsNullOrEmpty(this.txtSQLStatement.Text), R.ErrorSQLStatementEmpty)) return;
            
            args.IsValid = true;
        }


        private void Editor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            this.sessionCtrl.Save();
            // Only time-based caching copies the expression back; for any other cache type the
            // binder keeps whatever Expression it already had.
            if (Binder.CacheType == Actions.CacheType.Timebased)
            {
                Binder.Expression = this.setExecutionTime.Expression;
            }
            Binder.Save(args.Parameters, this);
        }

        private void Editor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            this.Binder = args.Binder as SQLQueryBinder;

            // Reset runs unconditionally so the control keeps nothing from a previous binder when
            // the new cache type is not Timebased.
            this.setExecutionTime.Reset();

            if (Binder.CacheType == Actions.CacheType.Timebased)
            {
                this.setExecutionTime.Expression = Binder.Expression;
            }
     
            this.sessionCtrl.Load();
            this.expGeneral.IsExpanded = true;
        }
    }
}
