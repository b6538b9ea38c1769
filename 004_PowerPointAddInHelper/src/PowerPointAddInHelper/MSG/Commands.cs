/*
 * Each command wraps a single job in MSGUtils.Run, which applies the hardware settings, loads a
 * system, runs the job and records the returned output path. A job returns null when the user
 * cancels. Most commands load the slide file through LoadPPT; the simulation imports read a .ds
 * file, one command parses the slide notes, and the hardware setting loads nothing. Output files
 * are named after the system and placed in the given folder or beside the input through
 * OutputPath.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using Engine.CodeGenCPU;
using Engine.Core;
using Engine.Import.Office;
using PowerPointAddInForVallezo;
using static Engine.CodeGenPLC.ExportModule;
using static Engine.Core.CoreModule;
using static PowerPointAddInHelper.MSG.MSGUtils;

// One class a command. Do(…, ui) returns true on success; without ui a command shows nothing and
// takes the defaults.
namespace PowerPointAddInHelper.MSG
{
    public static class MSG_CHECK
    {
        public static bool Do(string pptPath, bool ui) =>
            Run(pptPath, ui, () => LoadPPT(pptPath, ui), sys =>
            {
                // Reals and edges are counted across all flows.
                if (ui)
                    GlobalHelper.ShowMBox($"{sys.Name}: Flow {sys.Flows.Count}, Real {sys.Flows.Sum(f => f.Graph.Vertices.Count)}, Edge {sys.Flows.Sum(f => f.Graph.Edges.Count)}");
                // The slide path is the output Run records.
                return pptPath;
            });
    }

    public static class MSG_DSEXPORT
    {
        public static bool Do(string pptPath, bool ui) =>
            Run(pptPath, ui, () => LoadPPT(pptPath, ui), sys =>
            {
                var text = sys.ToDsText();
                var dsPath = OutputPath(pptPath, "", sys, ".ds");
                var zipPath = OutputPath(pptPath, "", sys, ".zip");
                File.WriteAllText(dsPath, text);
                // ZipArchiveMode.Create cannot open over an existing file, so an earlier zip is
                // removed first; File.Delete ignores a missing file.
                File.Delete(zipPath);
                using (var zip = ZipFile.Open(zipPath, ZipArchiveMode.Create))
                {
                    // The .ds text is written to disk first so it can be zipped from its file,
                    // next to the slide file itself.
                    zip.CreateEntryFromFile(dsPath, Path.GetFileName(dsPath));
                    zip.CreateEntryFromFile(pptPath, Path.GetFileName(pptPath));
                }
                GlobalHelper.LastExportPath = dsPath;
                GlobalHelper.LastExportZipPath = zipPath;
                if (ui)
                    ShowText(text);
                return dsPath;
            });
    }

    public static class MSG_DSIMPORTFROMPPTNOTE
    {
        /// <summary>
        /// The notes are parsed as DS text and the system is written back out to {system}_Note.ds;
        /// parse errors surface through Run.
        /// </summary>
        public static bool Do(string pptPath, bool ui) =>
            Run(pptPath, ui, () => DsText.ParseDsText(ImportPPT.NotesText(pptPath)), sys =>
                Written(OutputPath(pptPath, "", sys, "_Note.ds"), sys.ToDsText(), ui));
    }

    public static class MSG_DSIMPORTTOSIM
    {
        public static bool Do(string dsPath, bool ui) => Do(dsPath, ui, SimViewEnum.FromDS);

        /// <summary>With ui and no path, the path FormSelectDSFile picks; its Cancel stops the command.</summary>
        internal static bool Do(string dsPath, bool ui, SimViewEnum view)
        {
            // When SelectDS returns null because the picker was cancelled, the command returns
            // false without calling Run, so no registry value changes.
            dsPath = SelectDS(dsPath, ui);
            return dsPath != null && Run(dsPath, ui, () => LoadDS(dsPath), sys =>
            {
                if (ui)
                    using (GlobalHelper.DocView = new FormDocViewSim(sys, sys.Flows, view))
                        GlobalHelper.DocView.ShowDialog();
                return dsPath;
            });
        }
    }

    public static class MSG_DSIMPORTTOSIMDEVICE
    {
        /// <summary>
        /// Unlike the other commands, ui defaults to true here.
        /// </summary>
        public static bool Do(string dsPath, bool ui = true) => MSG_DSIMPORTTOSIM.Do(dsPath, ui, SimViewEnum.FromDSDevice);
    }

    public static class MSG_SIMULATION
    {
        /// <summary>With ui the simulation window of the selected flows; without, one cycle of them, failing unless every real finished.</summary>
        public static bool Do(string pptPath, SimViewEnum view, bool ui) =>
            Run(pptPath, ui, () => LoadPPT(pptPath, ui), sys =>
            {
                // Only the flows of the selected pages are used, both in the window and in the run
                // without ui.
                var flows = SelectedFlows(sys);
                if (ui)
                {
                    using (GlobalHelper.DocView = new FormDocViewSim(sys, flows, view))
                        GlobalHelper.DocView.ShowDialog();
                    return pptPath;
                }
                var reals = flows.SelectMany(f => f.Graph.Vertices).ToArray();
                // Each selected flow's START is pulsed in the first scan, then scanning continues
                // until every real has finished or the time limit is reached.
                var cpu = RunUntilFinished(sys, reals, flows.Select(f => CpuLoader.TagName(f, "START")));
                // Any F tag still off fails the command. Without ui, Run logs the exception and
                // returns false.
                var left = reals.Select(r => CpuLoader.TagName(r, "F")).Where(f => !cpu[f]).ToArray();
                if (left.Any())
                    throw new Exception("Not finished: " + string.Join(", ", left));
                return pptPath;
            });
    }

    public static class MSG_TIMECHART
    {
        public static bool Do(string pptPath, bool ui) =>
            Run(pptPath, ui, () => LoadPPT(pptPath, ui), sys =>
            {
                // Without ui this takes the first real by name of the first flow; the speed is not
                // used here.
                var selected = SelectReal(sys, ui, false);
                if (selected == null)
                    return null;
                var csv = new StringBuilder("TimeMs,Tag,Value\r\n");
                // One CSV row per recorded change, with the value written as 1 or 0; for example a
                // change at 1200 ms to true becomes 1200,tag,1.
                foreach (var c in RunFrom(sys, selected.Value.real))
                    csv.Append($"{c.timeMs},{c.tag},{(c.value ? 1 : 0)}\r\n");
                return Written(OutputPath(pptPath, "", sys, "_TimeChart.csv"), csv.ToString(), ui);
            });
    }

    public static class MSG_ANIMATION
    {
        /// <summary>Writes real:ms of each real going, in order, to RegistryPPTDS.AnimationPath.</summary>
        public static bool Do(string pptPath, bool ui) =>
            Run(pptPath, ui, () => LoadPPT(pptPath, ui), sys =>
            {
                var selected = SelectReal(sys, ui, true);
                if (selected == null)
                    return null;
                var (real, speed) = selected.Value;
                // Maps each G tag of the start real's flow to its real's name, so only the
                // going-on events of that flow's reals are kept.
                var going = real.Flow.Graph.Vertices.ToDictionary(r => CpuLoader.TagName(r, "G"), r => r.Name);
                RegistryPPTDS.AnimationPath = string.Join(RegistryPPTDS.HelperSplitChar.ToString(),
                    RunFrom(sys, real).Where(c => c.value && going.ContainsKey(c.tag)).Select(c => $"{going[c.tag]}:{(long)(c.timeMs / speed)}"));
                return pptPath;
            });
    }

    public static class MSG_LAYOUT
    {
        public static bool Do(string pptPath, bool ui) =>
            Run(pptPath, ui, () => LoadPPT(pptPath, ui), sys =>
            {
                var flows = sys.Flows.ToArray();
                // Without ui every flow is written with IMG.
                var cctv = false;
                if (ui)
                    using (var form = new FormLayoutSelector(sys))
                    {
                        // Any result but OK returns null, which Run treats as cancelled.
                        if (form.ShowDialog() != DialogResult.OK)
                            return null;
                        flows = form.SelectedFlows;
                        cctv = form.IsCCTV;
                    }
                var path = OutputPath(pptPath, "", sys, "_Layout.txt");
                // One line per flow: its name, HelperSplitChar, then CCTV or IMG.
                File.WriteAllLines(path, flows.Select(f => $"{f.Name}{RegistryPPTDS.HelperSplitChar}{(cctv ? "CCTV" : "IMG")}"));
                RegistryPPTDS.PageCallDefaultLayoutPath = path;
                return path;
            });
    }

    public static class MSG_HWSETTING
    {
        /// <summary>Stores the action timeout: the dialog's with ui, else the stored one (15000 when none).</summary>
        public static bool Do(string argument, bool ui) =>
            Run(argument, ui, () => null, sys =>
            {
                // A missing or non-numeric stored value, or one above the ushort range such as
                // 70000, falls back to 15000.
                var timeOut = ushort.TryParse(RegistryPPTDS.HWActionTimeOut, out var t) ? t : (ushort)15000;
                if (ui)
                    using (var form = new FormHWSetting(argument, timeOut))
                    {
                        if (form.ShowDialog() != DialogResult.OK)
                            return null;
                        timeOut = form.TimeOutMsec;
                    }
                // Stored as text; MSGUtils.ActionTimeOut parses it back for CpuLoader on the next
                // command.
                RegistryPPTDS.HWActionTimeOut = timeOut.ToString();
                // The argument becomes the output; the system is null, so Run leaves LoadedSystems
                // as it was.
                return argument;
            });
    }

    public static class MSG_IOCSV
    {
        public static bool Do(string pptPath, string folder, bool ui) =>
            Run(pptPath, ui, () => LoadPPT(pptPath, ui), sys => Written(OutputPath(pptPath, folder, sys, "_IO.csv"), IOCsv(sys), ui));
    }

    public static class MSG_GENIOLIST
    {
        /// <summary>The input and output points grouped by slot.</summary>
        public static bool Do(string pptPath, bool ui) =>
            Run(pptPath, ui, () => LoadPPT(pptPath, ui), sys =>
            {
                var storages = LoadTags(sys);
                var points = storages.Values.Select(s => (s, m: Regex.Match(s.Address ?? "", @"^%([IQ])X\d+\.(\d+)\.(\d+)$"))).Where(p => p.m.Success);
                var sb = new StringBuilder();
                // Keys sort by kind text and then by slot number, so IN comes before OUT and slot
                // 2 before slot 10.
                foreach (var slot in points.GroupBy(p => (p.m.Groups[1].Value == "I" ? "IN" : "OUT", int.Parse(p.m.Groups[2].Value))).OrderBy(g => g.Key))
                {
                    sb.Append($"[{slot.Key.Item1} Slot {slot.Key.Item2}]\r\n");
                    foreach (var p in slot.OrderBy(p => int.Parse(p.m.Groups[3].Value)))
                        sb.Append($"{p.s.Address}\t{p.s.Name}\r\n");
                }
                return Written(OutputPath(pptPath, "", sys, "_IOList.txt"), sb.ToString(), ui);
            });
    }

    public static class MSG_GENLSPLC
    {
        /// <summary>With ui, FormSelectExistPLC: OK adds to the chosen xml, No makes a new file, Cancel stops.</summary>
        public static bool Do(string pptPath, string folder, bool ui) =>
            Run(pptPath, ui, () => LoadPPT(pptPath, ui), sys =>
            {
                // Null means a new project built from the built-in skeleton.
                string template = null;
                var path = OutputPath(pptPath, folder, sys, "_PLC.xml");
                if (ui)
                    using (var form = new FormSelectExistPLC())
                    {
                        var answer = form.ShowDialog();
                        // Cancel stops with null; No, or any other result, keeps the new-file path
                        // in the folder.
                        if (answer == DialogResult.Cancel)
                            return null;
                        if (answer == DialogResult.OK)
                        {
                            // The chosen file is remembered in GlobalHelper and the registry
                            // settings. The output goes beside it as {template}_{system}.xml, so
                            // Line.xml and system A give Line_A.xml.
                            template = GlobalHelper.ExistPLCPath = RegistryPPTDS.PageCallExistPLC = form.PathPLC;
                            path = Path.Combine(Path.GetDirectoryName(template), $"{Path.GetFileNameWithoutExtension(template)}_{sys.Name}.xml");
                        }
                    }
                ExportModuleExt.ExportXMLforXGI(sys, path, template);
                return Done(path, ui);
            });
    }

    public static class MSG_GENLSPLCEMULATION
    {
        /// <summary>The PLC project with the device emulation POU.</summary>
        public static bool Do(string pptPath, string folder, bool ui) =>
            Run(pptPath, ui, () => LoadPPT(pptPath, ui), sys =>
            {
                var path = OutputPath(pptPath, folder, sys, "_Emulation.xml");
                // The flag is global on CpuLoader, so finally resets it and it stays on only for
                // this export, even when the export throws.
                CpuLoader.DeviceEmulation = true;
                try
                {
                    ExportModuleExt.ExportXMLforXGI(sys, path, null);
                }
                finally
                {
                    CpuLoader.DeviceEmulation = false;
                }
                return Done(path, ui);
            });
    }

    public static class MSG_GENLSHMI
    {
        /// <summary>From the template beside the exe: a screen a flow with START and RESET buttons and a lamp a real.</summary>
        public static bool Do(string pptPath, string folder, bool ui) =>
            Run(pptPath, ui, () => LoadPPT(pptPath, ui), sys =>
            {
                var storages = LoadTags(sys);
                // The template comes from the executable's folder, not the slide's.
                var doc = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, GlobalHelper.HMITempName));
                doc.Root.SetAttributeValue("Name", sys.Name);
                var screens = doc.Root.Element("Screens");
                foreach (var flow in sys.Flows)
                    screens.Add(new XElement("Screen", new XAttribute("Name", flow.Name),
                        new[] { "START", "RESET" }.Select(b => new XElement("Button", new XAttribute("Name", b), new XAttribute("Address", storages[CpuLoader.TagName(flow, b)].Address))),
                        flow.Graph.Vertices.Select(r => new XElement("Lamp", new XAttribute("Name", r.Name), new XAttribute("Address", storages[CpuLoader.TagName(r, "G")].Address)))));
                // XDocument.ToString leaves out the declaration, so it is prepended on its own
                // line.
                return Written(OutputPath(pptPath, folder, sys, "_HMI.xpd"), doc.Declaration + Environment.NewLine + doc, ui);
            });
    }

    public static class MSG_GENWINPC
    {
        /// <summary>The PC package: a zip of the DS text and the IO table.</summary>
        public static bool Do(string pptPath, string folder, bool ui) =>
            Run(pptPath, ui, () => LoadPPT(pptPath, ui), sys =>
            {
                var path = OutputPath(pptPath, folder, sys, "_PC.zip");
                File.Delete(path);
                using (var zip = ZipFile.Open(path, ZipArchiveMode.Create))
                    foreach (var (name, text) in new[] { (sys.Name + ".ds", sys.ToDsText()), (sys.Name + "_IO.csv", IOCsv(sys)) })
                        using (var writer = new StreamWriter(zip.CreateEntry(name).Open()))
                            writer.Write(text);
                return Done(path, ui);
            });
    }
}
