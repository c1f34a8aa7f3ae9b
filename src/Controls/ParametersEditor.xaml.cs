/*
 * A WPF dialog that edits a Parameter bound as its DataContext. Its data type and direction lists
 * come from enum names, and its variable lists come from the editor's action. The OK button closes
 * the dialog with a true result only after the size, numeric and precision boxes pass validation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using AutoMate.Plugins.Database.Binders;
using AutoMate.Plugins.Database.Binders.Database;
using AutoMate.Plugins.Database.UI.Utilities;
using AutoMate.Plugins.UI;
using AutoMate.Plugins.UI.WPF;
using AutoMate.Plugins.UI.WPF.Controls;
using AutoMate.Resources.Plugins.Database;

namespace AutoMate.Plugins.Database.UI.Controls
{
    public partial class ParametersEditor : Window
    {
        public ParametersEditor()
        {
            InitializeComponent();
            // Both lists hold the enum member names as plain strings, in declaration order.
            cmbDataType.ItemsSource = Enum.GetNames(typeof(DataType));
            cmbDirection.ItemsSource = Enum.GetNames(typeof(Direction));
        }

        public Parameter Param
        {
            // A DataContext that is not a Parameter makes this cast throw.
            get { return (Parameter)DataContext; }
            set { DataContext = value; }
        }

        public ICollection<string> AutoMateVariables
        {
            get
            {
                // Yields null when GetVariables returns null; otherwise each read builds a new
                // sorted list.
                return Action.Presentation.GetVariables()?.OrderBy(name => name).ToList();
            }
        }

        /// <summary>
        /// Provides access to the automate editor GUI so we can spawn expression builders.
        /// </summary>
        public ActivityPropertyPane Editor { get; set; }

        public ActionPresentation Action { get; set; }

        public IMultiObjectBinder Binder { get; set; }
        /// <summary>
        /// A failed check on a control that is not a UserControl returns false without showing any
        /// message. Otherwise the control is scrolled into view and laid out before the message is
        /// shown.
        /// </summary>
        private bool Validate(IValidatingControl control, bool validationPassed, string errorMessage)
        {
            if (!validationPassed) {
                UserControl userControl = control as UserControl;
                if (userControl == null)
                    return false;

                userControl.BringIntoView();
                userControl.UpdateLayout();
                control.FailValidation(errorMessage);
                return false;
            }

            return true;
        }
        public bool Validate()
        {

            // The checks run in order and stop at the first blank box, so only one error shows at
            // a time.
            if (!Validate(txtSize, !string.IsNullOrWhiteSpace(txtSize.Text), R.ParamsizeEmpty))
            {
                return false;
            }
            else if (!Validate(txtNumeric, !string.IsNullOrWhiteSpace(txtNumeric.Text), R.ParamNumericEmpty))
            {
                return false;
            }
            else if (!Validate(txtPrecision, !string.IsNullOrWhiteSpace(txtPrecision.Text), R.ParamPrecisionEmpty))
            {
                return false;

            }
            else
                return true;
        }
        #region Event Handlers

        public void OK_Click(object sender, RoutedEventArgs e)
        {
            // On failure the dialog stays open.
            if (Validate())
            {
                DialogResult = true;
                Close();
            }
        }

        public void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // DialogResult is left unset, so ShowDialog returns false.
            Close();
        }

        private void TextBox_ButtonClick(object sender, RoutedEventArgs e)
        {
            Editor.LaunchExpressionBuilder(sender);
        }

        public ICollection<string> ReloadVariables()
        {
            try
            {
                System.Windows.DependencyObject obj = Parent;
                while (obj != null)
                {
                    if (obj is ActivityPropertyPane)
                        break;

                    obj = LogicalTreeHelper.GetParent(obj);
                }

                var editor = obj as ActivityPropertyPane;
                // Any exception, including an unset Editor, makes this method return null instead
                // of a list.
                return Editor.Action.Presentation.GetVariables()?.OrderBy(name => name).ToList();
            }
            catch (Exception)
            {
                return null;
            }
        }

        private void cmbDestVar_DropDownOpened(object sender, RoutedEventArgs e)
        {
            // The list is rebuilt each time the drop-down opens, so it shows variables added since
            // the dialog opened.
            cmbDestVar.ItemsSource = ReloadVariables();
        }

        #endregion
    }
}
