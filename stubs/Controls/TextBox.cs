// Stand-in for the host program's plug-in SDK, not the host itself: only what this plug-in calls.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace AutoMate.Plugins.UI.WPF.Controls
{
    /// <summary>
    /// A text field with a button beside it that asks for the expression builder.
    /// </summary>
    public class TextBox : UserControl, IValidatingControl
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(TextBox),
            new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly RoutedEvent ButtonClickEvent = EventManager.RegisterRoutedEvent("ButtonClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(TextBox));

        private readonly System.Windows.Controls.TextBox textBox = new System.Windows.Controls.TextBox();

        public TextBox()
        {
            var button = new Button { Content = "...", Width = 24 };
            button.Click += (sender, e) => RaiseEvent(new RoutedEventArgs(ButtonClickEvent, this));
            textBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, new Binding("Text") { Source = this, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            var panel = new DockPanel();
            DockPanel.SetDock(button, Dock.Right);
            panel.Children.Add(button);
            panel.Children.Add(textBox);
            Content = panel;
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public event RoutedEventHandler ButtonClick
        {
            add { AddHandler(ButtonClickEvent, value); }
            remove { RemoveHandler(ButtonClickEvent, value); }
        }

        public void FailValidation(string errorMessage)
        {
            textBox.BorderBrush = Brushes.Red;
            textBox.ToolTip = errorMessage;
            textBox.Focus();
        }
    }
}
