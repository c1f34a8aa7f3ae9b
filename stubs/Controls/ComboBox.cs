// Stand-in for the host program's plug-in SDK, not the host itself: only what this plug-in calls.
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;

namespace AutoMate.Plugins.UI.WPF.Controls
{
    /// <summary>
    /// An editable drop-down list.
    /// </summary>
    public class ComboBox : UserControl, IValidatingControl
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(ComboBox),
            new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(ComboBox));

        public static readonly DependencyProperty SelectedIndexProperty = DependencyProperty.Register("SelectedIndex", typeof(int), typeof(ComboBox),
            new FrameworkPropertyMetadata(-1, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly RoutedEvent DropDownOpenedEvent = EventManager.RegisterRoutedEvent("DropDownOpened", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ComboBox));

        private readonly System.Windows.Controls.ComboBox comboBox = new System.Windows.Controls.ComboBox { IsEditable = true };

        public ComboBox()
        {
            comboBox.SetBinding(System.Windows.Controls.ComboBox.TextProperty, new Binding("Text") { Source = this, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            comboBox.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("ItemsSource") { Source = this });
            comboBox.SetBinding(Selector.SelectedIndexProperty, new Binding("SelectedIndex") { Source = this, Mode = BindingMode.TwoWay });
            comboBox.SelectionChanged += (sender, e) => SelectionChanged?.Invoke(this,
                new RoutedPropertyChangedEventArgs<object>(e.RemovedItems.Count > 0 ? e.RemovedItems[0] : null, comboBox.SelectedItem));
            comboBox.DropDownOpened += (sender, e) => RaiseEvent(new RoutedEventArgs(DropDownOpenedEvent, this));
            Content = comboBox;
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }

        public event RoutedPropertyChangedEventHandler<object> SelectionChanged;

        public event RoutedEventHandler DropDownOpened
        {
            add { AddHandler(DropDownOpenedEvent, value); }
            remove { RemoveHandler(DropDownOpenedEvent, value); }
        }

        public void FailValidation(string errorMessage)
        {
            comboBox.BorderBrush = Brushes.Red;
            comboBox.ToolTip = errorMessage;
            comboBox.Focus();
        }
    }
}
