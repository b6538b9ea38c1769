/*
 * Checks the engine against small .pptx files built by Pptx: importing slides into a DsSystem,
 * writing and parsing its DS text, reporting slide errors through an event, writing a library
 * config and resolving relative paths. Most tests compare models through describe, so two models
 * count as equal when their flows have the same real names and edges. Parallel runs are turned off
 * for the whole assembly, which keeps tests that set shared static values, such as RegistryPPTDS
 * settings, CpuLoader settings and the error event handler, from overlapping.
 */
using System;
using System.IO;
using System.Linq;
using Engine.Core;
using Engine.Import.Office;
using Xunit;
using static Engine.Core.CoreModule;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class EngineTests
{
    /// <summary>
    /// Renders each flow as "name: sorted real names; sorted Source&gt;Target edges", with flows
    /// joined by " | " in their own order, so the text does not depend on vertex or edge order; for
    /// the model's first slide this gives "Line: A,B,C,D; A&gt;B,B&gt;C".
    /// </summary>
    static string describe(DsSystem sys) =>
        string.Join(" | ", sys.Flows.Select(f => $"{f.Name}: {string.Join(",", f.Graph.Vertices.Select(r => r.Name).OrderBy(n => n))}; " +
            string.Join(",", f.Graph.Edges.Select(e => $"{e.Source.Name}>{e.Target.Name}").OrderBy(e => e))));

    [Fact]
    public void ImportsSlidesAndTheDsTextParsesBackToTheSameModel()
    {
        // Pptx.Model writes HelloDS.pptx with two slides, and the second slide has no title; the
        // test expects the system to take the file name and that flow to be named Page2.
        var sys = ImportPPT.FromPPT(Pptx.Model(Pptx.TempFolder()));
        Assert.Equal("HelloDS", sys.Name);
        Assert.Equal("Line: A,B,C,D; A>B,B>C | Page2: E,F; E>F", describe(sys));
        // Round trip: the written text must parse back to a model with the same describe string.
        var text = sys.ToDsText();
        Assert.Contains("A > B > C;", text);
        Assert.Equal(describe(sys), describe(DsText.ParseDsText(text)));
    }

    [Theory]
    [InlineData("free", "free end", 100u)]
    [InlineData("duplicate", "Duplicate real name", 11u)]
    public void SlideErrorsNamePageAndShapeAndRaiseTheEvent(string kind, string message, uint shapeId)
    {
        // In the free case the one connector starts on A and has no end, and its shape id is 100,
        // the first connector id in Pptx.Create. In the duplicate case the two A shapes get ids 10
        // and 11, and the second one, 11, is expected in the message.
        var slide = kind == "free"
            ? new Pptx.Slide { Reals = new[] { "A", "B" }, Connectors = new[] { ("A", (string)null) } }
            : new Pptx.Slide { Reals = new[] { "A", "A" } };
        // The bad slide comes second, behind a valid one-real slide, so the error must name page
        // 2.
        var path = Pptx.Create(Path.Combine(Pptx.TempFolder(), "Bad.pptx"), new Pptx.Slide { Reals = new[] { "X" } }, slide);
        Tuple<string, int, uint, string> raised = null;
        Action<Tuple<string, int, uint, string>> handler = s => raised = s;
        // The F# event takes an FSharpHandler, and this same instance is kept so that
        // RemoveHandler in finally detaches it and later imports no longer write to raised.
        var h = new Microsoft.FSharp.Control.FSharpHandler<Tuple<string, int, uint, string>>((o, s) => handler(s));
        MessgePPT.ErrorPPTNotify.Publish.AddHandler(h);
        try
        {
            var ex = Assert.ThrowsAny<Exception>(() => ImportPPT.FromPPT(path));
            Assert.Contains(message, ex.Message);
            Assert.Contains($"page 2, shape {shapeId}", ex.Message);
            // The event tuple carries the file path, the page number and the shape id; its fourth
            // item is not checked.
            Assert.Equal(Tuple.Create(path, 2, shapeId), Tuple.Create(raised.Item1, raised.Item2, raised.Item3));
        }
        finally
        {
            MessgePPT.ErrorPPTNotify.Publish.RemoveHandler(h);
        }
    }

    [Theory]
    [InlineData("[sys] S = {\n  [flow] F = {\n    A > ;\n  }\n}", 3)]
    [InlineData("[sys] S = {\n  [flow] F = {\n    A > B\n  }\n}", 4)]
    [InlineData("[sys] S = {\n  [flow] F = {\n    A;\n  }\n", 4)]
    public void BadDsTextFailsNamingItsLine(string text, int line)
    {
        var ex = Assert.ThrowsAny<Exception>(() => DsText.ParseDsText(text));
        Assert.StartsWith($"DS text line {line}:", ex.Message);
    }

    /// <summary>
    /// Names with spaces ("My Sys", "F 1", "pick up") must come back from the text whole, each as
    /// one name.
    /// </summary>
    [Fact]
    public void QuotedNamesSurviveTheDsText()
    {
        var sys = new DsSystem("My Sys");
        var flow = new Flow(sys, "F 1");
        flow.Graph.Edges.Add(new Edge(new Real(flow, "pick up"), new Real(flow, "B")));
        Assert.Equal(describe(sys), describe(DsText.ParseDsText(sys.ToDsText())));
    }

    /// <summary>
    /// Library.config lists each .pptx as name=path relative to the folder, with a forward slash
    /// for the subfolder. Once Bad.pptx, which has a duplicate real, is added, the save must throw
    /// and leave the earlier lines unchanged.
    /// </summary>
    [Fact]
    public void SaveLibraryConfigListsEveryPptxUnderTheFolderAndKeepsTheOldOneOnAFailure()
    {
        var lib = Path.Combine(Pptx.TempFolder(), "dsLib");
        Pptx.Model(lib, "One");
        Pptx.Model(Path.Combine(lib, "sub"), "Two");
        LibraryPPTLoaderExt.saveLibraryConfig(lib);
        Assert.Equal(new[] { "One=One.pptx", "Two=sub/Two.pptx" }, File.ReadAllLines(Path.Combine(lib, "Library.config")));
        Pptx.Create(Path.Combine(lib, "Bad.pptx"), new Pptx.Slide { Reals = new[] { "A", "A" } });
        Assert.ThrowsAny<Exception>(() => LibraryPPTLoaderExt.saveLibraryConfig(lib));
        Assert.Equal(new[] { "One=One.pptx", "Two=sub/Two.pptx" }, File.ReadAllLines(Path.Combine(lib, "Library.config")));
    }

    [Fact]
    public void ARelativePathIsResolvedAgainstTheStartFolder()
    {
        // A backslash path with no root counts as relative. "/start/bin/.." is expected to
        // collapse to "/start" before the relative part is joined to it.
        Assert.False(PathManager.isPathRooted("dsLib\\One.pptx"));
        Assert.Equal(Path.Combine("/start", "dsLib", "One.pptx"), PathManager.getFullPath("dsLib\\One.pptx".ToFile(), "/start/bin/..".ToDirectory()));
    }

    [Fact]
    public void NotesTextIsTheDsTextOfAllSlides()
    {
        var path = Pptx.Create(Path.Combine(Pptx.TempFolder(), "N.pptx"),
            new Pptx.Slide { Reals = new[] { "A" }, Notes = "[sys] Noted = {\n[flow] F = {" },
            new Pptx.Slide { Reals = new[] { "B" }, Notes = "X > Y;\n}\n}" });
        // The notes of both slides are joined in slide order, so a system opened in slide 1's
        // notes and closed in slide 2's notes parses as one model; the reals A and B drawn on the
        // slides play no part in it.
        Assert.Equal("F: X,Y; X>Y", describe(DsText.ParseDsText(ImportPPT.NotesText(path))));
    }
}
