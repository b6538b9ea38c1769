/*
 * Keeps named string settings as values under one per-user registry key. Each property maps to a
 * fixed value name and reads or writes through GetValue or SetValue. Those helpers open the key
 * again on every access, so nothing is cached in memory and a write is visible to the next read
 * from any code that uses the same key.
 */
using Microsoft.Win32;
using System.Windows.Forms;
using System;

namespace PowerPointAddInForVallezo
{
    public static class RegistryPPTDS
    {
        public static readonly string HelperApp = "PowerPointAddInHelper";
        /// <summary>
        /// The path is relative to HKEY_CURRENT_USER and is built from HelperApp. Both GetValue and
        /// SetValue open this path, so changing it moves every setting at once.
        /// </summary>
        public static readonly string HelperAppReg = $@"Software\Vallezo\{HelperApp}";
        public static readonly string HelperFail = "FailMSG";

        public static readonly string HelperAppLoadedSystems = "LOADEDSYSTEMS";
        public static readonly string HelperAppActivePath = "ActivePath";

        public static readonly string HelperAppPageCallKey = "PAGECALLPATH";
        public static readonly string HelperPageCallExistPLC = "PAGECALLEXISTPLC";

      
        public static readonly string HelperAppAniVKey = "ANIMATIONPATH";

        public static readonly string HelperAppErrorKey = "ERRORMSG";


        public static readonly string HelperAppCallAckKey = "HELPERACK";
        public static readonly string HelperSelectedPages = "SELECTEDPAGES";
        public static readonly string HelperSelectedFilePath = "SELECTEDFILEPATH";

        public static readonly string HelperDefaultLayoutPath = "DEFAULTLAYOUTPATH";
        public static readonly string HelperPagePageMemoryCurrent = "MEMORYCURRENT";

        public static readonly string HelperHWActionTimeOut = "HELPERHWACTIONTIMEOUT";

        public static readonly string HelperHWIOSlotInfos = "HELPERHWIOSLOTINFOS";
        public static readonly string HelperHWHMIStartMemoryInfo = "HELPERHWHMISTARTMEMORYINFO";

        public static readonly char HelperSplitChar = '¤';

        /// <summary>
        /// Opens the key read-only. If the key or the value is missing, it returns an empty string
        /// rather than null, so an absent setting reads the same as one stored empty. A value
        /// stored with another kind is turned into text with ToString.
        /// </summary>
        static string GetValue(string key)
        {
            using (var subKey = Registry.CurrentUser.OpenSubKey(HelperAppReg))
                return subKey?.GetValue(key)?.ToString() ?? string.Empty;
        }

        /// <summary>
        /// CreateSubKey opens the key for writing and creates it first if absent. Every value is
        /// stored as a plain registry string.
        /// </summary>
        static void SetValue(string key, string value)
        {
            using (var subKey = Registry.CurrentUser.CreateSubKey(HelperAppReg))
                subKey?.SetValue(key, value, RegistryValueKind.String);
        }


        public static string HWIOSlotInfos
        {
            get => GetValue(HelperHWIOSlotInfos);
            set => SetValue(HelperHWIOSlotInfos, value);
        }

        public static string HWHMIStartMemoryInfo
        {
            get => GetValue(HelperHWHMIStartMemoryInfo);
            set => SetValue(HelperHWHMIStartMemoryInfo, value);
        }


        /// <summary>
        /// A timeout kept as text, so callers must parse it themselves. An unset value reads as an
        /// empty string, not zero.
        /// </summary>
        public static string HWActionTimeOut
        {
            get => GetValue(HelperHWActionTimeOut);
            set => SetValue(HelperHWActionTimeOut, value);
        }

        /// <summary>
        /// Like every property here, assigning a value overwrites the previous one under the same
        /// value name.
        /// </summary>
        public static string ErrorMsg
        {
            get => GetValue(HelperAppErrorKey);
            set => SetValue(HelperAppErrorKey, value);
        }

        public static string PageCallPath
        {
            get => GetValue(HelperAppPageCallKey);
            set => SetValue(HelperAppPageCallKey, value);
        }

        public static string PageCallDefaultLayoutPath
        {
            get => GetValue(HelperDefaultLayoutPath);
            set => SetValue(HelperDefaultLayoutPath, value);
        }


        public static string PageMemoryCurrent
        {
            get => GetValue(HelperPagePageMemoryCurrent);
            set => SetValue(HelperPagePageMemoryCurrent, value);
        }

        public static string AnimationPath
        {
            get => GetValue(HelperAppAniVKey);
            set => SetValue(HelperAppAniVKey, value);
        }

        public static string PageCallExistPLC
        {
            get => GetValue(HelperPageCallExistPLC);
            set => SetValue(HelperPageCallExistPLC, value);
        }

        public static string LoadedSystems
        {
            get => GetValue(HelperAppLoadedSystems);
            set => SetValue(HelperAppLoadedSystems, value);
        }

        public static string ActivePath
        {
            get => GetValue(HelperAppActivePath);
            set => SetValue(HelperAppActivePath, value);
        }


        /// <summary>
        /// Held as one string, so any list of pages must be encoded by the code that sets it and
        /// decoded by the code that reads it.
        /// </summary>
        public static string SelectedPages
        {
            get => GetValue(HelperSelectedPages);
            set => SetValue(HelperSelectedPages, value);
        }

        public static string SelectedFilePath
        {
            get => GetValue(HelperSelectedFilePath);
            set => SetValue(HelperSelectedFilePath, value);
        }
    }
}
