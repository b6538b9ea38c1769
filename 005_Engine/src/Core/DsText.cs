/*
 * Converts a model to and from DS text. ToDsText writes each flow's edges as chains of names
 * joined by " > ", then each real that touches no edge alone, quoting names that are not plain
 * identifiers. ParseDsText cuts the text into tokens tagged with their line, then walks them with
 * a position cursor, creating flows, reals and edges as it goes. A name seen again in the same
 * flow maps to the same real, so text written by ToDsText reads back into the same vertices and
 * edges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using static Engine.Core.CoreModule;

namespace Engine.Core
{
    /// <summary>
    /// The DS text of a model:
    /// <code>
    /// [sys] HelloDS = {
    ///     [flow] F1 = {
    ///         A > B > C;
    ///         D;
    ///     }
    /// }
    /// </code>
    /// Names are identifiers or "double quoted"; `A > B` is a start edge, a lone name a real.
    /// </summary>
    public static class DsText
    {
        static readonly Regex identifier = new Regex(@"^[\p{L}\p{N}_]+$");
        /// <summary>
        /// Alternatives are tried in order: the two keywords, a quoted name that stays on one line,
        /// a run of identifier characters, and otherwise any single non-space character such as
        /// '=', '{', '&gt;' or ';'.
        /// </summary>
        static readonly Regex token = new Regex(@"\[sys\]|\[flow\]|""[^""\r\n]*""|[\p{L}\p{N}_]+|\S");

        static string quote(string name) => identifier.IsMatch(name) ? name : $"\"{name}\"";

        public static string ToDsText(this DsSystem system)
        {
            var sb = new StringBuilder();
            sb.AppendLine($"[sys] {quote(system.Name)} = {{");
            foreach (var flow in system.Flows)
            {
                sb.AppendLine($"    [flow] {quote(flow.Name)} = {{");
                // Edges are written as chains: each chain goes on along an edge not written yet.
                var left = flow.Graph.Edges.ToList();
                while (left.Any())
                {
                    var chain = new List<Real> { left[0].Source };
                    // Each chain starts with left[0], then takes any unwritten edge leaving the
                    // chain's last real, and ends when none is left; removing each written edge
                    // keeps a cycle from going round forever. Example: edges A>B, B>C, D>B give "A
                    // > B > C;" and then "D > B;" from the leftover edge.
                    for (var next = left[0]; next != null; next = left.FirstOrDefault(e => e.Source == chain.Last()))
                    {
                        left.Remove(next);
                        chain.Add(next.Target);
                    }
                    sb.AppendLine($"        {string.Join(" > ", chain.Select(r => quote(r.Name)))};");
                }
                // Reals that appear in a chain are already written, so only reals with no edge at
                // all appear here as lone names.
                foreach (var real in flow.Graph.Vertices.Where(r => !flow.Graph.Edges.Any(e => e.Source == r || e.Target == r)))
                    sb.AppendLine($"        {quote(real.Name)};");
                sb.AppendLine("    }");
            }
            sb.AppendLine("}");
            return sb.ToString();
        }

        /// <summary>Parses DS text; bad text throws an exception that names its line.</summary>
        public static DsSystem ParseDsText(string text)
        {
            var tokens = new List<(string text, int line)>();
            // Tokens never span lines, so each keeps the 1-based number of the line it was found
            // on; a trailing '\r' is whitespace and never becomes a token.
            var lines = text.Split('\n');
            for (int i = 0; i < lines.Length; i++)
                tokens.AddRange(token.Matches(lines[i]).Cast<Match>().Select(m => (m.Value, i + 1)));
            int pos = 0;
            int lineNow() => pos < tokens.Count ? tokens[pos].line : tokens.LastOrDefault().line;
            Exception error(string what) =>
                new Exception($"DS text line {lineNow()}: {what}, found '{(pos < tokens.Count ? tokens[pos].text : "end of text")}'");
            string peek() => pos < tokens.Count ? tokens[pos].text : null;
            void expect(string t)
            {
                if (peek() != t) throw error($"'{t}' expected");
                pos++;
            }
            string name()
            {
                var t = peek();
                if (t == null || !(identifier.IsMatch(t) || t.Length > 1 && t.StartsWith("\"")))
                    throw error("name expected");
                pos++;
                return t.Trim('"');
            }

            expect("[sys]");
            var system = new DsSystem(name());
            expect("=");
            expect("{");
            while (peek() == "[flow]")
            {
                pos++;
                var flow = new Flow(system, name());
                expect("=");
                expect("{");
                // Looking up the name first means a real named in several statements becomes one
                // vertex, with edges from each statement.
                Real real(string n) => flow.Graph.Vertices.FirstOrDefault(r => r.Name == n) ?? new Real(flow, n);
                while (peek() != "}")
                {
                    var source = real(name());
                    while (peek() == ">")
                    {
                        pos++;
                        var target = real(name());
                        flow.Graph.Edges.Add(new Edge(source, target));
                        source = target;
                    }
                    expect(";");
                }
                expect("}");
            }
            expect("}");
            if (pos < tokens.Count)
                throw error("end of text expected");
            return system;
        }
    }
}
