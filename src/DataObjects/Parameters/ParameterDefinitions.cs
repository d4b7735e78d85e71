namespace Cognex.GalnoRia.DataMan.DataObjects.Parameters
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;
    using Cognex.GalnoRia.DataMan.Business;
    using Cognex.GalnoRia.DataMan.Data;

    /// <summary>
    /// The parameter definitions (Parameters.xml, shipped beside the program). Each element
    /// (Boolean, Integer, Enumeration, Text, Display) defines one path with its range, items, default,
    /// unit, Show/State expressions, the device types that have it (devices="A B": Data.DeviceID names
    /// or words of the device type's row in the capability table of DataManDeviceDetails, such as
    /// an interface, protocol layer or feature; all when absent) and readSetup="true" when every
    /// read setup holds its own copy.
    /// </summary>
    public class ParameterDefinitions
    {
        /// <summary>File name of the definitions beside the executing assembly.</summary>
        public const string FileName = "Parameters.xml";

        private List<XmlElement> mDefinitions = new List<XmlElement>();

        private ParameterDefinitions(XmlDocument document)
        {
            foreach (XmlNode node in document.DocumentElement.ChildNodes)
            {
                if (node is XmlElement)
                    mDefinitions.Add((XmlElement)node);
            }
        }

        /// <summary>Loads Parameters.xml from the folder of the executing assembly.</summary>
        public static ParameterDefinitions Load()
        {
            string folder = Path.GetDirectoryName(typeof(ParameterDefinitions).Assembly.Location);
            return Load(Path.Combine(folder, FileName));
        }

        /// <summary>Loads the definitions from fileName.</summary>
        public static ParameterDefinitions Load(string fileName)
        {
            XmlDocument document = new XmlDocument();
            document.Load(fileName);
            return new ParameterDefinitions(document);
        }

        /// <summary>
        /// Fills tree with a new parameter for each definition the device type has (deviceType is
        /// Data.DeviceID's name; null takes all). readSetupOnly keeps the per-read-setup ones only;
        /// pathPrefix, when not null, keeps the paths that start with it.
        /// </summary>
        public void Fill(ParameterTree tree, string deviceType, bool readSetupOnly, string pathPrefix)
        {
            foreach (XmlElement definition in mDefinitions)
            {
                string path = definition.GetAttribute("path");
                if (readSetupOnly && definition.GetAttribute("readSetup") != "true")
                    continue;
                if (pathPrefix != null && !path.StartsWith(pathPrefix, StringComparison.Ordinal))
                    continue;
                if (!HasDevice(definition, deviceType))
                    continue;
                tree.Add(Create(definition, tree));
            }
        }

        private static bool HasDevice(XmlElement definition, string deviceType)
        {
            if (deviceType == null || !definition.HasAttribute("devices"))
                return true;
            DeviceID id;
            bool known = Enum.TryParse(deviceType, out id);
            foreach (string word in definition.GetAttribute("devices").Split(' '))
            {
                if (word == deviceType || (known && DataManDeviceDetails.HasCapability(id, word)))
                    return true;
            }
            return false;
        }

        private static ContentParameter Create(XmlElement definition, ParameterTree tree)
        {
            switch (definition.Name)
            {
                case "Boolean": return new BooleanParameter(definition, tree);
                case "Integer": return new IntegerParameter(definition, tree);
                case "Enumeration": return new EnumerationParameter(definition, tree);
                case "Text": return new TextParameter(definition, tree);
                case "Display": return new DisplayParameter(definition, tree);
                default: throw new FormatException("Unknown parameter kind " + definition.Name + " for " + definition.GetAttribute("path"));
            }
        }
    }
}
