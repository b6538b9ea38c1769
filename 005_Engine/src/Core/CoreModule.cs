using System.Collections.Generic;

namespace Engine.Core
{
    /// <summary>
    /// The model: a system holds flows (one a slide), a flow holds reals (work steps) and the start
    /// edges between them in its graph.
    /// </summary>
    public static class CoreModule
    {
        public class DsSystem
        {
            public DsSystem(string name) { Name = name; }
            public string Name { get; }
            public List<Flow> Flows { get; } = new List<Flow>();
            public override string ToString() => Name;
        }

        public class Flow
        {
            public Flow(DsSystem system, string name)
            {
                System = system;
                Name = name;
                system.Flows.Add(this);
            }
            public string Name { get; }
            public DsSystem System { get; }
            public Graph Graph { get; } = new Graph();
            public override string ToString() => Name;
        }

        public class Real
        {
            public Real(Flow flow, string name)
            {
                Flow = flow;
                Name = name;
                flow.Graph.Vertices.Add(this);
            }
            public string Name { get; }
            public Flow Flow { get; }
            public override string ToString() => Name;
        }

        /// <summary>A start edge: Target starts when Source has finished.</summary>
        public class Edge
        {
            public Edge(Real source, Real target) { Source = source; Target = target; }
            public Real Source { get; }
            public Real Target { get; }
        }

        public class Graph
        {
            public List<Real> Vertices { get; } = new List<Real>();
            public List<Edge> Edges { get; } = new List<Edge>();
        }
    }
}
