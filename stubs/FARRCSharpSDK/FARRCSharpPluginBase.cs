// Stand-in for the launcher's C# plug-in SDK (namespace FARRCSharpSDK): the base of a plug-in,
// written from the plug-in's calls, with the few calls the launcher stand-in makes.
using System;
using System.Collections.Generic;
using System.IO;
using FARRPlugin;

namespace FARRCSharpSDK
{
    public enum EDCUpdateValues
    {
        Version,
        Homepage,
        UpdateURL,
    }

    public abstract class FARRCSharpPluginBase : FARRPluginBase
    {
        private ActionsList actionsList;

        /// <summary>
        /// Creates the plug-in's result list from its type, with this plug-in as its base.
        /// </summary>
        protected FARRCSharpPluginBase(Type actionsListType)
        {
            actionsList = (ActionsList)Activator.CreateInstance(actionsListType, this);
        }//end constructor

        protected abstract void SetGeneralInfoParameters(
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
                    ref string iconFilename);

        /// <summary>
        /// The advanced-configuration command; true when the plug-in handled it.
        /// </summary>
        public virtual bool AdvConfig()
        {
            return false;
        }

        /// <summary>
        /// Reads Key=Value from the update file beside the plug-in's assembly (Calendar.dll gives
        /// Calendar.dcupdate); a missing key gives an empty string.
        /// </summary>
        protected string GetValueFromDCUpdate(EDCUpdateValues value)
        {
            string path = Path.ChangeExtension(new Uri(GetType().Assembly.CodeBase).LocalPath, ".dcupdate");
            foreach (string line in File.ReadAllLines(path))
                if (line.StartsWith(value + "="))
                    return line.Substring(value.ToString().Length + 1).Trim();
            return "";
        }

        #region Launcher calls

        /// <summary>
        /// Hands the typed text to the result list when its pattern matches, and returns its results.
        /// </summary>
        public List<ActionItem> Search(string text)
        {
            List<ActionItem> results = new List<ActionItem>();
            if (actionsList.pattern.IsMatch(text))
            {
                actionsList.GetActionsCount(text);
                results.AddRange(actionsList);
            }
            return results;
        }

        /// <summary>
        /// The eleven values of SetGeneralInfoParameters, in its order.
        /// </summary>
        public string[] GetGeneralInfo()
        {
            string[] info = new string[11];
            SetGeneralInfoParameters(ref info[0], ref info[1], ref info[2], ref info[3], ref info[4], ref info[5],
                ref info[6], ref info[7], ref info[8], ref info[9], ref info[10]);
            return info;
        }

        #endregion
    }
}
