/*
 * Builds a model from a PowerPoint file with the Open XML SDK, reads the DS text kept in slide
 * notes, and writes a library index of the .pptx files under a folder. FromPPT visits slides in
 * presentation order. For each slide it creates a flow and maps shape ids to new reals, then turns
 * each connector's two end ids into a start edge through that map, so every real on a slide exists
 * before any of its edges. Errors go through fail, which raises ErrorPPTNotify and then throws, so
 * the import stops at the first error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using Microsoft.FSharp.Control;
using Engine.Core;
using static Engine.Core.CoreModule;
using A = DocumentFormat.OpenXml.Drawing;
using P = DocumentFormat.OpenXml.Presentation;

namespace Engine.Import.Office
{
    public static class MessgePPT
    {
        /// <summary>Raised for each error in a slide file: (file, page, shape id, message).</summary>
        public static readonly FSharpEvent<Tuple<string, int, uint, string>> ErrorPPTNotify = new FSharpEvent<Tuple<string, int, uint, string>>();
    }

    /// <summary>
    /// Reads a .pptx into a model: each slide is a flow named by its title (else Page{n}), each
    /// other shape with text a real, each connector joined at both ends to reals a start edge.
    /// </summary>
    public static class ImportPPT
    {
        static void fail(string file, int page, uint shapeId, string shapeName, string message)
        {
            // Subscribers hear of the error before the exception unwinds; the shape name goes only
            // into the exception message.
            MessgePPT.ErrorPPTNotify.Trigger(Tuple.Create(file, page, shapeId, message));
            throw new Exception($"{message} (page {page}, shape {shapeId} '{shapeName}')");
        }

        static bool isTitle(P.Shape shape)
        {
            var type = shape.NonVisualShapeProperties?.ApplicationNonVisualDrawingProperties?.PlaceholderShape?.Type?.Value;
            return type == P.PlaceholderValues.Title || type == P.PlaceholderValues.CenteredTitle;
        }

        /// <summary>
        /// A shape with no text body gives "", which FromPPT does not treat as a real.
        /// </summary>
        static string textOf(P.Shape shape) => shape.TextBody?.InnerText.Trim() ?? "";

        static IEnumerable<SlidePart> slides(PresentationDocument doc)
        {
            var part = doc.PresentationPart;
            // SlideIdList holds the slides in the order they are shown, and that order sets the
            // page numbers.
            return part.Presentation.SlideIdList.Elements<P.SlideId>().Select(id => (SlidePart)part.GetPartById(id.RelationshipId));
        }

        public static DsSystem FromPPT(string path)
        {
            using (var doc = PresentationDocument.Open(path, false))
            {
                var system = new DsSystem(Path.GetFileNameWithoutExtension(path));
                int page = 0;
                foreach (var slide in slides(doc))
                {
                    page++;
                    // Descendants also finds shapes nested inside groups.
                    var shapes = slide.Slide.Descendants<P.Shape>().ToArray();
                    var title = shapes.FirstOrDefault(isTitle);
                    // Example: a third slide with no title, or with an empty one, becomes flow
                    // Page3.
                    var flow = new Flow(system, title != null && textOf(title) != "" ? textOf(title) : $"Page{page}");
                    var reals = new Dictionary<uint, Real>();
                    foreach (var shape in shapes.Where(s => !isTitle(s) && textOf(s) != ""))
                    {
                        var props = shape.NonVisualShapeProperties.NonVisualDrawingProperties;
                        // The duplicate check compares text within this slide's flow only; the
                        // same name on another slide is allowed.
                        if (flow.Graph.Vertices.Any(r => r.Name == textOf(shape)))
                            fail(path, page, props.Id.Value, props.Name?.Value, $"Duplicate real name '{textOf(shape)}' in flow {flow.Name}");
                        reals[props.Id.Value] = new Real(flow, textOf(shape));
                    }
                    foreach (var connector in slide.Slide.Descendants<P.ConnectionShape>())
                    {
                        var props = connector.NonVisualConnectionShapeProperties;
                        var ends = props.NonVisualConnectorShapeDrawingProperties;
                        var start = ends?.GetFirstChild<A.StartConnection>()?.Id?.Value;
                        var end = ends?.GetFirstChild<A.EndConnection>()?.Id?.Value;
                        if (start == null || end == null)
                            fail(path, page, props.NonVisualDrawingProperties.Id.Value, props.NonVisualDrawingProperties.Name?.Value, "Connector with a free end");
                        // A connector that ends on a shape that is not a real, such as the title,
                        // a shape without text or a picture, adds no edge and raises no error; the
                        // start end becomes the source.
                        if (reals.ContainsKey(start.Value) && reals.ContainsKey(end.Value))
                            flow.Graph.Edges.Add(new Edge(reals[start.Value], reals[end.Value]));
                    }
                }
                return system;
            }
        }

        /// <summary>The notes text of all slides, joined: the DS text written in the notes.</summary>
        public static string NotesText(string path)
        {
            using (var doc = PresentationDocument.Open(path, false))
                return string.Join("\n",
                    from slide in slides(doc)
                    where slide.NotesSlidePart != null
                    from shape in slide.NotesSlidePart.NotesSlide.Descendants<P.Shape>()
                    where shape.NonVisualShapeProperties?.ApplicationNonVisualDrawingProperties?.PlaceholderShape?.Type?.Value == P.PlaceholderValues.Body
                    from para in shape.TextBody.Elements<A.Paragraph>()
                    select para.InnerText);
        }
    }

    public static class LibraryPPTLoaderExt
    {
        /// <summary>
        /// Writes Library.config in path (made when missing): a line SystemName=relative/path.pptx
        /// for each .pptx under it.
        /// </summary>
        public static void saveLibraryConfig(string path)
        {
            var root = Path.GetFullPath(path);
            Directory.CreateDirectory(root);
            // Each file is fully imported just to take its system name, which is the file name
            // without extension, so a bad slide in any file throws before Library.config is
            // written.
            var lines = Directory.GetFiles(root, "*.pptx", SearchOption.AllDirectories).OrderBy(f => f)
                .Select(f => $"{ImportPPT.FromPPT(f).Name}={f.Substring(root.Length).TrimStart(Path.DirectorySeparatorChar).Replace('\\', '/')}").ToArray();
            File.WriteAllLines(Path.Combine(root, "Library.config"), lines);
        }
    }
}
