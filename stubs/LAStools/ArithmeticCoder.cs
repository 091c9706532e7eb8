// Stand-in for LAStools' LASzip arithmetic coder (ArithmeticBitModel, ArithmeticModel, ArithmeticDecoder,
// ArithmeticEncoder): outside code that can't be had here, linked into LASlib_CLI as the original was.
// Only the members LASlib_CLI's Module1 calls. Blocks keep LASzip's field layout; a byte stream (ByteStreamIn,
// ByteStreamOut) is a block whose first field is the GCHandle of a System.IO.Stream.
using System;
using System.IO;
using System.Runtime.InteropServices;

internal partial class Module1
{
    private const uint MinLength = 0x01000000u;
    private const int BufferSize = 4096;

    // ArithmeticBitModel(): an equiprobable bit model.
    internal static unsafe ArithmeticBitModel* ConstructBitModel(ArithmeticBitModel* model)
    {
        BitModelInit(model);
        return model;
    }

    // ArithmeticBitModel::init: update_cycle, bits_until_update, bit_0_prob, bit_0_count, bit_count.
    internal static unsafe void BitModelInit(ArithmeticBitModel* model)
    {
        uint* fields = (uint*)model;
        fields[0] = fields[1] = 4;
        fields[2] = 1u << 12;
        fields[3] = 1;
        fields[4] = 2;
    }

    // ArithmeticModel(symbols, compress): no tables until init.
    internal static unsafe ArithmeticModel* ConstructModel(ArithmeticModel* model, uint symbols, int compress)
    {
        *(uint**)model = null;
        ModelFields(model)[3] = symbols;
        ModelFields(model)[7] = (uint)compress;
        return model;
    }

    // Pointers distribution, symbol_count, decoder_table; then total_count, update_cycle, symbols_until_update,
    // symbols, last_symbol, table_size, table_shift, compress.
    private static unsafe uint* ModelFields(ArithmeticModel* model)
    {
        return (uint*)((byte*)model + 24);
    }

    // ArithmeticModel::init: tables on first use, counts from the table (or all 1), distribution computed.
    internal static unsafe int ModelInit(ArithmeticModel* model, uint* table)
    {
        uint** tables = (uint**)model;
        uint* fields = ModelFields(model);
        uint symbols = fields[3];
        if (tables[0] == null)
        {
            if (symbols < 2 || symbols > 1 << 11)
            {
                return -1;
            }
            fields[4] = symbols - 1;
            fields[5] = fields[6] = 0;
            if (fields[7] == 0 && symbols > 16)
            {
                int bits = 3;
                while (symbols > 1u << (bits + 2))
                {
                    bits++;
                }
                fields[5] = 1u << bits;
                fields[6] = (uint)(15 - bits);
            }
            tables[0] = (uint*)NativeNew(4ul * (2 * symbols + (fields[5] != 0 ? fields[5] + 2 : 0)));
            tables[1] = tables[0] + symbols;
            tables[2] = fields[5] != 0 ? tables[0] + 2 * symbols : null;
        }
        fields[0] = 0;
        fields[1] = symbols;
        for (uint k = 0; k < symbols; k++)
        {
            tables[1][k] = table != null ? table[k] : 1;
        }
        UpdateModel(model);
        fields[2] = fields[1] = (symbols + 6) >> 1;
        return 0;
    }

    // ArithmeticModel::update: halve the counts past the maximum, cumulative distribution, decoder table.
    private static unsafe void UpdateModel(ArithmeticModel* model)
    {
        uint** tables = (uint**)model;
        uint* fields = ModelFields(model);
        uint symbols = fields[3];
        bool decoderTable = fields[7] == 0 && fields[5] != 0;
        if ((fields[0] += fields[1]) > 1u << 15)
        {
            fields[0] = 0;
            for (uint n = 0; n < symbols; n++)
            {
                fields[0] += tables[1][n] = (tables[1][n] + 1) >> 1;
            }
        }
        uint scale = 0x80000000u / fields[0], sum = 0, s = 0;
        for (uint k = 0; k < symbols; k++)
        {
            tables[0][k] = (scale * sum) >> 16;
            sum += tables[1][k];
            for (uint w = tables[0][k] >> (int)fields[6]; decoderTable && s < w; )
            {
                tables[2][++s] = k - 1;
            }
        }
        if (decoderTable)
        {
            tables[2][0] = 0;
            while (s <= fields[5])
            {
                tables[2][++s] = symbols - 1;
            }
        }
        fields[1] = Math.Min((5 * fields[1]) >> 2, (symbols + 6) << 3);
        fields[2] = fields[1];
    }

    // ArithmeticDecoder::readShort (instream, value, length): 16 raw bits, refilling from the stream.
    internal static unsafe uint ReadShort(ArithmeticDecoder* decoder)
    {
        uint* state = (uint*)((byte*)decoder + 8);
        uint symbol = state[0] / (state[1] >>= 16);
        state[0] -= state[1] * symbol;
        if (state[1] < MinLength)
        {
            Stream input = StreamOf(*(IntPtr*)decoder);
            do
            {
                int next = input.ReadByte();
                if (next < 0)
                {
                    throw new EndOfStreamException();
                }
                state[0] = (state[0] << 8) | (uint)next;
            }
            while ((state[1] <<= 8) < MinLength);
        }
        if (symbol >= 1u << 16)
        {
            throw new InvalidDataException("arithmetic decoder: symbol out of range");
        }
        return symbol;
    }

    // ArithmeticEncoder::writeShort (outstream, outbuffer, endbuffer, outbyte, endbyte, base, length).
    internal static unsafe void WriteShort(ArithmeticEncoder* encoder, ushort symbol)
    {
        byte** buffer = (byte**)encoder;
        uint* state = (uint*)((byte*)encoder + 40);
        uint start = state[0];
        state[0] += symbol * (state[1] >>= 16);
        if (start > state[0])
        {
            byte* p = (buffer[3] == buffer[1] ? buffer[2] : buffer[3]) - 1;
            while (*p == 0xFF)
            {
                *p = 0;
                p = (p == buffer[1] ? buffer[2] : p) - 1;
            }
            ++*p;
        }
        while (state[1] < MinLength)
        {
            *buffer[3]++ = (byte)(state[0] >> 24);
            if (buffer[3] == buffer[4])
            {
                if (buffer[3] == buffer[2])
                {
                    buffer[3] = buffer[1];
                }
                byte[] half = new byte[BufferSize];
                Marshal.Copy((IntPtr)buffer[3], half, 0, BufferSize);
                StreamOf((IntPtr)buffer[0]).Write(half, 0, BufferSize);
                buffer[4] = buffer[3] + BufferSize;
            }
            state[0] <<= 8;
            state[1] <<= 8;
        }
    }

    private static unsafe Stream StreamOf(IntPtr stream)
    {
        return (Stream)GCHandle.FromIntPtr(*(IntPtr*)stream).Target;
    }
}
