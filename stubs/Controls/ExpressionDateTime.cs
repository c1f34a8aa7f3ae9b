// Stand-in for the host program's plug-in SDK, not the host itself: only what this plug-in calls.
using System.Windows.Controls;

namespace AutoMate.Plugins.UI.WPF.Controls
{
    /// <summary>
    /// Edits the expression that says when something runs; the stand-in takes it as plain text.
    /// </summary>
    public class ExpressionDateTime : UserControl
    {
        private readonly System.Windows.Controls.TextBox textBox = new System.Windows.Controls.TextBox();

        public ExpressionDateTime()
        {
            Content = textBox;
        }

        public string Expression
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }

        public void Reset()
        {
            textBox.Text = string.Empty;
        }
    }
}
