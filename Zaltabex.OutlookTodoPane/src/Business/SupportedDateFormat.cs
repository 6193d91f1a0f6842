using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

namespace Zaltabex.OutlookTodoPane.Business
{
    public class SupportedDateFormat
    {
        /// <summary>
        /// Set array of supported date time format 
        /// </summary>
        public static string[] SupportedFormats = new[] { "D", "d", "m", "ddd, dd. MMM yyyy"
            , "ddd, dd. MMMM yyyy", "dddd, dd. MMM yyyy", "dddd, dd. MMMM yyyy", "dddd, yyyy-MM-dd" };
        /// <summary>
        /// Get or set format string 
        /// </summary>
        public string FormatString
        {
            get;
            set;
        }
        /// <summary>
        /// Get or set culture to be display preview on drop down list
        /// </summary>
        public System.Globalization.CultureInfo PreviewCulture
        {
            get;
            set;
        }
        /// <summary>
        /// Construct a new instance of SupportedDateFormat
        /// </summary>
        /// <param name="formatString">Format string to be use to generate datetime for display on list view</param>
        /// <param name="culture">Culture information to be used</param>
        public SupportedDateFormat(string formatString, System.Globalization.CultureInfo culture)
        {
            // A null or empty format falls back to "D", so an instance built here never has a null
            // FormatString.
            FormatString = string.IsNullOrEmpty(formatString) ? "D" : formatString;
            PreviewCulture = culture;
        }
        /// <summary>
        /// Returns formatstring and preview
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return this.FormatString + " - (" + DateTime.Now.ToString(FormatString, PreviewCulture) + ")";
        }
        /// <summary>
        /// Get a list of supported date time format set in SupportedFormats strings
        /// Generate a preview for each format using DateTime.Now.ToString
        /// </summary>
        /// <param name="culture">Culture information used for the preview</param>
        /// <returns>Generate list of SupportedDateFormat suitable for UI display</returns>
        public static List<SupportedDateFormat> GetSupportedDateFormats(CultureInfo culture)
        {
            List<SupportedDateFormat> Results = new List<SupportedDateFormat>();
            // The list follows the order of SupportedFormats, and each preview is rebuilt from the
            // current time.
            foreach (string str in SupportedFormats)
            {
                Results.Add(new SupportedDateFormat(str, culture));
            }
            return Results;
        }
        /// <summary>
        /// Search for a particular format from set of supported date format
        /// </summary>
        /// <param name="format">Format string to look for</param>
        /// <param name="culture">Culture information to be</param>
        /// <returns>SupportedDateFormat containing format string and a preview</returns>
        public static SupportedDateFormat FromFormatString(string format, CultureInfo culture)
        {
            // A format not in SupportedFormats, or a null one, gives null here, and the
            // constructor then turns it into "D", the long date. Matching is exact and
            // case-sensitive, so "d" and "D" stay distinct.
            return new SupportedDateFormat(SupportedFormats.FirstOrDefault(p => p == format), culture);
        }
        /// <summary>
        /// Check if the instnace or object has same format string
        /// </summary>
        /// <param name="obj">Object to be check against this instance</param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Any other type casts to null and so compares unequal.
            return this.Equals(obj as SupportedDateFormat);
        }
        /// <summary>
        /// Check if the instance has same format string that is passed.
        /// </summary>
        /// <param name="obj">SupportedDateFormat object to check against</param>
        /// <returns></returns>
        public bool Equals(SupportedDateFormat obj)
        {
            // Equality uses only the format string and ignores PreviewCulture, so the same format
            // under two cultures counts as equal.
            return obj != null && this.FormatString == obj.FormatString;
        }
        /// <summary>
        /// Returns the hash code for this object using the formatstring hashcode.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Hashes only the format string, which keeps it consistent with Equals.
            return this.FormatString.GetHashCode();
        }
    }
}
