/*
 * Checks the string tables in UI_resources.dll: that setting UIResources.ResourceBase changes what
 * GetString returns, that each language table holds every English key with the same {n}
 * placeholders, and that the enumeration items panes show have keys and distinct texts. Table
 * reads a compiled .resources stream from the loaded library into a Hashtable and returns null for
 * a language the library lacks, which the tests then skip. ResourceBase is process-wide, so the
 * tests that change it set "Strings_en" again in finally.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Xunit;

namespace SetupTool.Tests
{
    /// <summary>The string tables.</summary>
    public class ResourcesTests
    {
        /// <summary>
        /// Name prefix of the manifest resources and of the pane type looked up by reflection.
        /// </summary>
        private const string Root = "Cognex.GalnoRia.DataMan.UI.";
        /// <summary>
        /// Languages checked besides English; one with no table in the library is skipped, not
        /// failed.
        /// </summary>
        private static readonly string[] Languages = { "de", "fr", "es", "pt-BR", "ja", "zh-CHS", "ko" };

        /// <summary>The string library the program loads, read from beside the program.</summary>
        private static Assembly StringLibrary()
        {
            string dir = Path.GetDirectoryName(typeof(UIResources).Assembly.Location);
            // Loading from the file's bytes leaves the file itself unlocked; only the assembly's
            // manifest resources are read.
            return Assembly.Load(File.ReadAllBytes(Path.Combine(dir, "UI_resources.dll")));
        }

        private static Hashtable Table(Assembly library, string name)
        {
            Hashtable table = new Hashtable();
            // A table name "Strings_de" gives the resource Root +
            // "Resources.Strings_de.resources".
            using (Stream stream = library.GetManifestResourceStream(Root + "Resources." + name + ".resources"))
            {
                // A missing resource gives null, which callers take as a language to skip.
                if (stream == null) return null;
                using (ResourceReader reader = new ResourceReader(stream))
                {
                    // Every entry is copied so the table outlives the reader and stream disposed
                    // below.
                    foreach (DictionaryEntry entry in reader) table[entry.Key] = entry.Value;
                }
            }
            return table;
        }

        [Fact]
        public void SwitchingTheLanguageChangesTheText()
        {
            Assembly library = StringLibrary();
            try
            {
                // English is set first so the check does not depend on what an earlier test left.
                UIResources.ResourceBase = "Strings_en";
                Assert.Equal("Cancel", UIResources.GetString("Cancel"));
                foreach (string language in Languages)
                {
                    if (Table(library, "Strings_" + language) == null) continue;
                    UIResources.ResourceBase = "Strings_" + language;
                    // Each language present must give a non-empty text that differs from the
                    // English "Cancel", which shows GetString follows ResourceBase.
                    string text = UIResources.GetString("Cancel");
                    Assert.False(string.IsNullOrEmpty(text), language);
                    Assert.NotEqual("Cancel", text);
                }
            }
            finally
            {
                // Restored even when an assert fails, since ResourceBase affects every later
                // GetString.
                UIResources.ResourceBase = "Strings_en";
            }
        }

        [Fact]
        public void EveryTableHoldsEveryEnglishKeyWithItsPlaceholders()
        {
            Assembly library = StringLibrary();
            Hashtable english = Table(library, "Strings_en");
            // A lower bound, so a wrong table name or an empty table cannot let the loops below
            // pass with nothing to check.
            Assert.True(english.Count > 1000);
            // gbSetupName must carry a placeholder, so the placeholder check below has at least
            // this case to test.
            Assert.Contains("{0}", (string)english["gbSetupName"]);
            foreach (string language in Languages)
            {
                Hashtable table = Table(library, "Strings_" + language);
                if (table == null) continue;
                foreach (DictionaryEntry entry in english)
                {
                    // "as string" gives null for a missing key or a non-string entry; the next
                    // assert catches both.
                    string text = table[entry.Key] as string;
                    Assert.True(!string.IsNullOrEmpty(text), language + ": " + entry.Key);
                    // Each {n} in the English text must also appear in the translation, so a "{0}"
                    // in English gbSetupName must be in every language's gbSetupName; the order of
                    // placeholders is not checked.
                    foreach (Match placeholder in Regex.Matches((string)entry.Value, @"\{\d+\}"))
                    {
                        Assert.True(text.Contains(placeholder.Value), language + ": " + entry.Key + " lacks " + placeholder.Value);
                    }
                }
            }
        }

        /// <summary>
        /// PaneUtils.InitEnumeration looks each item up by its letters and digits ("key" before a
        /// leading digit, "filter" under /Filter/): every item a pane shows has its key, and no table
        /// gives two items of one enumeration the same text (InitEnumeration then throws).
        /// </summary>
        [Fact]
        public void EnumerationItemsHaveTheirKeysAndDistinctTextsInEveryTable()
        {
            // InitEnumeration is static and non-public, so it is fetched by reflection from the UI
            // assembly.
            MethodInfo init = typeof(UIResources).Assembly.GetType(Root + "Panes.PaneUtils")
                .GetMethod("InitEnumeration", BindingFlags.Static | BindingFlags.NonPublic);
            Hashtable english = Table(StringLibrary(), "Strings_en");
            // Enumerations that no pane localizes: the output lines and a few the main form reads.
            string[] notShown = { "/OUT ", "/Learned symbology", "/Optimize ", "/Code Quality Mode" };
            // Definitions from the default location with no device type.
            SetupTree main = new SetupContainer(ParameterDefinitions.Load(), null).MainSetup;
            try
            {
                // i = -1 is the English pass and i >= 0 walks Languages. InitEnumeration runs in
                // every pass, so a table that gives two items the same text throws there; the key
                // check runs only in the English pass.
                for (int i = -1; i < Languages.Length; i++)
                {
                    UIResources.ResourceBase = "Strings_" + (i < 0 ? "en" : Languages[i]);
                    foreach (ContentParameter parameter in main.ContentDataObjects.ToArray())
                    {
                        EnumerationParameter enumeration = parameter as EnumerationParameter;
                        if (enumeration == null) continue;
                        string path = enumeration.ParameterPathIdentifier;
                        init.Invoke(null, new object[] { enumeration });
                        // Key checks are skipped in the language passes and for any path
                        // containing a part from notShown.
                        if (i >= 0 || Array.Exists(notShown, delegate(string part) { return path.Contains(part); })) continue;
                        foreach (string item in enumeration.Items)
                        {
                            // Keeps letters and digits only: "Code 128" becomes "Code128", and "1D
                            // readability" becomes "1Dreadability".
                            string key = Regex.Replace(item, "[^A-Za-z0-9]", "");
                            // "OFF" shows as it is: "Off" holds that key, and resource names are unique ignoring case.
                            if (!Regex.IsMatch(key, "[A-Za-z]") || item == "OFF") continue;
                            // Items with no letter were skipped above. "filter" comes first under
                            // a /Filter/ path, then "key" before a leading digit, so "1D
                            // readability" needs "key1Dreadability", or "filterkey1Dreadability"
                            // under /Filter/.
                            key = (path.Contains("/Filter/") ? "filter" : "") + (char.IsDigit(key[0]) ? "key" : "") + key;
                            Assert.True(english.ContainsKey(key), path + ": " + key);
                        }
                    }
                }
            }
            finally
            {
                UIResources.ResourceBase = "Strings_en";
            }
        }
    }
}
