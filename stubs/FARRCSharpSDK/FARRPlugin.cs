// Stand-in for the launcher's plug-in SDK (namespace FARRPlugin): the types a plug-in's results
// and result lists derive from, written from the plug-in's calls.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using FARRCSharpSDK;

namespace FARRPlugin
{
    public abstract class FARRPluginBase
    {
    }

    /// <summary>
    /// One result shown by the launcher.
    /// </summary>
    public abstract class ActionItem
    {
        public abstract string CaptionRaw { get; }

        protected abstract void GetDataRaw(ref string Group, ref string PathItem);

        /// <summary>
        /// Runs when the user chooses the result.
        /// </summary>
        public abstract void Execute(ref bool HideOnExecute);

        /// <summary>
        /// The launcher's way to read GetDataRaw.
        /// </summary>
        public void GetData(ref string Group, ref string PathItem)
        {
            GetDataRaw(ref Group, ref PathItem);
        }
    }

    /// <summary>
    /// The results for typed text that matches the list's pattern.
    /// </summary>
    public class ActionsList : List<ActionItem>
    {
        private FARRCSharpPluginBase pluginBase;
        internal Regex pattern;

        public ActionsList(FARRCSharpPluginBase pluginBase, string pattern)
        {
            this.pluginBase = pluginBase;
            this.pattern = new Regex(pattern);
        }//end constructor

        public FARRCSharpPluginBase PluginBase
        {
            get { return pluginBase; }
        }

        /// <summary>
        /// Fills the list for the typed text and returns how many results it holds.
        /// </summary>
        public virtual int GetActionsCount(string KeyKeywords)
        {
            return Count;
        }
    }
}
