using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Engine.Core;
using Engine.Core.Interface;
using static Engine.Core.CoreModule;
using static Engine.Core.ExpressionModule;

namespace Engine.CodeGenCPU
{
    /// <summary>
    /// Makes the tags and statements of a model. Tags are named {flow}_{real}_{suffix}: per flow
    /// START and RESET, per real ST, G (action output), ET (end sensor input), F, TON and ERR.
    /// </summary>
    public static class CpuLoader
    {
        /// <summary>The settings the engine cannot read itself; the helper sets them before loading.</summary>
        public static int ActionTimeOut = 15000;
        /// <summary>IO slots as slot:IN or slot:OUT joined by '¤'; the default when empty.</summary>
        public const string DefaultIOSlotInfos = "0:IN¤1:OUT";
        public static string IOSlotInfos = DefaultIOSlotInfos;
        public static DsDataType.DataType HwBlockSizeIn = DsDataType.DataType.DuUINT64;
        public static DsDataType.DataType HwBlockSizeOut = DsDataType.DataType.DuUINT64;
        /// <summary>The memory word where START, RESET, F and ERR bits begin; the default when empty.</summary>
        public const string DefaultHMIStartMemoryInfo = "%MW100";
        public static string HMIStartMemoryInfo = DefaultHMIStartMemoryInfo;
        /// <summary>Adds the DevicePou, whose timers answer each action with its end sensor.</summary>
        public static bool DeviceEmulation = false;
        public const int DeviceTimeMs = 1000;

        public abstract class PouGen
        {
            protected PouGen(CommentedStatement[] statements) { CommentedStatements = statements; }
            public CommentedStatement[] CommentedStatements { get; }

            /// <summary>The model's own sequence.</summary>
            public sealed class ActivePou : PouGen { public ActivePou(CommentedStatement[] s) : base(s) { } }
            /// <summary>Device emulation: the end sensors answered by timers.</summary>
            public sealed class DevicePou : PouGen { public DevicePou(CommentedStatement[] s) : base(s) { } }
            /// <summary>Statements from outside the model; nothing makes it yet.</summary>
            public sealed class ExternalPou : PouGen { public ExternalPou(CommentedStatement[] s) : base(s) { } }
        }

        /// <summary>The address of IO point n: slots of the kind filled in order, size bits a slot.</summary>
        static string ioAddress(string prefix, string kind, DsDataType.DataType size, int n)
        {
            var infos = string.IsNullOrEmpty(IOSlotInfos) ? DefaultIOSlotInfos : IOSlotInfos;
            var slots = infos.Split('¤').Select(s => s.Split(':')).Where(s => s[1].Trim() == kind).Select(s => int.Parse(s[0])).ToList();
            int points = (int)size;
            if (n / points >= slots.Count)
                throw new Exception($"Not enough {kind} slots in '{infos}' for {n + 1} points of {points}");
            return $"{prefix}0.{slots[n / points]}.{n % points}";
        }

        /// <summary>The first memory bit of HMIStartMemoryInfo, such as %MW100 → 1600.</summary>
        static int startMemoryBit()
        {
            var info = string.IsNullOrEmpty(HMIStartMemoryInfo) ? DefaultHMIStartMemoryInfo : HMIStartMemoryInfo;
            var m = Regex.Match(info, @"^%M([XBWDL])(\d+)$");
            if (!m.Success)
                throw new Exception($"Bad HMI start memory '{info}'");
            return int.Parse(m.Groups[2].Value) * new Dictionary<string, int> { ["X"] = 1, ["B"] = 8, ["W"] = 16, ["D"] = 32, ["L"] = 64 }[m.Groups[1].Value];
        }

        public static string TagName(Flow flow, string suffix) => $"{flow.Name}_{suffix}";
        public static string TagName(Real real, string suffix) => $"{real.Flow.Name}_{real.Name}_{suffix}";

        /// <summary>Fills storages with the tags of every flow and real and returns the POUs.</summary>
        public static PouGen[] LoadStatements(DsSystem system, Storages storages) => LoadStatements(system, storages, DeviceEmulation);

        public static PouGen[] LoadStatements(DsSystem system, Storages storages, bool deviceEmulation)
        {
            int memory = startMemoryBit(), inputs = 0, outputs = 0;
            Tag tag(string flow, string name, TagKindList.VariableTag kind, string address)
            {
                var t = new Tag(flow, name, (int)kind, address ?? $"%MX{memory++}");
                storages.Add(name, t);
                return t;
            }
            Expression on(IStorage s) => new Terminal(s);
            Expression off(IStorage s) => new Not(new Terminal(s));

            var active = new List<CommentedStatement>();
            var device = new List<CommentedStatement>();
            foreach (var flow in system.Flows)
            {
                var start = tag(flow.Name, TagName(flow, "START"), TagKindList.VariableTag.FlowStart, null);
                var reset = tag(flow.Name, TagName(flow, "RESET"), TagKindList.VariableTag.FlowReset, null);
                var finish = new Dictionary<Real, Tag>();
                foreach (var real in flow.Graph.Vertices)
                    finish[real] = tag(flow.Name, TagName(real, "F"), TagKindList.VariableTag.RealFinish, null);
                foreach (var real in flow.Graph.Vertices)
                {
                    var st = new Tag(flow.Name, TagName(real, "ST"), (int)TagKindList.InnerTag.RealStartCondition, "_");
                    storages.Add(st.Name, st);
                    var g = tag(flow.Name, TagName(real, "G"), TagKindList.VariableTag.RealGoing, ioAddress("%QX", "OUT", HwBlockSizeOut, outputs++));
                    var et = tag(flow.Name, TagName(real, "ET"), TagKindList.VariableTag.RealEndSensor, ioAddress("%IX", "IN", HwBlockSizeIn, inputs++));
                    var f = finish[real];
                    var ton = new TimerModule.TimerCounterBaseStruct(flow.Name, TagName(real, "TON"), (int)TagKindList.InnerTag.ActionTimer, ActionTimeOut);
                    storages.Add(ton.Name, ton);
                    var err = tag(flow.Name, TagName(real, "ERR"), TagKindList.VariableTag.RealError, null);

                    var preds = flow.Graph.Edges.Where(e => e.Target == real).Select(e => on(finish[e.Source])).ToArray();
                    active.Add(new CommentedStatement($"{real.Name} start condition", new Assign(st, preds.Any() ? new And(preds) : on(start))));
                    active.Add(new CommentedStatement($"{real.Name} going", new Assign(g, new And(new Or(on(st), on(g)), off(f), off(reset)))));
                    active.Add(new CommentedStatement($"{real.Name} finish", new Assign(f, new And(new Or(new And(on(g), on(et)), on(f)), off(reset)))));
                    active.Add(new CommentedStatement($"{real.Name} action timer", new TimerStatement(ton, on(g))));
                    active.Add(new CommentedStatement($"{real.Name} error", new Assign(err, on(ton))));

                    if (deviceEmulation)
                    {
                        var dev = new TimerModule.TimerCounterBaseStruct(flow.Name, TagName(real, "DEV"), (int)TagKindList.InnerTag.DeviceTimer, DeviceTimeMs);
                        storages.Add(dev.Name, dev);
                        device.Add(new CommentedStatement($"{real.Name} device", new TimerStatement(dev, on(g))));
                        device.Add(new CommentedStatement($"{real.Name} end sensor", new Assign(et, on(dev))));
                    }
                }
            }
            var pous = new List<PouGen> { new PouGen.ActivePou(active.ToArray()) };
            if (deviceEmulation)
                pous.Add(new PouGen.DevicePou(device.ToArray()));
            return pous.ToArray();
        }
    }

    /// <summary>
    /// Runs statements scan by scan on a virtual clock, timers included, and records the changes of
    /// the bool tags as (time ms, tag, value).
    /// </summary>
    public class SimCpu
    {
        public const int ScanMs = 100;
        readonly Statement[] statements;
        readonly Dictionary<IStorage, bool> last;

        public SimCpu(DsSystem system, bool deviceEmulation)
        {
            statements = CpuLoader.LoadStatements(system, Storages, deviceEmulation).SelectMany(p => p.CommentedStatements).Select(c => c.Statement).ToArray();
            last = Storages.Values.Where(s => s.DataType == typeof(bool)).ToDictionary(s => s, s => (bool)s.Value);
        }

        public Storages Storages { get; } = new Storages();
        public long TimeMs { get; private set; }
        public List<(long timeMs, string tag, bool value)> Changes { get; } = new List<(long, string, bool)>();

        public bool this[string tag] => (bool)Storages[tag].Value;

        /// <summary>One scan; each pulsed tag is on during it, whatever its statement says, and off after it.</summary>
        public void Scan(params IStorage[] pulses)
        {
            foreach (var p in pulses)
                p.Value = true;
            foreach (var s in statements)
                if (!(s is Assign a && pulses.Contains(a.Target)))
                    s.Do(ScanMs);
            foreach (var p in pulses)
                p.Value = false;
            TimeMs += ScanMs;
            foreach (var kv in last.ToArray())
                if ((bool)kv.Key.Value != kv.Value)
                {
                    Changes.Add((TimeMs, kv.Key.Name, (bool)kv.Key.Value));
                    last[kv.Key] = (bool)kv.Key.Value;
                }
        }
    }
}
