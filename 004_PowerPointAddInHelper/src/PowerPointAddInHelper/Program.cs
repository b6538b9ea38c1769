/*
 * Runs one command passed as the first argument in the form "NAME;hwPath", or opens the main UI
 * when no such argument is given. Before a command runs, the first other running helper instance
 * is sent a close message. Error notifications are then written to RegistryPPTDS.ErrorMsg as four
 * semicolon-joined fields. Each handler gets the PowerPoint path from RegistryPPTDS, the hardware
 * path from the argument, or both.
 */
using PowerPointAddInForVallezo;
using PowerPointAddInHelper.MSG;
using Engine.Import.Office;
using Microsoft.Win32;
using System;
using System.Security.AccessControl;
using System.Windows.Forms;
using Dual.Common.Core;
using Microsoft.VisualBasic;

namespace PowerPointAddInHelper
{
    internal class Program
    {
        /// <summary>
        /// WinForms dialogs and message boxes need a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Exactly two parts are required: "MSG_CHECK;" splits into "MSG_CHECK" and an empty
            // path and is accepted, but "A;B;C" falls through to the main UI.
            if (args.Length >0 && args[0].Split(';').Length == 2)
            {
                Helper.CloseHelper();
                // The subscription is made before the handler runs, so errors raised during the
                // command reach the registry.
                MessgePPT.ErrorPPTNotify.Publish.Subscribe(s =>
                {
                    RegistryPPTDS.ErrorMsg = $"{s.Item1};{s.Item2};{s.Item3};{s.Item4}";
                });

                var msg =  args[0].Split(';')[0];
                var hwPath = args[0].Split(';')[1];
                // The PowerPoint file path comes from the registry, not from the command line.
                var pptPath = RegistryPPTDS.SelectedFilePath;

                // A name with no matching case does nothing, and the process exits.
                switch (msg)
                {
                    case "MSG_CHECK": 
                        MSG_CHECK.Do(pptPath, true);                 break;
                    case "MSG_DSEXPORT": 
                        MSG_DSEXPORT.Do(pptPath, true);              break;
                    case "MSG_DSIMPORTTOSIM": 
                        MSG_DSIMPORTTOSIM.Do(hwPath, true);          break;
                    case "MSG_DSIMPORTTOSIMDEVICE": 
                        MSG_DSIMPORTTOSIMDEVICE.Do(hwPath);           break;
                    case "MSG_DSIMPORTFROMPPTNOTE": 
                        MSG_DSIMPORTFROMPPTNOTE.Do(pptPath, true);    break;
                    case "MSG_IOCSV": 
                        MSG_IOCSV.Do(pptPath, hwPath, true);         break;
                    case "MSG_SIMULATION": 
                        MSG_SIMULATION.Do(pptPath, MSGUtils.SimViewEnum.FromPPTPage, true);         break;
                    case "MSG_ANIMATION": 
                        MSG_ANIMATION.Do(pptPath, true);             break;
                    case "MSG_TIMECHART": 
                        MSG_TIMECHART.Do(pptPath, true);             break;
                    case "MSG_LAYOUT": 
                        MSG_LAYOUT.Do(pptPath, true);                break;
                    case "MSG_GENIOLIST": 
                        MSG_GENIOLIST.Do(pptPath, true);             break;
                    case "MSG_GENLSPLC": 
                        MSG_GENLSPLC.Do(pptPath, hwPath, true);        break;
                    case "MSG_GENLSHMI": 
                        MSG_GENLSHMI.Do(pptPath, hwPath, true);      break;
                    case "MSG_GENWINPC": 
                        MSG_GENWINPC.Do(pptPath, hwPath, true);      break;
                    case "MSG_HWSETTING": 
                        MSG_HWSETTING.Do(hwPath, true);              break;
                    case "MSG_GENLSPLCEMULATION":
                        MSG_GENLSPLCEMULATION.Do(pptPath, hwPath, true); break;
                }
            }
            else
            {
                // Reached when there are no arguments or the first one is not in the two-part
                // form.
                new FormMainUI().ShowDialog(); // debug용 MainUI
            }
        }
    }    
}
