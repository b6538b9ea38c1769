/*
 * Turns a DS system into an LS XGI project file. exportXMLforXGI loads the system's statements
 * into a global storage set and runs checkAddresses over it. It then drops tags that no statement
 * uses and groups the generators into up to three programs by POU kind. Those programs go to
 * XgiXml.GenerateXml together with the storages. checkAddresses must follow LoadStatements, since
 * it inspects the storages that call fills, and it runs before the file is written.
 */
namespace Engine.CodeGenPLC
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Linq;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Collections;
  using Engine.Core.Interface;
  using Dual.Common.Core.FS;
  using global::PLC.CodeGen.LSXGI;
  using static Engine.CodeGenCPU.CpuLoader;
  using static Engine.Core.ExpressionModule;
  using static global::PLC.CodeGen.LSXGI.POUParametersModule;

  public static partial class ExportModule
  {
    /// <summary>
    /// Every program built by exportXMLforXGI is placed under this task.
    /// </summary>
    public const string TaskName = "scan program";

    /// <summary>
    /// Fails listing each address that two or more storages share, and each memory byte that a
    /// byte, word or longer storage covers together with another storage.
    /// </summary>
    internal static void checkAddresses(Storages storages)
    {
      // Storages dropped by these three filters can never be reported as sharing an address.
      var addressed = storages.Values.Where(HasAddress.Instance.Invoke).Where(IsNotPlaceholderAddress.Instance.Invoke).Where(IsNotTimerCounter.Instance.Invoke);
      // Each address group becomes (address, storages). Only the groups HasMultipleStorages keeps
      // are formatted, one line each, so two storages at the same address give one line for that
      // address.
      var duplicates = addressed.GroupBy(AddressOf.Instance.Invoke).Select(g => Tuple.Create(g.Key, g.ToArray()))
        .Where(HasMultipleStorages.Instance.Invoke).Select(FormatDuplicateAddress.Instance.Invoke).ToArray();
      // Every clash is collected first, so one failure lists them all rather than stopping at the
      // first.
      if (duplicates.Any())
        Log4NetWrapper.failwithlog<Unit>("Storages share an address:\r\n" + string.Join("\r\n", duplicates));

      // Flattens each memory storage into one (byte offset, storage) pair per byte offset
      // ByteOffsetsOfStorage yields, so storages of different sizes can be compared byte by byte.
      var memory = storages.Values.Where(IsMemoryAddress.Instance.Invoke).Where(IsNotTimerCounterStruct.Instance.Invoke)
        .SelectMany(s => ByteOffsetsOfStorage.Instance.Invoke(s).Select(b => (b, s))).ToArray();
      // A byte is reported only when two or more storages cover it and at least one is not a %MX
      // bit. Several bits sharing a byte pass, but adding a %MB in that byte lists the byte with
      // every storage there.
      var overlaps = memory.GroupBy(x => x.b)
        .Where(g => g.Count() > 1 && g.Any(x => !x.s.Address.StartsWith("%MX")))
        .Select(g => $"  byte {g.Key}: {string.Join(", ", g.Select(x => TagName.Instance.Invoke(x.s)))}").ToArray();
      if (overlaps.Any())
        Log4NetWrapper.failwithlog<Unit>("Memory storages overlap:\r\n" + string.Join("\r\n", overlaps));
    }

    /// <summary>
    /// Writes the LS XGI project XML of the system to path: its tags (unused inner tags dropped)
    /// and one program a POU kind, into the template's Configuration when one is given.
    /// </summary>
    public static void exportXMLforXGI(Engine.Core.CoreModule.DsSystem system, string path, FSharpOption<string> tempLSISxml)
    {
      var globalStorages = new Storages();
      var localStorages = new Storages();
      var pouGens = ListModule.OfSeq(LoadStatements(system, globalStorages));
      // This runs before unused tags are removed, so clashes among tags no statement uses are
      // still reported.
      checkAddresses(globalStorages);

      // Every distinct storage any statement refers to, keyed by the first item of each pair; a
      // repeated key makes ToDictionary throw.
      var used = pouGens.SelectMany(p => p.CommentedStatements).Select(StatementOf.Invoke).SelectMany(s => s.Storages)
        .Distinct().Select(NameStoragePair.Instance.Invoke).ToDictionary(t => t.Item1, t => t.Item2);
      var removeUnused = new RemoveUnusedTag(globalStorages, used);
      // The loop walks a copy, so removeUnused can remove entries from globalStorages during it.
      foreach (var tag in globalStorages.ToArray())
        removeUnused.Invoke(tag);

      var getXgiPOUParams = new ApplyPouName(new GetXgiPOUParams(globalStorages, localStorages));
      // The array order sets the program order: Active, Device, then External. A generator
      // matching no predicate ends up in no program.
      var kinds = new (string suffix, Func<PouGen, bool> isKind)[] { ("Active", IsActivePou.Invoke), ("Device", IsDevicePou.Invoke), ("External", IsExternalPou.Invoke) };
      // Kinds with no generators get no program. Each program is named {system}_{suffix}, for
      // example Line1_Active.
      var pous = kinds.Select(k => (k.suffix, gens: ListModule.OfSeq(pouGens.Where(k.isKind))))
        .Where(k => !k.gens.IsEmpty)
        .Select(k => getXgiPOUParams.Invoke($"{system.Name}_{k.suffix}").Invoke(TaskName).Invoke(k.gens)).ToArray();
      File.WriteAllText(path, XgiXml.GenerateXml(globalStorages, pous, tempLSISxml));
    }

    internal sealed partial class XgiPOUParamsClosure
    {
      public override XgiPOUParams Invoke(IEnumerable<PouGen> pouGens)
      {
        // Flattens the statements of all given generators, in their order, into one program's
        // statement array.
        return new XgiPOUParams(this.pouName, this.taskName, this.localStorages, pouGens.SelectMany(p => p.CommentedStatements).ToArray());
      }
    }
  }
}
