using System;
using System.Collections.Generic;

namespace Engine.Core.Interface
{
    public interface INamed
    {
        string Name { get; }
    }

    /// <summary>A tag or timer of the PLC program.</summary>
    public interface IStorage : INamed
    {
        string Address { get; set; }
        Type DataType { get; }
        int TagKind { get; }
        object Value { get; set; }
    }

    /// <summary>The storages of a program by name.</summary>
    public class Storages : Dictionary<string, IStorage>
    {
    }
}
