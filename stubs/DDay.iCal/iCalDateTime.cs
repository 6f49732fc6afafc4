// Stand-in for the DDay.iCal library's date-time type: a DATE or DATE-TIME value as local time.
using System;
using System.Globalization;

namespace DDay.iCal.DataTypes
{
    public class iCalDateTime
    {
        private DateTime value;

        public iCalDateTime(DateTime value)
        {
            this.value = value;
        }//end constructor

        public DateTime Value
        {
            get { return value; }
        }

        public static bool operator <(iCalDateTime left, iCalDateTime right)
        {
            return left.Value < right.Value;
        }

        public static bool operator >(iCalDateTime left, iCalDateTime right)
        {
            return left.Value > right.Value;
        }

        /// <summary>
        /// Reads yyyyMMdd (a DATE) or yyyyMMddTHHmmss (a DATE-TIME); with Z it is UTC and turned
        /// into local time, otherwise it is taken as local, a TZID included.
        /// </summary>
        internal static iCalDateTime Parse(string text)
        {
            text = text.Trim();
            bool utc = text.EndsWith("Z", StringComparison.OrdinalIgnoreCase);
            DateTime parsed = DateTime.ParseExact(text.TrimEnd('Z', 'z'), text.Length > 8 ? "yyyyMMdd'T'HHmmss" : "yyyyMMdd", CultureInfo.InvariantCulture);
            return new iCalDateTime(utc ? DateTime.SpecifyKind(parsed, DateTimeKind.Utc).ToLocalTime() : parsed);
        }

        /// <summary>
        /// The value as a local DATE-TIME.
        /// </summary>
        public override string ToString()
        {
            return value.ToString("yyyyMMdd'T'HHmmss", CultureInfo.InvariantCulture);
        }
    }
}
