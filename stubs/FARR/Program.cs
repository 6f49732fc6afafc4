// Stand-in for the launcher, the Windows host program that loads the plug-in: it does the host's
// part and no more. No argument prints the plug-in's about-box details; the advanced-configuration
// string opens the settings window; typed text prints its results, and a result number after it
// runs that result as Enter does.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FARRPlugin;

namespace FARR
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Calendar.Calendar plugin = new Calendar.Calendar();
            string[] info = plugin.GetGeneralInfo();

            if (args.Length == 0)
            {
                string[] labels = { "Name", "Version", "Release date", "Author", "Homepage", "Update URL",
                    "Short description", "Description", "Advanced configuration", "Read me", "Icon" };
                for (int i = 0; i < info.Length; i++)
                    Console.WriteLine(labels[i] + ": " + info[i]);
            }
            else if (args[0] == info[8])
            {
                // The settings window opens modelessly: keep the message loop until it closes.
                if (plugin.AdvConfig() && Application.OpenForms.Count > 0)
                    Application.Run(Application.OpenForms[0]);
            }
            else
            {
                List<ActionItem> results = plugin.Search(args[0]);
                if (args.Length > 1)
                {
                    try
                    {
                        bool hide = false;
                        results[int.Parse(args[1]) - 1].Execute(ref hide);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.Message);
                    }
                    return;
                }
                for (int i = 0; i < results.Count; i++)
                {
                    string group = "", pathItem = "";
                    results[i].GetData(ref group, ref pathItem);
                    Console.WriteLine((i + 1) + ". " + results[i].CaptionRaw);
                    Console.WriteLine("   " + group + "| " + pathItem);
                }
            }
        }
    }
}
