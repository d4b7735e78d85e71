namespace Cognex.GalnoRia.DataMan.DataObjects
{
    using System;
    using System.Collections.Generic;
    using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
    using Cognex.GalnoRia.DataMan.UI.Resources;

    /// <summary>The scripts of the device configuration and the device's default scripts, by ScriptType.</summary>
    public class ScriptContainer
    {
        private Dictionary<ScriptType, string> mScripts = new Dictionary<ScriptType, string>();
        private Dictionary<ScriptType, string> mDefaultScripts = new Dictionary<ScriptType, string>();

        /// <summary>The script of this type ("" when none).</summary>
        public string GetScript(ScriptType type)
        {
            string script;
            return mScripts.TryGetValue(type, out script) ? script : "";
        }

        public void SetScript(ScriptType type, string script)
        {
            mScripts[type] = script;
        }

        /// <summary>The device's default script of this type ("" when the device has none).</summary>
        public string GetDefaultScript(ScriptType type)
        {
            string script;
            return mDefaultScripts.TryGetValue(type, out script) ? script : "";
        }

        /// <summary>Records the default script the device reported.</summary>
        public void SetDefaultScript(ScriptType type, string script)
        {
            mDefaultScripts[type] = script;
        }

        /// <summary>The localized name of a script type (its scripting tab title).</summary>
        public static string GetTranslatedScriptName(ScriptType type)
        {
            switch (type)
            {
                case ScriptType.DataFormatting: return UIResources.GetString("ScriptingDataFormattingTabTitle");
                case ScriptType.FtpNameGeneration: return UIResources.GetString("ScriptingFtpNameGenerationTabTitle");
                case ScriptType.Communication: return UIResources.GetString("ScriptingCommunicationTabTitle");
                default: return type.ToString();
            }
        }
    }
}
