/*
 * Runs each helper command class directly on a deck in a fresh temp folder and checks the files it
 * writes and the values it leaves in RegistryPPTDS. Each command is called through a static Do
 * that returns false on failure; in the failing cases shown, it also sets PageCallPath to
 * HelperFail. Successful commands report result paths through PageCallPath or other registry
 * values. The constructor builds HelloDS.pptx for each test and clears the registry settings an
 * earlier test may have left behind, because xUnit makes a new instance per test but the registry
 * values are shared static state.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using Engine.Core;
using PowerPointAddInForVallezo;
using PowerPointAddInHelper;
using PowerPointAddInHelper.MSG;
using Xunit;

public class HelperTests
{
    /// <summary>
    /// One new folder per test instance; outputs are expected beside the input deck, so output()
    /// names them there.
    /// </summary>
    readonly string dir = Pptx.TempFolder();
    readonly string ppt;

    public HelperTests()
    {
        ppt = Pptx.Model(dir);
        RegistryPPTDS.SelectedPages = "";
        RegistryPPTDS.HWActionTimeOut = "";
        RegistryPPTDS.HWIOSlotInfos = "";
        RegistryPPTDS.HWHMIStartMemoryInfo = "";
        RegistryPPTDS.PageCallPath = "";
    }

    string output(string name) => Path.Combine(dir, name);

    [Fact]
    public void Check()
    {
        // Check is expected to record the deck as both the page call path and the active path, and
        // to list the loaded system's name.
        Assert.True(MSG_CHECK.Do(ppt, false));
        Assert.Equal(ppt, RegistryPPTDS.PageCallPath);
        Assert.Equal(ppt, RegistryPPTDS.ActivePath);
        Assert.Equal("HelloDS", RegistryPPTDS.LoadedSystems);
    }

    [Fact]
    public void AnImportErrorFailsTheCommand()
    {
        // Two reals named A on one slide make the import fail.
        var bad = Pptx.Create(output("Bad.pptx"), new Pptx.Slide { Reals = new[] { "A", "A" } });
        Assert.False(MSG_CHECK.Do(bad, false));
        Assert.Equal(RegistryPPTDS.HelperFail, RegistryPPTDS.PageCallPath);
    }

    [Fact]
    public void DsExportWritesTheTextAndAZipWithTheSlides()
    {
        // Export writes <system>.ds next to the deck, plus a zip that holds that text and the
        // .pptx, in that entry order.
        Assert.True(MSG_DSEXPORT.Do(ppt, false));
        Assert.Equal(output("HelloDS.ds"), GlobalHelper.LastExportPath);
        Assert.Equal(output("HelloDS.zip"), GlobalHelper.LastExportZipPath);
        Assert.Equal(2, DsText.ParseDsText(File.ReadAllText(output("HelloDS.ds"))).Flows.Count);
        using (var zip = ZipFile.OpenRead(output("HelloDS.zip")))
            Assert.Equal(new[] { "HelloDS.ds", "HelloDS.pptx" }, zip.Entries.Select(e => e.FullName));
    }

    [Fact]
    public void DsImportFromNotesWritesTheNotesModel()
    {
        // The notes model is written as <notes system name>_Note.ds, here Noted_Note.ds, and its
        // path comes back through PageCallPath.
        var path = Pptx.Create(output("N.pptx"), new Pptx.Slide { Reals = new[] { "A" }, Notes = "[sys] Noted = {\n[flow] F = {\nX > Y;\n}\n}" });
        Assert.True(MSG_DSIMPORTFROMPPTNOTE.Do(path, false));
        Assert.Equal(output("Noted_Note.ds"), RegistryPPTDS.PageCallPath);
        Assert.Contains("X > Y;", File.ReadAllText(output("Noted_Note.ds")));
    }

    [Fact]
    public void DsImportToSimHandsTheStoredSettingsToTheEngine()
    {
        // The stored timeout is a string: "4000" must reach CpuLoader.ActionTimeOut as the number
        // 4000.
        File.WriteAllText(output("S.ds"), "[sys] FromDs = { [flow] F = { A > B; } }");
        RegistryPPTDS.HWActionTimeOut = "4000";
        Assert.True(MSG_DSIMPORTTOSIM.Do(output("S.ds"), false));
        Assert.Equal("FromDs", RegistryPPTDS.LoadedSystems);
        Assert.Equal(4000, Engine.CodeGenCPU.CpuLoader.ActionTimeOut);
    }

    [Fact]
    public void DsImportToSimDeviceFailsOnBadText()
    {
        // "A > ;" is an arrow with no target, so parsing fails and the command fails with it.
        File.WriteAllText(output("S.ds"), "[sys] FromDs = { [flow] F = { A > ; } }");
        Assert.False(MSG_DSIMPORTTOSIMDEVICE.Do(output("S.ds"), false));
        Assert.Equal(RegistryPPTDS.HelperFail, RegistryPPTDS.PageCallPath);
    }

    [Fact]
    public void SimulationRunsTheSelectedFlowsToTheEndOrFailsOnATimeout()
    {
        // Pages are joined by ¤, and here both slides are selected. With no stored timeout the run
        // completes; with 500 ms an action is expected to time out and fail the command.
        RegistryPPTDS.SelectedPages = "1¤2";
        Assert.True(MSG_SIMULATION.Do(ppt, MSGUtils.SimViewEnum.FromPPTPage, false));
        RegistryPPTDS.HWActionTimeOut = "500";
        Assert.False(MSG_SIMULATION.Do(ppt, MSGUtils.SimViewEnum.FromPPTPage, false));
        Assert.Equal(RegistryPPTDS.HelperFail, RegistryPPTDS.PageCallPath);
    }

    [Fact]
    public void TimeChartRecordsTheRunFromTheFirstReal()
    {
        // Starting from the first real, only the chain A > B > C is expected among the going tags,
        // even though D sits on the same slide. Each csv row is TimeMs,Tag,Value, and the last row
        // must set Line_C_F to 1.
        RegistryPPTDS.HWActionTimeOut = "2000";
        Assert.True(MSG_TIMECHART.Do(ppt, false));
        var rows = File.ReadAllLines(output("HelloDS_TimeChart.csv"));
        Assert.Equal("TimeMs,Tag,Value", rows[0]);
        var going = rows.Skip(1).Select(r => r.Split(',')).Where(r => r[1].EndsWith("_G") && r[2] == "1").Select(r => r[1]);
        Assert.Equal(new[] { "Line_A_G", "Line_B_G", "Line_C_G" }, going);
        Assert.Contains("Line_C_F,1", rows.Last());
    }

    [Fact]
    public void AnimationWritesEachGoingRealWithItsTime()
    {
        Assert.True(MSG_ANIMATION.Do(ppt, false));
        // AnimationPath holds name:time steps split by HelperSplitChar; the test expects A, B, C
        // in that order, with times that never decrease.
        var steps = RegistryPPTDS.AnimationPath.Split(RegistryPPTDS.HelperSplitChar).Select(s => s.Split(':')).ToArray();
        Assert.Equal(new[] { "A", "B", "C" }, steps.Select(s => s[0]));
        Assert.Equal(steps.Select(s => long.Parse(s[1])).OrderBy(t => t), steps.Select(s => long.Parse(s[1])));
    }

    [Fact]
    public void FormSelectRealReadsTheSpeedInAnyCultureAndHoldsNoRealOfAnotherFlow()
    {
        // The second slide is empty, which gives a second flow that has no reals.
        var sys = MSGUtils.LoadPPT(Pptx.Create(output("E.pptx"), new Pptx.Slide { Reals = new[] { "A" } }, new Pptx.Slide()), false);
        // The thread culture is switched to de-DE, where the decimal separator is a comma, and
        // restored in finally so later tests run in the old culture; the speed must still come out
        // as 0.5.
        var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        try
        {
            // Choosing the other flow in the combo box must clear SelectedReal, because A belongs
            // to the first flow.
            using (var form = new FormSelectReal(sys, sys.Flows[0], true))
            {
                Assert.Equal(0.5f, form.SelectedSpeed);
                Assert.Equal("A", form.SelectedReal.Name);
                ((System.Windows.Forms.ComboBox)form.Controls.Find("comboBox_Flow", true)[0]).SelectedItem = sys.Flows[1];
                Assert.Null(form.SelectedReal);
            }
        }
        finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
    }

    [Fact]
    public void LayoutListsEveryFlowAsImage()
    {
        Assert.True(MSG_LAYOUT.Do(ppt, false));
        // Layout writes one line per flow as name¤IMG and reports the file through
        // PageCallDefaultLayoutPath.
        Assert.Equal(output("HelloDS_Layout.txt"), RegistryPPTDS.PageCallDefaultLayoutPath);
        Assert.Equal(new[] { "Line¤IMG", "Page2¤IMG" }, File.ReadAllLines(output("HelloDS_Layout.txt")));
    }

    [Fact]
    public void HwSettingStoresTheDefaultOrKeepsTheStoredTimeout()
    {
        // An empty stored timeout is replaced by 15000, while a stored 3000 is kept as it is.
        Assert.True(MSG_HWSETTING.Do("", false));
        Assert.Equal("15000", RegistryPPTDS.HWActionTimeOut);
        RegistryPPTDS.HWActionTimeOut = "3000";
        Assert.True(MSG_HWSETTING.Do("", false));
        Assert.Equal("3000", RegistryPPTDS.HWActionTimeOut);
    }

    [Fact]
    public void IOCsvUsesTheStoredSlotsAndWritesIntoTheFolder()
    {
        // Slot 2 is input and slot 3 is output, so A's going output is expected at %QX0.3.0, the
        // first bit of slot 3. %MW10 is word 10, which starts at bit 10 × 16 = 160, so START lands
        // on %MX160. Timers get type TON and no address.
        RegistryPPTDS.HWIOSlotInfos = "2:IN¤3:OUT";
        RegistryPPTDS.HWHMIStartMemoryInfo = "%MW10";
        var folder = Directory.CreateDirectory(output("out")).FullName;
        Assert.True(MSG_IOCSV.Do(ppt, folder, false));
        var rows = File.ReadAllLines(Path.Combine(folder, "HelloDS_IO.csv"));
        Assert.Equal("Flow,Name,Kind,Address,Type", rows[0]);
        Assert.Contains("Line,Line_A_G,RealGoing,%QX0.3.0,BOOL", rows);
        Assert.Contains("Line,Line_START,FlowStart,%MX160,BOOL", rows);
        Assert.Contains("Page2,Page2_F_TON,ActionTimer,,TON", rows);
    }

    [Fact]
    public void IOListGroupsThePointsBySlot()
    {
        Assert.True(MSG_GENIOLIST.Do(ppt, false));
        var lines = File.ReadAllLines(output("HelloDS_IOList.txt"));
        Assert.Equal("[IN Slot 0]", lines[0]);
        Assert.Equal("%IX0.0.0\tLine_A_ET", lines[1]);
        Assert.Equal("[OUT Slot 1]", lines[7]);
        Assert.Equal("%QX0.1.5\tPage2_F_G", lines[13]);
    }

    /// <summary>
    /// Returns the Name of every Program element in an XML project.
    /// </summary>
    static string[] programs(string path) => XDocument.Load(path).Descendants("Program").Select(p => (string)p.Attribute("Name")).ToArray();

    [Fact]
    public void GenLsPlcWritesANewProject()
    {
        // With an empty second argument, the command writes <system>_PLC.xml with a single
        // program, <system>_Active.
        Assert.True(MSG_GENLSPLC.Do(ppt, "", false));
        Assert.Equal(new[] { "HelloDS_Active" }, programs(output("HelloDS_PLC.xml")));
    }

    [Fact]
    public void GenLsPlcEmulationAddsTheDevicePou()
    {
        // The emulation project adds a <system>_Device program after the active one.
        Assert.True(MSG_GENLSPLCEMULATION.Do(ppt, "", false));
        Assert.Equal(new[] { "HelloDS_Active", "HelloDS_Device" }, programs(output("HelloDS_Emulation.xml")));
    }

    [Fact]
    public void GenLsHmiMakesAScreenAFlow()
    {
        // A second deck named Cell goes into the same folder. Its HMI project takes the system
        // name and has a screen per flow, holding START and RESET at %MX1600 and %MX1601 and then
        // one output address per real, in order.
        Assert.True(MSG_GENLSHMI.Do(Pptx.Model(dir, "Cell"), "", false));
        var doc = XDocument.Load(output("Cell_HMI.xpd"));
        Assert.Equal("Cell", (string)doc.Root.Attribute("Name"));
        var line = doc.Descendants("Screen").First();
        Assert.Equal("Line", (string)line.Attribute("Name"));
        Assert.Equal(new[] { "START=%MX1600", "RESET=%MX1601", "A=%QX0.1.0", "B=%QX0.1.1", "C=%QX0.1.2", "D=%QX0.1.3" },
            line.Elements().Select(e => $"{e.Attribute("Name").Value}={e.Attribute("Address").Value}"));
    }

    [Fact]
    public void GenWinPcZipsTheDsTextAndTheIOTable()
    {
        // The PC package zips the DS text and the IO table, in that order.
        Assert.True(MSG_GENWINPC.Do(ppt, "", false));
        using (var zip = ZipFile.OpenRead(output("HelloDS_PC.zip")))
            Assert.Equal(new[] { "HelloDS.ds", "HelloDS_IO.csv" }, zip.Entries.Select(e => e.FullName));
    }
}
