/*
 * Holds the helpers used around XGI export: predicates and projections over IStorage tags (address
 * present, memory prefix, placeholder, timer/counter structs, names, byte offsets), tests for
 * PouGen cases, and curried adapters that build XgiPOUParams from global and local storages, a POU
 * name, a task name and POU generators. byteOffsetsOf parses a tag address and lists the bytes it
 * covers. Each stateless closure class keeps one shared Instance, made once in its static
 * constructor. The closures with fields hold captured storages or an inner function, so partial
 * application can go step by step. ExportModuleExt.ExportXMLforXGI is the public entry point,
 * which turns a template path into an option before calling exportXMLforXGI.
 */
namespace Engine.CodeGenPLC
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Core.CompilerServices;
  using Microsoft.FSharp.Collections;
  using Engine.Core;
  using Engine.Core.Interface;
  using Dual.Common.Core.FS;
  using global::PLC.CodeGen.LSXGI;
  using static Engine.CodeGenCPU.CpuLoader;
  using static Engine.Core.ExpressionModule;
  using static Dual.Common.Core.FS.PreludeAdhocPolymorphism;
  using static global::PLC.CodeGen.LSXGI.POUParametersModule;

  [AutoOpen]
  [CompilationMapping(SourceConstructFlags.Module)]
  public static partial class ExportModule
  {
    /// <summary>
    /// Stores the two storage sets and both names in a closure, so the result can be applied later
    /// to any sequence of POU generators to get XgiPOUParams.
    /// </summary>
    [DebuggerStepThrough]
    [CompilerGenerated]
    internal static FSharpFunc<IEnumerable<PouGen>, XgiPOUParams> xgiPOUParamsFor(Engine.Core.Interface.Storages globalStorages, Engine.Core.Interface.Storages localStorages, string pouName, string taskName)
    {
      // Nothing runs here beyond capturing the arguments; the work happens only when the returned
      // function is invoked with the POU generators.
      return new ExportModule.XgiPOUParamsClosure(globalStorages, localStorages, pouName, taskName);
    }

    /// <summary>
    /// Lists every byte offset a tag address occupies, so callers can compare tags by the bytes
    /// they touch and not just by their address strings.
    /// </summary>
    [CompilerGenerated]
    internal static FSharpList<int> byteOffsetsOf(string addr)
    {
      // Offsets are collected into a ListCollector and closed into an F# list at the end; an
      // unparsed address leaves it empty.
      ListCollector<int> listCollector = new ListCollector<int>();
      // The first argument is passed as null, which is how F# represents None for
      // FSharpOption<int>; the result is None when the address does not parse.
      FSharpOption<LsTagInfoImpl.LsTagInfo> fsharpOption = LSEAddressPattern.__n23f7d584dd7f14674e96c3c9((FSharpOption<int>) null, addr);
      // A null option means None, so only a parsed address yields offsets.
      if (fsharpOption != null)
      {
        FSharpOption<LsTagInfoImpl.LsTagInfo> fsharpOption2 = fsharpOption;
        LsTagInfoImpl.LsTagInfo lsTagInfo = fsharpOption2.Value;
        // A bit tag touches exactly one byte: offset 83 gives 83 / 8 = 10, so the list is [10].
        // Any other type covers a range: offset 80 with a byte length of 2 gives 10 to 10 + 2 - 1,
        // so [10; 11].
        if (LanguagePrimitives.GenericEqualityComparer.Equals((object) lsTagInfo.DataType, (object) PLCHwModel.DataType.Bit))
          listCollector.Add(lsTagInfo.BitOffset / 8);
        else
          listCollector.AddMany((IEnumerable<int>) SeqModule.ToList<int>(Operators.CreateSequence<int>(Operators.OperatorIntrinsics.RangeInt32(lsTagInfo.BitOffset / 8, 1, lsTagInfo.BitOffset / 8 + PLCHwModel.getByteLength(lsTagInfo.DataType) - 1))));
      }
      else
      {
        // Handles an address the pattern cannot parse; if this call returns, the empty list is
        // returned.
        Log4NetWrapper.failwithlog<Unit>("ERROR");
      }
      // Close hands back the finished immutable list, and the collector must not be reused after
      // this.
      return listCollector.Close();
    }

    [CompilerGenerated]
    [Serializable]
    internal sealed partial class XgiPOUParamsClosure : FSharpFunc<IEnumerable<PouGen>, XgiPOUParams>
    {
      /// <summary>
      /// The four captured values stay as they were passed to xgiPOUParamsFor and are read when the
      /// closure is applied.
      /// </summary>
      public Engine.Core.Interface.Storages globalStorages;
      public Engine.Core.Interface.Storages localStorages;
      public string pouName;
      public string taskName;

      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal XgiPOUParamsClosure(Engine.Core.Interface.Storages globalStorages, Engine.Core.Interface.Storages localStorages, string pouName, string taskName)
      {
        this.globalStorages = globalStorages;
        this.localStorages = localStorages;
        this.pouName = pouName;
        this.taskName = taskName;
      }
    }

    /// <summary>
    /// A three-argument closure with the storages fixed, so pouName, taskName and the POU
    /// generators can be passed in one call and not one at a time.
    /// </summary>
    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class GetXgiPOUParams : OptimizedClosures.FSharpFunc<string, string, IEnumerable<PouGen>, XgiPOUParams>
    {
      public Engine.Core.Interface.Storages globalStorages;
      public Engine.Core.Interface.Storages localStorages;

      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal GetXgiPOUParams(Engine.Core.Interface.Storages globalStorages, Engine.Core.Interface.Storages localStorages)
      {
        this.globalStorages = globalStorages;
        this.localStorages = localStorages;
      }

      /// <summary>
      /// Builds the single-use closure from xgiPOUParamsFor and applies it at once, so the result
      /// matches calling the curried form one step at a time.
      /// </summary>
      public override XgiPOUParams Invoke(string pouName, string taskName, IEnumerable<PouGen> pouGens)
      {
        return ExportModule.xgiPOUParamsFor(this.globalStorages, this.localStorages, pouName, taskName).Invoke(pouGens);
      }
    }

    /// <summary>
    /// True only for a storage whose Address is neither null nor empty.
    /// </summary>
    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class HasAddress : FSharpFunc<IStorage, bool>
    {
      /// <summary>
      /// One shared instance is enough because the predicate keeps no state.
      /// </summary>
      internal static readonly ExportModule.HasAddress Instance;

      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal HasAddress()
      {
      }

      public override bool Invoke(IStorage f)
      {
        // A null Address fails the first test and returns false; an empty one reaches the second
        // test and also returns false.
        if (!string.Equals(f.Address, (string) null))
          return !string.Equals(f.Address, "");
        return false;
      }

      [CompilerGenerated]
      static HasAddress()
      {
        ExportModule.HasAddress.Instance = new ExportModule.HasAddress();
      }
    }

    /// <summary>
    /// Excludes storages that are timer or counter structs, based only on their runtime type.
    /// </summary>
    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class IsNotTimerCounter : FSharpFunc<IStorage, bool>
    {
      internal static readonly ExportModule.IsNotTimerCounter Instance;

      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal IsNotTimerCounter()
      {
      }

      public override bool Invoke(IStorage f)
      {
        return !(f is TimerModule.TimerCounterBaseStruct);
      }

      [CompilerGenerated]
      static IsNotTimerCounter()
      {
        ExportModule.IsNotTimerCounter.Instance = new ExportModule.IsNotTimerCounter();
      }
    }

    /// <summary>
    /// Used on (key, storages) groups to keep only keys shared by more than one storage; a group of
    /// one, or an empty array, gives false.
    /// </summary>
    [CompilerGenerated]
    [Serializable]
    internal sealed class HasMultipleStorages : FSharpFunc<Tuple<string, IStorage[]>, bool>
    {
      internal static readonly ExportModule.HasMultipleStorages Instance;

      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal HasMultipleStorages()
      {
      }

      public override bool Invoke(Tuple<string, IStorage[]> tupledArg)
      {
        string f = tupledArg.Item1;
        IStorage[] s = tupledArg.Item2;
        return s.Length > 1;
      }

      [CompilerGenerated]
      static HasMultipleStorages()
      {
        ExportModule.HasMultipleStorages.Instance = new ExportModule.HasMultipleStorages();
      }
    }

    /// <summary>
    /// Projects a storage to its Address as it is, including null or empty values.
    /// </summary>
    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class AddressOf : FSharpFunc<IStorage, string>
    {
      internal static readonly ExportModule.AddressOf Instance;

      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal AddressOf()
      {
      }

      public override string Invoke(IStorage f)
      {
        return f.Address;
      }

      [CompilerGenerated]
      static AddressOf()
      {
        ExportModule.AddressOf.Instance = new ExportModule.AddressOf();
      }
    }

    /// <summary>
    /// Drops storages whose Address is exactly "_"; a null or empty Address still passes.
    /// </summary>
    [CompilerGenerated]
    [Serializable]
    internal sealed class IsNotPlaceholderAddress : FSharpFunc<IStorage, bool>
    {
      internal static readonly ExportModule.IsNotPlaceholderAddress Instance;

      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal IsNotPlaceholderAddress()
      {
      }

      /// <summary>
      /// The comparison is ordinal and exact, so an address such as " _" with spaces is not treated
      /// as "_".
      /// </summary>
      public override bool Invoke(IStorage f)
      {
        return !string.Equals(f.Address, "_");
      }

      [CompilerGenerated]
      static IsNotPlaceholderAddress()
      {
        ExportModule.IsNotPlaceholderAddress.Instance = new ExportModule.IsNotPlaceholderAddress();
      }
    }

    /// <summary>
    /// Reads the name through INamed; a storage that does not implement INamed throws
    /// InvalidCastException here.
    /// </summary>
    [CompilerGenerated]
    [Serializable]
    internal sealed class StorageName : FSharpFunc<IStorage, string>
    {
      internal static readonly ExportModule.StorageName Instance;

      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal StorageName()
      {
      }

      public override string Invoke(IStorage _var)
      {
        return ((INamed) _var).Name;
      }

      [CompilerGenerated]
      static StorageName()
      {
        ExportModule.StorageName.Instance = new ExportModule.StorageName();
      }
    }

    /// <summary>
    /// Renders one (key, storages) group as an indented line with the storage names joined by
    /// commas.
    /// </summary>
    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class FormatDuplicateAddress : FSharpFunc<Tuple<string, IStorage[]>, string>
    {
      internal static readonly ExportModule.FormatDuplicateAddress Instance;

      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal FormatDuplicateAddress()
      {
      }

      public override string Invoke(Tuple<string, IStorage[]> tupledArg)
      {
        string f = tupledArg.Item1;
        IStorage[] s = tupledArg.Item2;
        // Maps each storage in the group to its name with the shared StorageName projection,
        // keeping the array order.
        string[] array = FAdhoc_map.op_Dollar<IStorage, string>(FAdhoc_map.FAdhoc_map, s).Invoke(ExportModule.StorageName.Instance);
        string names = StringModule.Concat(", ", (IEnumerable<string>) array);
        // For key "K" with storages named a and b, this gives "  K: a, b", with two leading
        // spaces.
        return $"  {f}: {names}";
      }

      [CompilerGenerated]
      static FormatDuplicateAddress()
      {
        ExportModule.FormatDuplicateAddress.Instance = new ExportModule.FormatDuplicateAddress();
      }
    }

    /// <summary>
    /// True when the Address is non-empty and begins with "%M"; a null or empty Address is false,
    /// so StartsWith is never called on null.
    /// </summary>
    [CompilerGenerated]
    [Serializable]
    internal sealed class IsMemoryAddress : FSharpFunc<IStorage, bool>
    {
      internal static readonly ExportModule.IsMemoryAddress Instance;

      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal IsMemoryAddress()
      {
      }

      public override bool Invoke(IStorage f)
      {
        if (!string.IsNullOrEmpty(f.Address))
          return f.Address.StartsWith("%M");
        return false;
      }

      [CompilerGenerated]
      static IsMemoryAddress()
      {
        ExportModule.IsMemoryAddress.Instance = new ExportModule.IsMemoryAddress();
      }
    }

    /// <summary>
    /// Same type test as IsNotTimerCounter: any TimerCounterBaseStruct storage gives false.
    /// </summary>
    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class IsNotTimerCounterStruct : FSharpFunc<IStorage, bool>
    {
      internal static readonly ExportModule.IsNotTimerCounterStruct Instance;

      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal IsNotTimerCounterStruct()
      {
      }

      public override bool Invoke(IStorage f)
      {
        return !(f is TimerModule.TimerCounterBaseStruct);
      }

      [CompilerGenerated]
      static IsNotTimerCounterStruct()
      {
        ExportModule.IsNotTimerCounterStruct.Instance = new ExportModule.IsNotTimerCounterStruct();
      }
    }

    /// <summary>
    /// Like StorageName, this needs the storage to implement INamed, or the cast throws.
    /// </summary>
    [CompilerGenerated]
    [Serializable]
    internal sealed class TagName : FSharpFunc<IStorage, string>
    {
      internal static readonly ExportModule.TagName Instance;

      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal TagName()
      {
      }

      public override string Invoke(IStorage v)
      {
        return ((INamed) v).Name;
      }

      [CompilerGenerated]
      static TagName()
      {
        ExportModule.TagName.Instance = new ExportModule.TagName();
      }
    }

    /// <summary>
    /// Maps a storage to the bytes its Address covers by way of byteOffsetsOf, so a storage whose
    /// address cannot be parsed goes down the same path.
    /// </summary>
    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class ByteOffsetsOfStorage : FSharpFunc<IStorage, FSharpList<int>>
    {
      internal static readonly ExportModule.ByteOffsetsOfStorage Instance;

      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal ByteOffsetsOfStorage()
      {
      }

      public override FSharpList<int> Invoke(IStorage f)
      {
        return ExportModule.byteOffsetsOf(f.Address);
      }

      [CompilerGenerated]
      static ByteOffsetsOfStorage()
      {
        ExportModule.ByteOffsetsOfStorage.Instance = new ExportModule.ByteOffsetsOfStorage();
      }
    }

    /// <summary>
    /// Stateless test for the ActivePou case of PouGen; it is written as a static class, so there
    /// is no shared instance to pass around.
    /// </summary>
    [CompilerGenerated]
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    internal static class IsActivePou
    {
      internal static bool Invoke(PouGen f)
      {
        return f is PouGen.ActivePou;
      }
    }

    /// <summary>
    /// Stateless test for the DevicePou case of PouGen.
    /// </summary>
    [CompilerGenerated]
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    internal static class IsDevicePou
    {
      internal static bool Invoke(PouGen f)
      {
        return f is PouGen.DevicePou;
      }
    }

    /// <summary>
    /// Stateless test for the ExternalPou case of PouGen.
    /// </summary>
    [CompilerGenerated]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    [SpecialName]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal static class IsExternalPou
    {
      internal static bool Invoke(PouGen f)
      {
        return f is PouGen.ExternalPou;
      }
    }

    /// <summary>
    /// Last step of the curried adapter: holds the function that takes a sequence, and accepts an
    /// F# list in its place.
    /// </summary>
    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class InvokeWithPouList : FSharpFunc<FSharpList<PouGen>, XgiPOUParams>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<IEnumerable<PouGen>, XgiPOUParams> clo2;

      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal InvokeWithPouList(FSharpFunc<IEnumerable<PouGen>, XgiPOUParams> clo2)
      {
        this.clo2 = clo2;
      }

      /// <summary>
      /// An F# list already implements IEnumerable, so the upcast passes the same list object on
      /// with no copying.
      /// </summary>
      public override XgiPOUParams Invoke(FSharpList<PouGen> arg20)
      {
        return this.clo2.Invoke((IEnumerable<PouGen>) arg20);
      }
    }

    /// <summary>
    /// Middle step of the adapter: takes the task name and wraps the resulting function so it
    /// accepts an F# list.
    /// </summary>
    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class ApplyTaskName : FSharpFunc<string, FSharpFunc<FSharpList<PouGen>, XgiPOUParams>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<string, FSharpFunc<IEnumerable<PouGen>, XgiPOUParams>> clo1;

      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal ApplyTaskName(FSharpFunc<string, FSharpFunc<IEnumerable<PouGen>, XgiPOUParams>> clo1)
      {
        this.clo1 = clo1;
      }

      /// <summary>
      /// Applies the task name first and only then wraps the result, keeping the pouName, then
      /// taskName, then POU list order.
      /// </summary>
      public override FSharpFunc<FSharpList<PouGen>, XgiPOUParams> Invoke(string arg10)
      {
        FSharpFunc<IEnumerable<PouGen>, XgiPOUParams> clo2 = this.clo1.Invoke(arg10);
        return new ExportModule.InvokeWithPouList(clo2);
      }
    }

    /// <summary>
    /// Outer step of the adapter, which turns a getXgiPOUParams that takes sequences into one
    /// taking pouName, taskName and an F# list of PouGen.
    /// </summary>
    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class ApplyPouName : FSharpFunc<string, FSharpFunc<string, FSharpFunc<FSharpList<PouGen>, XgiPOUParams>>>
    {
      public FSharpFunc<string, FSharpFunc<string, FSharpFunc<IEnumerable<PouGen>, XgiPOUParams>>> getXgiPOUParams;

      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal ApplyPouName(FSharpFunc<string, FSharpFunc<string, FSharpFunc<IEnumerable<PouGen>, XgiPOUParams>>> getXgiPOUParams)
      {
        this.getXgiPOUParams = getXgiPOUParams;
      }

      /// <summary>
      /// Applies the POU name to the wrapped function and defers the task name to ApplyTaskName.
      /// </summary>
      public override FSharpFunc<string, FSharpFunc<FSharpList<PouGen>, XgiPOUParams>> Invoke(string arg00)
      {
        FSharpFunc<string, FSharpFunc<IEnumerable<PouGen>, XgiPOUParams>> clo1 = this.getXgiPOUParams.Invoke(arg00);
        return (FSharpFunc<string, FSharpFunc<FSharpList<PouGen>, XgiPOUParams>>) new ExportModule.ApplyTaskName((FSharpFunc<string, FSharpFunc<IEnumerable<PouGen>, XgiPOUParams>>) clo1);
      }
    }

    /// <summary>
    /// Pairs a storage with its INamed name, such as (a, storage), which is useful for keying
    /// storages by name.
    /// </summary>
    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class NameStoragePair : FSharpFunc<IStorage, Tuple<string, IStorage>>
    {
      internal static readonly ExportModule.NameStoragePair Instance;

      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal NameStoragePair()
      {
      }

      public override Tuple<string, IStorage> Invoke(IStorage t)
      {
        return new Tuple<string, IStorage>(((INamed) t).Name, t);
      }

      [CompilerGenerated]
      static NameStoragePair()
      {
        ExportModule.NameStoragePair.Instance = new ExportModule.NameStoragePair();
      }
    }

    /// <summary>
    /// Drops the comment from a CommentedStatement and keeps only its Statement.
    /// </summary>
    [CompilerGenerated]
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    internal static class StatementOf
    {
      internal static Statement Invoke(CommentedStatement s)
      {
        return s.Statement;
      }
    }

    /// <summary>
    /// Prunes a global storage set of bool tags whose keys are not in usedTagNames, going one
    /// key/value pair per call.
    /// </summary>
    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class RemoveUnusedTag : FSharpFunc<KeyValuePair<string, IStorage>, Unit>
    {
      public Engine.Core.Interface.Storages globalStorage;
      public IDictionary<string, IStorage> usedTagNames;

      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal RemoveUnusedTag(Engine.Core.Interface.Storages globalStorage, IDictionary<string, IStorage> usedTagNames)
      {
        this.globalStorage = globalStorage;
        this.usedTagNames = usedTagNames;
      }

      /// <summary>
      /// Always returns unit; its only effect is the possible removal from globalStorage.
      /// </summary>
      public override Unit Invoke(KeyValuePair<string, IStorage> tagKV)
      {
        // Tags whose key appears in usedTagNames are always kept, whatever their type or kind.
        if (!this.usedTagNames.ContainsKey(tagKV.Key))
        {
          Type type = tagKV.Value.DataType;
          // bool is not a generic type, so the generic-definition step below leaves the type
          // unchanged and the test is a plain comparison with bool.
          Type genericTypeDefinition = typeof (bool);
          if (genericTypeDefinition.IsGenericType)
            genericTypeDefinition = genericTypeDefinition.GetGenericTypeDefinition();
          if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, genericTypeDefinition))
          {
            IStorage storage = tagKV.Value;
            // A null result is None from tryGetEnumValue for this tag's TagKind as a VariableTag;
            // only then is the tag removed, so tags with a VariableTag kind stay even when unused.
            if ((object) DU.tryGetEnumValue<TagKindList.VariableTag>(storage.TagKind) == null)
            {
              // Removal is by key from the captured global storage set, the same key that was
              // looked up in usedTagNames.
              this.globalStorage.Remove(tagKV.Key);
              return (Unit) null;
            }
          }
        }
        return (Unit) null;
      }
    }

    /// <summary>
    /// Public wrapper that exposes the export to callers who do not work with F# option types.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public class ExportModuleExt
    {
      /// <summary>
      /// Takes the system, an output path and an optional template XML path as a plain string.
      /// </summary>
      public static void ExportXMLforXGI(Engine.Core.CoreModule.DsSystem system, string path, string tempLSISxml)
      {
        Engine.Core.CoreModule.DsSystem system2 = system;
        string path2 = path;
        // A null or empty tempLSISxml becomes None, and any other value becomes Some(tempLSISxml),
        // before the call is passed on to exportXMLforXGI.
        ExportModule.exportXMLforXGI(system2, path2, StringExtModule.isNullOrEmpty(tempLSISxml) ? null : FSharpOption<string>.Some(tempLSISxml));
      }
    }
  }
}
