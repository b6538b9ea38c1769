using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Engine.CodeGenCPU;
using Engine.Core;
using Engine.Import.Office;
using Microsoft.Win32;
using PowerPointAddInForVallezo;
using static Engine.Core.CoreModule;

namespace PowerPointAddInHelper.MSG
{
    /// <summary>What the commands share: loading, settings, output names and failure handling.</summary>
    public static class MSGUtils
    {
        /// <summary>Which flows a simulation window shows, and whether it shows device signals.</summary>
        public enum SimViewEnum { FromPPTPage, FromDS, FromDSDevice }

        public static int ActionTimeOut => int.TryParse(RegistryPPTDS.HWActionTimeOut, out var t) ? t : 15000;

        /// <summary>Hands the stored hardware settings to CpuLoader; Run does it before every command.</summary>
        public static void ApplyHwSettings()
        {
            CpuLoader.ActionTimeOut = ActionTimeOut;
            CpuLoader.IOSlotInfos = RegistryPPTDS.HWIOSlotInfos;
            CpuLoader.HMIStartMemoryInfo = RegistryPPTDS.HWHMIStartMemoryInfo;
            CpuLoader.HwBlockSizeIn = GlobalHelper.HwBlockSizeIn;
            CpuLoader.HwBlockSizeOut = GlobalHelper.HwBlockSizeOut;
        }

        /// <summary>{system}{suffix} in folder, or beside the input file when folder is empty.</summary>
        public static string OutputPath(string input, string folder, DsSystem sys, string suffix) =>
            Path.Combine(string.IsNullOrEmpty(folder) ? Path.GetDirectoryName(Path.GetFullPath(input)) : folder, sys.Name + suffix);

        /// <summary>Imports the slide file, with the waiter shown when ui.</summary>
        public static DsSystem LoadPPT(string path, bool ui)
        {
            var waiter = ui ? new FormWaiter($"{Path.GetFileName(path)} 로딩중...") : null;
            try
            {
                return ImportPPT.FromPPT(path);
            }
            finally
            {
                waiter?.CloseWaiter();
            }
        }

        /// <summary>The .ds file to import: path, or with ui and an empty path the one FormSelectDSFile picks (null when cancelled).</summary>
        public static string SelectDS(string path, bool ui)
        {
            if (!ui || !string.IsNullOrEmpty(path))
                return path;
            using (var rk = Registry.CurrentUser.OpenSubKey(@"Software\Vallezo\DSModeler"))
            using (var form = new FormSelectDSFile(rk?.GetValue("LastFilesDS")?.ToString() ?? ""))
                return form.ShowDialog() == DialogResult.OK ? form.PathDS : null;
        }

        public static DsSystem LoadDS(string path) => DsText.ParseDsText(File.ReadAllText(path));

        /// <summary>
        /// Runs a command with the stored hardware settings: job gets the loaded system and returns
        /// the main output file, or null when the user cancelled. Success sets PageCallPath, ActivePath
        /// and LoadedSystems; a failure is shown (ui) or logged, sets PageCallPath to HelperFail, and
        /// returns false.
        /// </summary>
        public static bool Run(string input, bool ui, Func<DsSystem> load, Func<DsSystem, string> job)
        {
            try
            {
                ApplyHwSettings();
                var sys = load();
                var output = job(sys);
                if (output == null)
                    return false;
                RegistryPPTDS.PageCallPath = output;
                RegistryPPTDS.ActivePath = input;
                if (sys != null)
                    RegistryPPTDS.LoadedSystems = sys.Name;
                return true;
            }
            catch (Exception ex)
            {
                if (ui)
                    GlobalHelper.ShowException(ex);
                else
                {
                    LoggerHelper.Logger("From Helper:" + ex);
                    RegistryPPTDS.PageCallPath = RegistryPPTDS.HelperFail;
                }
                return false;
            }
        }

        /// <summary>With ui, says where the file was made.</summary>
        public static string Done(string path, bool ui)
        {
            if (ui)
                GlobalHelper.ShowMBox(path + " 에 생성되 었습니다.");
            return path;
        }

        public static string Written(string path, string text, bool ui)
        {
            File.WriteAllText(path, text);
            return Done(path, ui);
        }

        public static void ShowText(string text)
        {
            using (var form = new FormDocText())
            {
                form.TextEdit.Text = text;
                form.Location = GlobalHelper.GetActiveMonitorPoint(form);
                form.ShowDialog();
            }
        }

        /// <summary>The flows on RegistryPPTDS.SelectedPages (page numbers joined by HelperSplitChar), all when empty.</summary>
        public static Flow[] SelectedFlows(DsSystem sys)
        {
            var pages = RegistryPPTDS.SelectedPages.Split(new[] { RegistryPPTDS.HelperSplitChar }, StringSplitOptions.RemoveEmptyEntries);
            return pages.Any() ? pages.Select(p => sys.Flows[int.Parse(p) - 1]).ToArray() : sys.Flows.ToArray();
        }

        /// <summary>The tags of the system.</summary>
        public static Engine.Core.Interface.Storages LoadTags(DsSystem sys)
        {
            var storages = new Engine.Core.Interface.Storages();
            CpuLoader.LoadStatements(sys, storages);
            return storages;
        }

        /// <summary>The IO table: a row per tag with its flow, name, kind, address and type.</summary>
        public static string IOCsv(DsSystem sys)
        {
            var storages = LoadTags(sys);
            var sb = new StringBuilder("Flow,Name,Kind,Address,Type\r\n");
            foreach (Tag t in storages.Values)
                sb.Append($"{t.Flow},{t.Name},{TagKindList.KindName(t.TagKind)},{t.Address},{(t is TimerModule.TimerCounterBaseStruct ? "TON" : "BOOL")}\r\n");
            return sb.ToString();
        }

        /// <summary>The start real and speed: FormSelectReal with ui, else the first real by name of the first flow at speed 1.</summary>
        public static (Real real, float speed)? SelectReal(DsSystem sys, bool ui, bool animation)
        {
            if (!ui)
                return (sys.Flows[0].Graph.Vertices.OrderBy(r => r.Name).First(), 1f);
            using (var form = new FormSelectReal(sys, sys.Flows[0], animation))
                return form.ShowDialog() == DialogResult.OK ? (form.SelectedReal, form.SelectedSpeed) : ((Real, float)?)null;
        }

        /// <summary>
        /// Runs the CPU with device emulation, the tags named by pulses on for the first scan, until
        /// every one of reals has finished or the action timeout of each of them has passed.
        /// </summary>
        public static SimCpu RunUntilFinished(DsSystem sys, Real[] reals, IEnumerable<string> pulses)
        {
            var cpu = new SimCpu(sys, true);
            cpu.Scan(pulses.Select(p => cpu.Storages[p]).ToArray());
            while (!reals.All(r => cpu[CpuLoader.TagName(r, "F")]) && cpu.TimeMs < (long)CpuLoader.ActionTimeOut * reals.Length)
                cpu.Scan();
            return cpu;
        }

        /// <summary>The recorded changes of a run from real (its ST on for one scan) until every real it leads to has finished or timed out.</summary>
        public static List<(long timeMs, string tag, bool value)> RunFrom(DsSystem sys, Real real)
        {
            var reached = new List<Real> { real };
            for (int i = 0; i < reached.Count; i++)
                reached.AddRange(real.Flow.Graph.Edges.Where(e => e.Source == reached[i] && !reached.Contains(e.Target)).Select(e => e.Target));
            return RunUntilFinished(sys, reached.ToArray(), new[] { CpuLoader.TagName(real, "ST") }).Changes;
        }
    }
}
