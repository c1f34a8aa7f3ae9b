/*
 * Checks that DatabasePresentation gives icons 16, 32, 48 and 64 pixels wide, and a combo icon of
 * the same size as R.ActionDatabase.
 */
using AutoMate.Plugins.Database.UI.Actions;
using AutoMate.Resources.Plugins.Database;
using Xunit;

namespace DatabasePlugin.Tests
{
    public class DatabasePresentationTests
    {
        [Fact]
        public void GivesEachIconSizeFromTheDatabaseIcon()
        {
            var presentation = new DatabasePresentation();

            Assert.Equal(16, presentation.ActionIcon16.Width);
            Assert.Equal(32, presentation.ActionIcon32.Width);
            Assert.Equal(48, presentation.ActionIcon48.Width);
            Assert.Equal(64, presentation.ActionIcon64.Width);
            Assert.Equal(R.ActionDatabase.Size, presentation.ActionIconCombo.Size);
        }
    }
}
