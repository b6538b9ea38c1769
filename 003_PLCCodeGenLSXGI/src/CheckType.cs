/*
 * Flag set of data-type and operand kinds, one bit per member, so several kinds can be combined
 * with bitwise OR and tested with masks or HasFlag.
 */
using System;

namespace PLC.CodeGen.LSXGI
{
    [Serializable]
    [Flags]
    public enum CheckType : int
    {
        BOOL = 0x1,
        BYTE = 0x2,
        WORD = 0x4,
        DWORD = 0x8,
        LWORD = 0x10,
        SINT = 0x20,
        INT = 0x40,
        DINT = 0x80,
        LINT = 0x100,
        USINT = 0x200,
        UINT = 0x400,
        UDINT = 0x800,
        ULINT = 0x1000,
        REAL = 0x2000,
        LREAL = 0x4000,
        TIME = 0x8000,
        DATE = 0x10000,
        TOD = 0x20000,
        DT = 0x40000,
        STRING = 0x80000,
        WSTRING = 0x100000,
        CONSTANT = 0x200000,
        ARRAY = 0x400000,
        STRUCTURE = 0x800000,
        FBINSTANCE = 0x1000000,
        ANYARRAY = 0x2000000,
        ONLYDIRECTVAR = 0x4000000,
        NIBBLE = 0x8000000,
        SAFEBOOL = 0x10000000,
        ONLYCONSTANT = 0x20000000,
        ARRAYSIZE = 0x40000000,
        /// <summary>
        /// ~0x7fffffff is bit 31, the sign bit, so this member equals int.MinValue and is the only
        /// negative value.
        /// </summary>
        POINTER = ~0x7fffffff,
    }
}
