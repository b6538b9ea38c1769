/*
 * Checks PLC code generation: the XGI XML export of the two-slide model and its merge into a
 * template, the address checks on storages, the byte offsets of addresses, slot counting, and a
 * simulated CPU that scans the generated logic. PlcTests works on exported XML and static helpers,
 * while CpuTests steps SimCpu scan by scan and reads tag values by name. Tests that change the
 * CpuLoader block size or timeout put them back in finally, because those values are shared with
 * the other test classes.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Engine.CodeGenCPU;
using Engine.CodeGenPLC;
using Engine.Core;
using Engine.Core.Interface;
using Engine.Import.Office;
using Xunit;
using static Engine.Core.CoreModule;

public class PlcTests
{
    static DsSystem model() => ImportPPT.FromPPT(Pptx.Model(Pptx.TempFolder()));

    [Fact]
    public void ExportWritesSymbolsAndARungPerStatementThenAddsIntoATemplate()
    {
        var dir = Pptx.TempFolder();
        var path = Path.Combine(dir, "out.xml");
        // A null template writes a fresh project, and the file must use CRLF line ends.
        ExportModule.ExportModuleExt.ExportXMLforXGI(model(), path, null);
        var text = File.ReadAllText(path);
        Assert.Contains("\r\n", text);
        var doc = XDocument.Parse(text);
        // Expected addresses: A's going output is %QX0.1.0, the first bit of slot 1; F's end
        // sensor is %IX0.0.5, the sixth input; and START is %MX1600.
        var symbols = doc.Descendants("Symbol").ToDictionary(s => (string)s.Attribute("Name"), s => (string)s.Attribute("Address"));
        Assert.Equal("%QX0.1.0", symbols["Line_A_G"]);
        Assert.Equal("%IX0.0.5", symbols["Page2_F_ET"]);
        Assert.Equal("%MX1600", symbols["Line_START"]);
        var program = doc.Descendants("Program").Single();
        Assert.Equal("HelloDS_Active", (string)program.Attribute("Name"));
        // Thirty rungs for the six reals of both flows, written as 6 * 5.
        Assert.Equal(6 * 5, program.Descendants("Rung").Count());
        // The B going rung, with branch elements dropped: Line_B_ST at (0,0) is in parallel with
        // Line_B_G at (0,1), followed in series by closed contacts on Line_B_F and Line_RESET and
        // the Line_B_G coil. X gives the column and Y the row.
        var going = program.Descendants("Rung").First(r => (string)r.Attribute("Comment") == "B going").Elements("Element").ToArray();
        Assert.Equal(new[] { "Contact:0,0:Line_B_ST", "Contact:0,1:Line_B_G", "ClosedContact:1,0:Line_B_F", "ClosedContact:2,0:Line_RESET", "Coil:3,0:Line_B_G" },
            going.Where(e => (string)e.Attribute("Type") != "Branch").Select(e => $"{e.Attribute("Type").Value}:{e.Attribute("X").Value},{e.Attribute("Y").Value}:{e.Value}"));

        var template = Path.Combine(dir, "template.xml");
        // The template has one Configuration holding a symbol Old and an extra element Mine. The
        // merge must keep both, keep Old first, add every exported symbol and add the single
        // program.
        File.WriteAllText(template, "<Project><Configurations><Configuration Name=\"Mine\"><GlobalVariables><GlobalVariable><Symbols><Symbol Name=\"Old\" /></Symbols></GlobalVariable></GlobalVariables><Mine /></Configuration></Configurations></Project>");
        ExportModule.ExportModuleExt.ExportXMLforXGI(model(), path, template);
        var merged = XDocument.Load(path);
        Assert.Single(merged.Descendants("Mine"));
        Assert.Equal("Old", (string)merged.Descendants("Symbol").First().Attribute("Name"));
        Assert.Equal(symbols.Count + 1, merged.Descendants("Symbol").Count());
        Assert.Single(merged.Descendants("Program"));
    }

    [Fact]
    public void ATemplateWithoutConfigurationFails()
    {
        var template = Path.Combine(Pptx.TempFolder(), "t.xml");
        // A template with no Configuration element must fail with a message that names it.
        File.WriteAllText(template, "<Project />");
        var ex = Assert.ThrowsAny<Exception>(() => ExportModule.ExportModuleExt.ExportXMLforXGI(model(), template + ".out", template));
        Assert.Contains("Configuration", ex.Message);
    }

    /// <summary>
    /// Each storage is a RealFinish tag of flow F with the given address.
    /// </summary>
    static Storages storages(params (string name, string address)[] tags)
    {
        var s = new Storages();
        foreach (var (name, address) in tags)
            s.Add(name, new Tag("F", name, (int)TagKindList.VariableTag.RealFinish, address));
        return s;
    }

    [Fact]
    public void StoragesSharingAnAddressOrMemoryBytesFail()
    {
        // "_" may be used by several tags. %MX0 and %MX1 are bits of byte 0 and %MB1 is byte 1, so
        // nothing clashes.
        ExportModule.checkAddresses(storages(("a", "%MX0"), ("b", "%MX1"), ("c", "_"), ("d", "_"), ("e", "%MB1")));
        // Two tags on %MX3 fail, and the message lists the address with its tags on a CRLF,
        // indented line.
        var shared = Assert.ThrowsAny<Exception>(() => ExportModule.checkAddresses(storages(("a", "%MX3"), ("b", "%MX3"), ("c", "%IX0.0.1"))));
        Assert.Contains("\r\n  %MX3: a, b", shared.Message);
        // %MW0 covers bytes 0 and 1, and %MX9 is bit 9, which falls in byte 1, so the two overlap
        // at byte 1.
        var overlap = Assert.ThrowsAny<Exception>(() => ExportModule.checkAddresses(storages(("w", "%MW0"), ("x", "%MX9"))));
        Assert.Contains("byte 1: w, x", overlap.Message);
    }

    [Fact]
    public void ByteOffsetsOfBitWordAndIOAddresses()
    {
        // %MX17 is bit 17, and 17 / 8 gives byte 2; %MW1 is word 1, bytes 2 and 3. %IX0.1.5 is
        // expected at byte 8, and an unknown size letter such as Z must fail.
        Assert.Equal(new[] { 2 }, ExportModule.byteOffsetsOf("%MX17"));
        Assert.Equal(new[] { 2, 3 }, ExportModule.byteOffsetsOf("%MW1"));
        Assert.Equal(new[] { 8 }, ExportModule.byteOffsetsOf("%IX0.1.5"));
        Assert.ThrowsAny<Exception>(() => ExportModule.byteOffsetsOf("%MZ1"));
    }

    [Fact]
    public void TooFewIOSlotsFail()
    {
        // Two slots with only one output; with UINT8 blocks an output slot has 8 bits, so nine
        // reals with one going output each overflow it.
        CpuLoader.IOSlotInfos = "0:IN¤1:OUT";
        CpuLoader.HwBlockSizeOut = DsDataType.DataType.DuUINT8;
        try
        {
            var sys = new DsSystem("S");
            var flow = new Flow(sys, "F");
            for (int i = 0; i < 9; i++)
                new Real(flow, "R" + i);
            var ex = Assert.ThrowsAny<Exception>(() => CpuLoader.LoadStatements(sys, new Storages()));
            Assert.Contains("Not enough OUT slots", ex.Message);
        }
        finally
        {
            CpuLoader.HwBlockSizeOut = DsDataType.DataType.DuUINT64;
        }
    }
}

public class CpuTests
{
    /// <summary>
    /// With device true the tests expect a started flow to finish on its own; with false, end
    /// sensors stay off unless a test sets them by hand.
    /// </summary>
    static (SimCpu cpu, DsSystem sys) line(bool device)
    {
        var sys = ImportPPT.FromPPT(Pptx.Model(Pptx.TempFolder()));
        return (new SimCpu(sys, device), sys);
    }

    /// <summary>
    /// Scans until done holds or the simulated clock reaches 60000 ms, so a condition that is never
    /// met ends the loop instead of hanging.
    /// </summary>
    static void runUntil(SimCpu cpu, Func<bool> done)
    {
        while (!done() && cpu.TimeMs < 60000)
            cpu.Scan();
    }

    [Fact]
    public void StartRunsTheFlowToAllFinishedInOrder()
    {
        var (cpu, sys) = line(true);
        // The START storage is handed to the first scan.
        cpu.Scan(cpu.Storages["Line_START"]);
        runUntil(cpu, () => cpu["Line_C_F"]);
        Assert.True(cpu["Line_A_F"] && cpu["Line_B_F"] && cpu["Line_C_F"] && cpu["Line_D_F"]);
        Assert.False(cpu["Page2_E_G"] || cpu["Page2_E_F"]);
        var starts = cpu.Changes.Where(c => c.value && c.tag.EndsWith("_G")).Select(c => c.tag).ToArray();
        // D has no incoming edge, so it starts along with A, while A, B and C must go in edge
        // order.
        Assert.Equal(new[] { "Line_A_G", "Line_B_G", "Line_C_G" }, starts.Where(t => t != "Line_D_G"));
        Assert.Equal(new[] { "Line_A_G", "Line_D_G" }, starts.Take(2).OrderBy(t => t));
    }

    [Fact]
    public void AMissingEndSensorSetsTheErrorAfterTheTimeoutAndResetClearsTheFlow()
    {
        // With a 2000 ms timeout, A is still going without an error at 1900 ms, and the error must
        // rise between 2000 and 2200 ms, before B starts.
        CpuLoader.ActionTimeOut = 2000;
        try
        {
            var (cpu, sys) = line(false);
            cpu.Scan(cpu.Storages["Line_START"]);
            runUntil(cpu, () => cpu.TimeMs >= 1900);
            Assert.True(cpu["Line_A_G"]);
            Assert.False(cpu["Line_A_ERR"]);
            runUntil(cpu, () => cpu["Line_A_ERR"]);
            Assert.InRange(cpu.TimeMs, 2000, 2200);
            Assert.False(cpu["Line_B_G"]);
            // Setting the end sensor by hand finishes A even after the error; RESET then clears G,
            // F and ERR of every real in the flow after one more scan.
            cpu.Storages["Line_A_ET"].Value = true;
            cpu.Scan();
            Assert.True(cpu["Line_A_F"]);
            cpu.Storages["Line_A_ET"].Value = false;
            cpu.Scan(cpu.Storages["Line_RESET"]);
            cpu.Scan();
            Assert.False(sys.Flows[0].Graph.Vertices.Any(r => cpu[$"Line_{r.Name}_G"] || cpu[$"Line_{r.Name}_F"] || cpu[$"Line_{r.Name}_ERR"]));
        }
        finally
        {
            CpuLoader.ActionTimeOut = 15000;
        }
    }
}
