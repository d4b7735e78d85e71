namespace Cognex.GalnoRia.DataMan.Business
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// The upgrade keys of an upgrade key file: one key a line as "device,vendor,version"
    /// (blanks around the fields are ignored); empty lines, lines starting with '#' and lines
    /// with another number of fields are skipped.
    /// </summary>
    public class UpgradeKeyStore : IEnumerable<UpgradeKey>
    {
        private readonly List<UpgradeKey> mKeys = new List<UpgradeKey>();

        public UpgradeKeyStore(string fileName)
        {
            foreach (string line in File.ReadAllLines(fileName))
            {
                string text = line.Trim();
                string[] fields = text.Split(',');
                if (text.Length == 0 || text.StartsWith("#") || fields.Length != 3)
                {
                    continue;
                }
                mKeys.Add(new UpgradeKey(fields[0].Trim(), fields[1].Trim(), fields[2].Trim()));
            }
        }

        public IEnumerator<UpgradeKey> GetEnumerator()
        {
            return mKeys.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
