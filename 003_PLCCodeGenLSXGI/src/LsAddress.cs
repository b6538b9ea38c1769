using System.Collections.Generic;
using System.Text.RegularExpressions;
using Microsoft.FSharp.Core;

namespace PLC.CodeGen.LSXGI
{
    public static class PLCHwModel
    {
        public enum DataType { Bit, Byte, Word, DWord, LWord }

        /// <summary>Bytes a value of the type takes; a bit takes the byte that holds it.</summary>
        public static int getByteLength(DataType type) =>
            type == DataType.Bit ? 1 : new Dictionary<DataType, int> { [DataType.Byte] = 1, [DataType.Word] = 2, [DataType.DWord] = 4, [DataType.LWord] = 8 }[type];

        public static int getBitLength(DataType type) => type == DataType.Bit ? 1 : 8 * getByteLength(type);
    }

    public static class LsTagInfoImpl
    {
        /// <summary>What an LS address holds and the offset of its first bit in its area.</summary>
        public class LsTagInfo
        {
            public LsTagInfo(PLCHwModel.DataType dataType, int bitOffset) { DataType = dataType; BitOffset = bitOffset; }
            public PLCHwModel.DataType DataType { get; }
            public int BitOffset { get; }
        }
    }

    public static class LSEAddressPattern
    {
        static readonly Regex memory = new Regex(@"^%M([XBWDL])(\d+)$");
        static readonly Regex io = new Regex(@"^%[IQ]X(\d+)\.(\d+)\.(\d+)$");
        static readonly Dictionary<string, PLCHwModel.DataType> types = new Dictionary<string, PLCHwModel.DataType>
        {
            ["X"] = PLCHwModel.DataType.Bit, ["B"] = PLCHwModel.DataType.Byte, ["W"] = PLCHwModel.DataType.Word,
            ["D"] = PLCHwModel.DataType.DWord, ["L"] = PLCHwModel.DataType.LWord,
        };

        /// <summary>
        /// Parses %MX/%MB/%MW/%MD/%ML{n} and %IX/%QX{base}.{slot}.{bit} (16 slots a base, 64 points a
        /// slot); None for any other text, or when bitSize is given and the address holds another size.
        /// </summary>
        public static FSharpOption<LsTagInfoImpl.LsTagInfo> __n23f7d584dd7f14674e96c3c9(FSharpOption<int> bitSize, string address)
        {
            LsTagInfoImpl.LsTagInfo info = null;
            var m = memory.Match(address ?? "");
            var i = io.Match(address ?? "");
            if (m.Success)
            {
                var type = types[m.Groups[1].Value];
                info = new LsTagInfoImpl.LsTagInfo(type, int.Parse(m.Groups[2].Value) * PLCHwModel.getBitLength(type));
            }
            else if (i.Success)
                info = new LsTagInfoImpl.LsTagInfo(PLCHwModel.DataType.Bit,
                    (int.Parse(i.Groups[1].Value) * 16 + int.Parse(i.Groups[2].Value)) * 64 + int.Parse(i.Groups[3].Value));
            if (info == null || bitSize != null && PLCHwModel.getBitLength(info.DataType) != bitSize.Value)
                return null;
            return FSharpOption<LsTagInfoImpl.LsTagInfo>.Some(info);
        }
    }
}
