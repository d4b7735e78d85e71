using System.Resources;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Xunit;

namespace SetupTool.Tests
{
    /// <summary>The language job's look-up through the program's own UIResources.</summary>
    public class LanguageTests
    {
        [Fact]
        public void KeysGiveTheirTextAndAnUnknownKeyIsReported()
        {
            UIResources.ResourceBase = "Strings_en";
            Assert.Equal("Cancel", UIResources.GetString("Cancel"));
            Assert.Contains("3", UIResources.FormatString("gbSetupName", 3));
            Assert.Null(UIResources.GetString("noSuchKeyAnywhere"));
            Assert.Throws<MissingManifestResourceException>(() => UIResources.FormatString("noSuchKeyAnywhere", 1));
        }
    }
}
