/*
 * Supplies the icons shown for the database action, tied to DatabaseAction by the
 * ActionPresentation attribute. IconHelper produces each fixed size from the single
 * R.ActionDatabase resource, the combo icon is that resource unchanged, and no vector brush is
 * given.
 */
using AutoMate.Plugins.UI;
using AutoMate.Plugins.UI.WPF;
using AutoMate.Resources.Plugins.Database;

namespace AutoMate.Plugins.Database.UI.Actions
{
    [ActionPresentation(Presents= typeof(Database.Actions.DatabaseAction) )]
    public class DatabasePresentation : ActionPresentation
    {
        public override System.Drawing.Icon ActionIcon16
        {
            get { return IconHelper.GetSize16(R.ActionDatabase); }
        }

        public override System.Drawing.Icon ActionIcon32
        {
            get { return IconHelper.GetSize32(R.ActionDatabase); }
        }

        public override System.Drawing.Icon ActionIcon48
        {
            get { return IconHelper.GetSize48(R.ActionDatabase); }
        }

        public override System.Drawing.Icon ActionIcon64
        {
            get { return IconHelper.GetSize64(R.ActionDatabase); }
        }

        public override System.Drawing.Icon ActionIconCombo
        {
            get { return R.ActionDatabase; }
        }

        /// <summary>
        /// Returns an empty string rather than a brush, so the icon properties are the only imagery
        /// this presentation supplies.
        /// </summary>
        public override string VectorDrawingBrush
        {
            get { return string.Empty; }
        }
    }
}
