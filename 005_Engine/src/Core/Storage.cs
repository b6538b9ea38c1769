using System;
using Engine.Core.Interface;

namespace Engine.Core
{
    /// <summary>The tag kinds: VariableTag for the model's outside interface, InnerTag for the rest.</summary>
    public static class TagKindList
    {
        /// <summary>Kept in the PLC program even when no statement uses them.</summary>
        public enum VariableTag
        {
            FlowStart = 1,
            FlowReset,
            RealGoing,
            RealEndSensor,
            RealFinish,
            RealError,
        }

        public enum InnerTag
        {
            RealStartCondition = 100,
            ActionTimer,
            DeviceTimer,
        }

        public static string KindName(int kind) =>
            Enum.IsDefined(typeof(VariableTag), kind) ? ((VariableTag)kind).ToString() : ((InnerTag)kind).ToString();
    }

    /// <summary>A bool tag of a flow.</summary>
    public class Tag : IStorage
    {
        public Tag(string flow, string name, int kind, string address)
        {
            Flow = flow;
            Name = name;
            TagKind = kind;
            Address = address;
        }
        public string Flow { get; }
        public string Name { get; }
        public string Address { get; set; }
        public virtual Type DataType => typeof(bool);
        public int TagKind { get; }
        public object Value { get; set; } = false;
        public override string ToString() => Name;
    }

    public static class TimerModule
    {
        /// <summary>An on-delay timer: Q (its Value) comes on when IN has been on for the preset time.</summary>
        public class TimerCounterBaseStruct : Tag
        {
            public TimerCounterBaseStruct(string flow, string name, int kind, int presetMs) : base(flow, name, kind, "")
            {
                PresetMs = presetMs;
            }
            public override Type DataType => typeof(TimerCounterBaseStruct);
            public int PresetMs { get; }
            public int ElapsedMs { get; private set; }
            public bool IN { get; private set; }

            /// <summary>Runs the timer for one scan of scanMs.</summary>
            public void Run(bool input, int scanMs)
            {
                ElapsedMs = input ? Math.Min(PresetMs, IN ? ElapsedMs + scanMs : 0) : 0;
                IN = input;
                Value = input && ElapsedMs >= PresetMs;
            }
        }
    }
}
