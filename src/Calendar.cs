/*
 * Registers the calendar plugin with the launcher host and supplies the exception type used for
 * calendar configuration errors. The plugin class fills in its display information: version,
 * homepage and update address come from GetValueFromDCUpdate, and the rest are fixed strings. It
 * opens the settings form for advanced configuration, and passes the CalendarList type to its base
 * class.
 */
using System;

#region Reference

using FARRPlugin;
using FARRCSharpSDK;
using System.Windows.Forms;
using Calendar.Lists;

#endregion

namespace Calendar
{
    public class Calendar : FARRCSharpPluginBase
    {

        #region IPlugin members

        protected override void SetGeneralInfoParameters(
                    ref string displayName,
                    ref string versionString,
                    ref string releaseDateString,
                    ref string author,
                    ref string homepageURL,
                    ref string updateURL,
                    ref string shortDescription,
                    ref string longDescription,
                    ref string advConfigString,
                    ref string readMeString,
                    ref string iconFilename)
        {
            displayName = "Calendar plugin";
            versionString = GetValueFromDCUpdate(EDCUpdateValues.Version); /* Example: 01.00.00 */
            releaseDateString = "March 31st, 2009"; /* Example: August 10th, 2007 */
            author = "Jan Novak (C# SDK framework by Petr Svoboda)";
            homepageURL = GetValueFromDCUpdate(EDCUpdateValues.Homepage);
            updateURL = GetValueFromDCUpdate(EDCUpdateValues.UpdateURL);
            shortDescription = "A sample plugin of Calendar"; /* Example: Sample plugin */
            longDescription = "A sample plugin of Calendar"; /* Example: A sample plugin that shows the possible calls of FARR Plug-in API */
            iconFilename = "farrtunes.ico"; /* Example: plugin.ico */
            advConfigString = "CalendarConfig";
        }

        /// <summary>
        /// The settings form is shown modelessly, so this returns true at once, without waiting for
        /// the user to close it.
        /// </summary>
        public override bool AdvConfig()
        {
            CalendarSettings sett = new CalendarSettings();
            sett.Show();
            return true;
        }

        #endregion

        /// <summary>
        /// The base class receives the CalendarList type rather than an instance.
        /// </summary>
        public Calendar() : base(typeof(CalendarList))
        {
        }

    }

    /// <summary>
    /// Thrown by CalendarAction when no calendars are configured or a keyword has no matching
    /// entry. The Serializable attribute and the protected constructor let the exception be
    /// serialized in the standard way.
    /// </summary>
    [global::System.Serializable]
    public class RainlendarException : Exception
    {
        public RainlendarException() { }
        public RainlendarException(string message) : base(message) { }
        public RainlendarException(string message, Exception inner) : base(message, inner) { }
        protected RainlendarException(
          global::System.Runtime.Serialization.SerializationInfo info,
          global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }
    }
}
