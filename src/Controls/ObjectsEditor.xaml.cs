/*
 * Lets the user manage the Parameter list of the IMultiObjectBinder found in DataContext: add,
 * edit by button or double-click, delete and refresh. Adding and editing open a modal
 * ParametersEditor, and Binder.Parameters changes only when that dialog returns true with a Param
 * set. Validate accepts any state.
 */
using AutoMate.Plugins.Database.Binders;
using AutoMate.Plugins.Database.Binders.Database;
using AutoMate.Plugins.UI.WPF;
using AutoMate.Resources.Plugins.Database;
using System.Windows;
using System.Windows.Controls;

namespace AutoMate.Plugins.Database.UI.Controls
{
    /// <summary>
    /// Interaction logic for ObjectsEditor.xaml
    /// </summary>
    /// 
    public partial class ObjectsEditor : System.Windows.Controls.UserControl
    {
        public ObjectsEditor()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Hides and closes the control's tooltip and drops its style, removing any validation
        /// look. The tooltip must be a ToolTip object, or the cast throws.
        /// </summary>
        public void ClearPlainValidation(Control control)
        {
            if (control.ToolTip != null)
            {
                ((ToolTip)control.ToolTip).Visibility = Visibility.Collapsed;
                ((ToolTip)control.ToolTip).IsOpen = false;
            }
            control.Style = null;
        }

        public bool Validate(ActivityPropertyPane parent)
        {
           return true;
        }

        public IMultiObjectBinder Binder
        {
            get { return (IMultiObjectBinder)DataContext; }
        }

        /// <summary>
        /// Walks up the logical tree to the nearest ActivityPropertyPane and gives null when there
        /// is none; the dialogs receive it as their Editor.
        /// </summary>
        private ActivityPropertyPane Editor
        {
            get
            {
                DependencyObject parent = this.Parent;
                while (parent != null && !(parent is ActivityPropertyPane))
                {
                    parent = System.Windows.LogicalTreeHelper.GetParent(parent);
                }

                return parent as ActivityPropertyPane;
            }
        }

        void EditItem(Parameter param)
        {
            if (param != null)
            {
                // The dialog edits a clone, so cancelling leaves the listed Parameter untouched.
                var dlgEditor = new ParametersEditor() {Owner = Window.GetWindow(this), Editor = Editor, Binder = Binder, Param = param.Clone() as Parameter};
                if (dlgEditor.ShowDialog() == true && dlgEditor.Param != null)
                {
                    // The edited copy replaces the entry at the list's selected index, which
                    // matches the binder entry only while lstObjects shows Binder.Parameters in
                    // the same order.
                    var selectedIndex = lstObjects.SelectedIndex;
                    Binder.Parameters.RemoveAt(selectedIndex);
                    Binder.Parameters.Insert(selectedIndex, dlgEditor.Param);
                }
            }
        }

        private void Add_Click(object sender, RoutedEventArgs e)
        {
            var dlgEditor = new ParametersEditor() {Owner = Window.GetWindow(this), Binder = Binder, Editor = Editor, Param = new Parameter()};
            
            if (dlgEditor.ShowDialog() == true && dlgEditor.Param != null)
                Binder.Parameters.Add(dlgEditor.Param);

        }

        private void Edit_Click(object sender, RoutedEventArgs e)
        {
            EditItem(lstObjects.SelectedItem as Parameter);
        }

        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            var current = lstObjects.SelectedItem as Parameter;
            // Removes by reference; with nothing selected no change is made.
            if (current != null)
                Binder.Parameters.Remove(current);

        }

        protected void ListView_DoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            EditItem(lstObjects.SelectedItem as Parameter);
        }

        private void Refresh_Click(object sender, RoutedEventArgs e)
        {
            // Redraws the rows from the current Parameter objects.
            lstObjects.Items.Refresh();
        }


        private void ListView_LostFocus(object sender, RoutedEventArgs e)
        {
            ClearPlainValidation(lstObjects);
        }


    }
}
