/*
 * Writes minimal presentations with the Open XML SDK: each Slide becomes a slide part whose shape
 * tree holds an optional title placeholder, one text shape per real and one connection shape per
 * connector, plus a notes part when notes are given. Shape ids are fixed so tests can predict
 * them: the title is 1, reals run from 10 in array order, and connectors from 100. Model builds
 * the two-slide deck most tests use, and TempFolder gives each caller a new folder.
 */
using System;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using A = DocumentFormat.OpenXml.Drawing;
using P = DocumentFormat.OpenXml.Presentation;

/// <summary>Builds small .pptx files for the tests: a slide is a title, text shapes and connectors.</summary>
public static class Pptx
{
    public class Slide
    {
        public string Title;
        /// <summary>
        /// Empty arrays by default, so Create loops over them without null checks.
        /// </summary>
        public string[] Reals = new string[0];
        /// <summary>Connectors from name to name; null for a free end.</summary>
        public (string from, string to)[] Connectors = new (string, string)[0];
        public string Notes;
    }

    /// <summary>
    /// Only the title shape gets a Title placeholder; the other shapes get none.
    /// </summary>
    static P.Shape shape(uint id, string text, bool title) =>
        new P.Shape(
            new P.NonVisualShapeProperties(
                new P.NonVisualDrawingProperties { Id = id, Name = $"Shape {id}" },
                new P.NonVisualShapeDrawingProperties(),
                new P.ApplicationNonVisualDrawingProperties(title ? new P.PlaceholderShape { Type = P.PlaceholderValues.Title } : null)),
            new P.ShapeProperties(),
            new P.TextBody(new A.BodyProperties(), new A.Paragraph(new A.Run(new A.Text(text)))));

    public static string Create(string path, params Slide[] slides)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        using (var doc = PresentationDocument.Create(path, PresentationDocumentType.Presentation))
        {
            var part = doc.AddPresentationPart();
            part.Presentation = new P.Presentation(new P.SlideIdList());
            // Slide ids start at 256, the lowest id PresentationML allows.
            uint slideId = 256;
            foreach (var slide in slides)
            {
                var slidePart = part.AddNewPart<SlidePart>();
                var tree = new P.ShapeTree();
                if (slide.Title != null)
                    tree.Append(shape(1, slide.Title, true));
                for (int i = 0; i < slide.Reals.Length; i++)
                    tree.Append(shape((uint)(10 + i), slide.Reals[i], false));
                uint id = 100;
                // Each end links to a real's shape id, 10 plus its index; a null name leaves that
                // end unlinked, which makes a free end. A name missing from Reals gives IndexOf -1
                // and so id 9.
                foreach (var (from, to) in slide.Connectors)
                {
                    var ends = new P.NonVisualConnectorShapeDrawingProperties();
                    if (from != null)
                        ends.Append(new A.StartConnection { Id = (uint)(10 + Array.IndexOf(slide.Reals, from)), Index = 0 });
                    if (to != null)
                        ends.Append(new A.EndConnection { Id = (uint)(10 + Array.IndexOf(slide.Reals, to)), Index = 0 });
                    // Id takes the current value and the Name expression then increments it, so
                    // connectors are numbered 100, 101 and so on.
                    tree.Append(new P.ConnectionShape(
                        new P.NonVisualConnectionShapeProperties(new P.NonVisualDrawingProperties { Id = id, Name = $"Connector {id++}" }, ends, new P.ApplicationNonVisualDrawingProperties()),
                        new P.ShapeProperties()));
                }
                slidePart.Slide = new P.Slide(new P.CommonSlideData(tree));
                if (slide.Notes != null)
                {
                    // The notes are split on '\n' into one paragraph each, inside a Body
                    // placeholder.
                    var body = new P.Shape(
                        new P.NonVisualShapeProperties(new P.NonVisualDrawingProperties { Id = 2, Name = "Notes" }, new P.NonVisualShapeDrawingProperties(),
                            new P.ApplicationNonVisualDrawingProperties(new P.PlaceholderShape { Type = P.PlaceholderValues.Body })),
                        new P.ShapeProperties(),
                        new P.TextBody(new[] { new A.BodyProperties() }.Cast<OpenXmlElement>()
                            .Concat(slide.Notes.Split('\n').Select(l => new A.Paragraph(new A.Run(new A.Text(l)))))));
                    slidePart.AddNewPart<NotesSlidePart>().NotesSlide = new P.NotesSlide(new P.CommonSlideData(new P.ShapeTree(body)));
                }
                // Listing the slide by relationship id puts it into the presentation's slide
                // order; parts never listed here do not appear as slides.
                part.Presentation.SlideIdList.Append(new P.SlideId { Id = slideId++, RelationshipId = part.GetIdOfPart(slidePart) });
            }
        }
        return path;
    }

    /// <summary>Slide 1 "Line": A > B > C and a lone D; slide 2 with no title: E > F.</summary>
    public static string Model(string folder, string name = "HelloDS") =>
        Create(Path.Combine(folder, name + ".pptx"),
            new Slide { Title = "Line", Reals = new[] { "A", "B", "C", "D" }, Connectors = new[] { ("A", "B"), ("B", "C") } },
            new Slide { Reals = new[] { "E", "F" }, Connectors = new[] { ("E", "F") } });

    public static string TempFolder()
    {
        // A new GUID-named folder under ppthelper-tests in the temp path, so the outputs of
        // different tests do not mix.
        var dir = Path.Combine(Path.GetTempPath(), "ppthelper-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }
}
