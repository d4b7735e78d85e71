/*
 * DeviceVersion turns a free-form version string into an array of integer parts. It always has at
 * least three parts, so MajorVersion and MinorVersion can index it without checks. CompareTo,
 * Equals, GetHashCode and the operators all work on that array, treating missing trailing parts as
 * zero. The static Compare helper sits between the operators and CompareTo so that null operands
 * order below any version instead of throwing.
 */
namespace Cognex.GalnoRia.DataMan.Business
{
    using System;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;

    /// <summary>
    /// A firmware, startup or program version read from a version string such as "5.2.0",
    /// "2.05.0" or "0480-0006-R1.2-STD". The first dotted group of digits is the version; a string
    /// with no digits (null, empty, "Development") reads as 0.0.0. Versions compare part by part,
    /// a missing part counting as 0, so "4.4" equals "4.4.0".
    /// </summary>
    public class DeviceVersion : IComparable<DeviceVersion>
    {
        #region Fields

        /// <summary>
        /// The first dotted run of digits wins: in "0480-0006-R1.2-STD" neither "0480" nor "0006"
        /// is followed by a dot, so the match is "1.2", giving parts 1, 2 and 0 after padding.
        /// </summary>
        private static readonly Regex mDottedNumber = new Regex(@"\d+(\.\d+)+");
        /// <summary>
        /// Fallback when no dotted run exists, so "Build 7" reads as 7.0.0.
        /// </summary>
        private static readonly Regex mNumber = new Regex(@"\d+");

        private readonly int[] mParts;

        #endregion

        #region Construction

        public DeviceVersion(string version)
        {
            Match match = mDottedNumber.Match(version ?? "");
            if (!match.Success)
            {
                match = mNumber.Match(version ?? "");
            }
            List<int> parts = new List<int>();
            if (match.Success)
            {
                foreach (string part in match.Value.Split('.'))
                {
                    int value;
                    // Each piece is digits only, so parsing fails only on overflow; such a part
                    // becomes int.MaxValue and sorts above any real value.
                    parts.Add(int.TryParse(part, out value) ? value : int.MaxValue);
                }
            }
            // Padding keeps MajorVersion and MinorVersion valid even for null, empty or digit-free
            // input, which ends up as 0.0.0.
            while (parts.Count < 3)
            {
                parts.Add(0);
            }
            mParts = parts.ToArray();
        }

        #endregion

        #region Properties

        public int MajorVersion
        {
            get { return mParts[0]; }
        }

        public int MinorVersion
        {
            get { return mParts[1]; }
        }

        #endregion

        #region Comparison

        /// <summary>The larger of two versions; a null one loses.</summary>
        public static DeviceVersion Max(DeviceVersion a, DeviceVersion b)
        {
            if (a == null)
            {
                return b;
            }
            // On a tie the first argument is returned.
            return (b != null && b.CompareTo(a) > 0) ? b : a;
        }

        public int CompareTo(DeviceVersion other)
        {
            // Any instance sorts above null.
            if (ReferenceEquals(other, null))
            {
                return 1;
            }
            int count = Math.Max(mParts.Length, other.mParts.Length);
            for (int i = 0; i < count; i++)
            {
                int mine = i < mParts.Length ? mParts[i] : 0;
                int theirs = i < other.mParts.Length ? other.mParts[i] : 0;
                if (mine != theirs)
                {
                    return mine < theirs ? -1 : 1;
                }
            }
            return 0;
        }

        public override bool Equals(object obj)
        {
            DeviceVersion other = obj as DeviceVersion;
            return other != null && CompareTo(other) == 0;
        }

        public override int GetHashCode()
        {
            int hash = 0;
            int last = mParts.Length - 1;
            // Trailing zeros are skipped so that "4.4" and "4.4.0", which Equals treats as equal,
            // also hash alike; the first part is always hashed.
            while (last > 0 && mParts[last] == 0)
            {
                last--;
            }
            for (int i = 0; i <= last; i++)
            {
                hash = hash * 31 + mParts[i];
            }
            return hash;
        }

        private static int Compare(DeviceVersion a, DeviceVersion b)
        {
            if (ReferenceEquals(a, null))
            {
                // Two nulls are equal, and a null alone sorts below any instance.
                return ReferenceEquals(b, null) ? 0 : -1;
            }
            return a.CompareTo(b);
        }

        public static bool operator ==(DeviceVersion a, DeviceVersion b) { return Compare(a, b) == 0; }
        public static bool operator !=(DeviceVersion a, DeviceVersion b) { return Compare(a, b) != 0; }
        public static bool operator <(DeviceVersion a, DeviceVersion b) { return Compare(a, b) < 0; }
        public static bool operator >(DeviceVersion a, DeviceVersion b) { return Compare(a, b) > 0; }
        public static bool operator <=(DeviceVersion a, DeviceVersion b) { return Compare(a, b) <= 0; }
        public static bool operator >=(DeviceVersion a, DeviceVersion b) { return Compare(a, b) >= 0; }

        /// <summary>The parts joined with dots, e.g. "2.5.0" for "2.05.0".</summary>
        public override string ToString()
        {
            return string.Join(".", Array.ConvertAll(mParts, p => p.ToString()));
        }

        #endregion
    }
}
