/*
 * Builds the XGI project XML text from storages and program descriptions. GenerateXml starts from
 * the skeleton or a template file and fills the first Configuration with global symbols and one
 * Program per XgiPOUParams. It then serializes the document with indentation and CRLF line ends.
 * Each statement becomes a Rung: rung has the recursive layout add contact and branch cells on a
 * grid and report the condition's size. The coil or TON then goes in the column just past that
 * width.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Microsoft.FSharp.Core;
using Engine.Core;
using Engine.Core.Interface;
using static Engine.Core.ExpressionModule;

namespace PLC.CodeGen.LSXGI
{
    public static class POUParametersModule
    {
        /// <summary>One program of the XGI project: its name, task and statements.</summary>
        public class XgiPOUParams
        {
            public XgiPOUParams(string pouName, string taskName, Storages localStorages, CommentedStatement[] commentedStatements)
            {
                POUName = pouName;
                TaskName = taskName;
                LocalStorages = localStorages;
                CommentedStatements = commentedStatements;
            }
            public string POUName { get; }
            public string TaskName { get; }
            public Storages LocalStorages { get; }
            public CommentedStatement[] CommentedStatements { get; }
        }
    }

    /// <summary>
    /// Writes an LS XGI project XML: global symbols and one ladder program a POU, into the built-in
    /// skeleton or into the Configuration of a template project.
    /// </summary>
    public static class XgiXml
    {
        /// <summary>
        /// Used when no template is given; it already holds the empty Symbols and Programs nodes
        /// that GenerateXml fills.
        /// </summary>
        const string skeleton =
            "<Project Version=\"1.0\"><Configurations><Configuration Name=\"NewPLC\">" +
            "<GlobalVariables><GlobalVariable><Symbols /></GlobalVariable></GlobalVariables>" +
            "<POU><Programs /></POU></Configuration></Configurations></Project>";

        /// <summary>
        /// Returns the first child of that name and creates it when absent, so a template lacking
        /// GlobalVariables or POU still gets the whole path built.
        /// </summary>
        static XElement child(XElement parent, string name)
        {
            var e = parent.Element(name);
            if (e == null)
                parent.Add(e = new XElement(name));
            return e;
        }

        /// <summary>
        /// Timer/counter structs are declared TON and everything else BOOL; an address of "_" or
        /// null is written as an empty Address attribute.
        /// </summary>
        static XElement symbol(IStorage s) =>
            new XElement("Symbol", new XAttribute("Name", s.Name),
                new XAttribute("Type", s is TimerModule.TimerCounterBaseStruct ? "TON" : "BOOL"),
                new XAttribute("Address", s.Address == "_" ? "" : s.Address ?? ""));

        /// <summary>
        /// Lays an expression out from column x, row y: AND in series, OR in parallel rows, NOT as
        /// a closed contact. Returns its width and height in cells.
        /// </summary>
        static (int w, int h) layout(Expression e, int x, int y, List<XElement> cells)
        {
            switch (e)
            {
                case Terminal t:
                    cells.Add(new XElement("Element", new XAttribute("Type", "Contact"), new XAttribute("X", x), new XAttribute("Y", y), t.Storage.Name));
                    return (1, 1);
                // NOT is drawn only directly around a single terminal; NOT of anything else
                // matches no case and reaches default.
                case Not n when n.Arg is Terminal t:
                    cells.Add(new XElement("Element", new XAttribute("Type", "ClosedContact"), new XAttribute("X", x), new XAttribute("Y", y), t.Storage.Name));
                    return (1, 1);
                // Children go side by side: each starts where the previous one ended, the width is
                // the sum and the height is the tallest. For example, a AND (b OR c) from (0,0)
                // puts a at (0,0), b at (1,0) and c at (1,1), with size (2,2). An empty AND gives
                // (0,1).
                case And a:
                    int w = 0, h = 1;
                    foreach (var arg in a.Args)
                    {
                        var size = layout(arg, x + w, y, cells);
                        w += size.w;
                        h = Math.Max(h, size.h);
                    }
                    return (w, h);
                case Or o:
                    // Children stack downward, each starting below the full height of the one
                    // before, and the width is the widest. Width starts at 1, so an empty OR gives
                    // (1,0).
                    int ow = 1, oh = 0;
                    foreach (var arg in o.Args)
                    {
                        var size = layout(arg, x, y + oh, cells);
                        ow = Math.Max(ow, size.w);
                        oh += size.h;
                    }
                    // The Branch cell at the block's top-left records its size for the parallel
                    // wiring; it is added after the children's cells.
                    cells.Add(new XElement("Element", new XAttribute("Type", "Branch"), new XAttribute("X", x), new XAttribute("Y", y),
                        new XAttribute("Width", ow), new XAttribute("Height", oh)));
                    return (ow, oh);
                default:
                    throw new NotSupportedException($"No ladder for {e.GetType().Name}");
            }
        }

        static XElement rung(CommentedStatement cs)
        {
            var cells = new List<XElement>();
            switch (cs.Statement)
            {
                case Assign a:
                    // layout runs while the coil's arguments are evaluated, so the condition's
                    // cells are added before the coil. The coil lands one column past the
                    // condition, for example X=2 for a AND b.
                    cells.Add(new XElement("Element", new XAttribute("Type", "Coil"), new XAttribute("X", layout(a.Expression, 0, 0, cells).w), new XAttribute("Y", 0), a.Target.Name));
                    break;
                // The preset becomes an IEC time literal, for example PresetMs 500 gives T#500MS.
                // Any other statement kind yields a rung with only its comment.
                case TimerStatement t:
                    cells.Add(new XElement("Element", new XAttribute("Type", "TON"), new XAttribute("X", layout(t.Input, 0, 0, cells).w), new XAttribute("Y", 0),
                        new XAttribute("PT", $"T#{t.Timer.PresetMs}MS"), t.Timer.Name));
                    break;
            }
            return new XElement("Rung", new XAttribute("Comment", cs.Comment), cells);
        }

        /// <summary>The XML text (CRLF line ends) of the project with the global storages and the POUs.</summary>
        public static string GenerateXml(Storages globalStorages, IEnumerable<POUParametersModule.XgiPOUParams> pous, FSharpOption<string> template)
        {
            // A loaded template keeps its contents; symbols and programs are only appended after
            // what it already has.
            var doc = template == null ? XDocument.Parse(skeleton) : XDocument.Load(template.Value);
            // Only the first Configuration under the first Configurations is filled; without one,
            // the export stops with this exception.
            var config = doc.Root?.Element("Configurations")?.Element("Configuration")
                ?? throw new Exception($"No Project/Configurations/Configuration in {template?.Value}");
            var symbols = child(child(child(config, "GlobalVariables"), "GlobalVariable"), "Symbols");
            symbols.Add(globalStorages.Values.Select(symbol));
            var programs = child(child(config, "POU"), "Programs");
            foreach (var pou in pous)
                programs.Add(new XElement("Program", new XAttribute("Task", pou.TaskName), new XAttribute("Name", pou.POUName),
                    new XElement("LocalVariable", new XElement("Symbols", pou.LocalStorages.Values.Select(symbol))),
                    new XElement("Body", new XElement("LDRoutine", pou.CommentedStatements.Select(rung)))));
            // With NewLineHandling.Replace, line breaks inside text and attribute values are also
            // normalized to CRLF.
            var settings = new XmlWriterSettings { Indent = true, NewLineChars = "\r\n", NewLineHandling = NewLineHandling.Replace };
            // A plain StringWriter reports UTF-16, which would make the XML declaration say
            // utf-16; this subclass makes it say utf-8.
            using (var text = new Utf8StringWriter())
            {
                // The writer is disposed before ToString, so its buffered output is flushed into
                // the text.
                using (var writer = XmlWriter.Create(text, settings))
                    doc.Save(writer);
                return text.ToString();
            }
        }

        class Utf8StringWriter : System.IO.StringWriter
        {
            public override System.Text.Encoding Encoding => System.Text.Encoding.UTF8;
        }
    }
}
