/*
 * Helpers for code-quality parameters that check whether a mode is among an enumeration
 * parameter's values and convert the calibration date between DateTime and text. Formatting and
 * parsing both use one en-US culture created in the static constructor, so a date written by
 * CalibrationDateToString reads back through TryParseCalibrationDate whatever the machine's
 * culture.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

namespace Cognex.GalnoRia.DataMan.UI
{
    public static class CodeQuality
    {
        static CultureInfo culture_en_us;

        static CodeQuality()
        {
            culture_en_us = CultureInfo.CreateSpecificCulture("en-US");
        }

        public static bool ModeSupported(EnumerationParameter codeQualityModeParameter, CodeQualityMode mode)
        {
            // Val2Items is keyed by the integer value, so the enum is cast before the lookup.
            return codeQualityModeParameter.Val2Items.ContainsKey((int)mode);
        }

        /// <summary>
        /// Convert the calibrationDate parameters value from a DateTime to a string
        /// </summary>
        public static string CalibrationDateToString(DateTime calibrationDate, TextParameter calibrationDateParameter)
        {
            // DateTime.MinValue marks no calibration, and TryParseCalibrationDate returns it when
            // the text cannot be parsed.
            if (calibrationDate == DateTime.MinValue)
            {
                // Not Calibrated
                string calibrationDateString = "not calibrated";

                // Use the default value, if specified
                if (!String.IsNullOrEmpty(calibrationDateParameter.DefaultValue)) calibrationDateString = calibrationDateParameter.DefaultValue;

                return calibrationDateString;
            }
            else
            {
                // Month first with a 24-hour clock, so five past two in the afternoon appears as
                // 14:05:00.
                return calibrationDate.ToString("MM/dd/yyyy HH:mm:ss", culture_en_us);
            }
        }

        public static bool TryParseCalibrationDate(TextParameter calibrationDateParameter, out DateTime calibrationDate)
        {
            bool converted = DateTime.TryParse(calibrationDateParameter.Value, culture_en_us, DateTimeStyles.None, out calibrationDate);

            if (!converted)
            {
                calibrationDate = DateTime.MinValue;
            }

            return converted;
        }
    }

}
