namespace Engine.Core
{
    public static class DsDataType
    {
        /// <summary>The unsigned block sizes; each value is its size in bits.</summary>
        public enum DataType
        {
            DuUINT8 = 8,
            DuUINT16 = 16,
            DuUINT32 = 32,
            DuUINT64 = 64,
        }
    }
}
