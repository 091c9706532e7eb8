using System;
using System.IO;
using System.Runtime.InteropServices;
using riegl.rdb;

// Bodies of the natives RDBLibReader calls: the project's reader class RDBLibReaderNative over the RIEGL RDB
// library. The 288-byte block holds at offset 0 the GCHandle of its Reader. A reader never constructed (null
// block) or whose file did not open answers 0 and false.
internal partial class NativeMethods
{
    private sealed class Reader
    {
        internal Pointcloud Cloud;
        /// <summary>
        /// The bounds hold min x, y, z at 0 to 2 and max x, y, z at 3 to 5, and stay 0 until Open
        /// succeeds.
        /// </summary>
        internal double[] Bounds = new double[6];
        internal long PointsRead;
        internal double[][] Block = new double[0][];
        /// <summary>
        /// This is -1 after BeginRead, so the first NextPoint lands on point 0.
        /// </summary>
        internal int Current;
    }

    private static unsafe Reader Of(RDBLibReaderNative* reader)
    {
        // A null block gives null, so the getters fall back to 0 or false. A non-null block must
        // hold a live handle from Construct.
        return reader == null ? null : (Reader)GCHandle.FromIntPtr(*(IntPtr*)reader).Target;
    }

    // the current point's value: the attribute's first value moved by offset
    private static unsafe double Value(RDBLibReaderNative* reader, string attribute, int offset)
    {
        Reader state = Of(reader);
        // Column gives the attribute's first column. For example, xyz with offset 2 reads column
        // Column("xyz") + 2.
        return state.Block[state.Current][state.Cloud.Column(attribute) + offset];
    }

    internal static unsafe partial void* NativeNew(ulong size)
    {
        // The memory is zero-filled, so every byte of a new block starts at 0 before Construct
        // writes the handle.
        byte* memory = (byte*)Marshal.AllocHGlobal((IntPtr)(long)size);
        for (ulong i = 0; i < size; i++)
        {
            memory[i] = 0;
        }
        return memory;
    }

    internal static unsafe partial void NativeDelete(void* memory, ulong size)
    {
        Marshal.FreeHGlobal((IntPtr)memory);
    }

    internal static unsafe partial RDBLibReaderNative* Construct(RDBLibReaderNative* reader)
    {
        *(IntPtr*)reader = GCHandle.ToIntPtr(GCHandle.Alloc(new Reader()));
        return reader;
    }

    // opens the file: its points and attributes, the bounding box min x, y, z, max x, y, z; nothing read yet
    internal static unsafe partial bool Open(RDBLibReaderNative* reader, sbyte* path)
    {
        Reader state = Of(reader);
        try
        {
            state.Cloud = new Pointcloud(Marshal.PtrToStringAnsi((IntPtr)path));
        }
        catch (IOException)
        {
            // Only IOException is caught, and it leaves Cloud null, so later calls answer 0 and
            // false. Other exceptions pass through.
            return false;
        }
        state.Cloud.Minimum.CopyTo(state.Bounds, 0);
        state.Cloud.Maximum.CopyTo(state.Bounds, 3);
        return true;
    }

    internal static unsafe partial long GetTotalPoints(RDBLibReaderNative* reader) => Of(reader)?.Cloud?.PointCount ?? 0;
    internal static unsafe partial long GetPointsRead(RDBLibReaderNative* reader) => Of(reader)?.PointsRead ?? 0;
    internal static unsafe partial double GetMinX(RDBLibReaderNative* reader) => Of(reader)?.Bounds[0] ?? 0.0;
    internal static unsafe partial double GetMinY(RDBLibReaderNative* reader) => Of(reader)?.Bounds[1] ?? 0.0;
    internal static unsafe partial double GetMinZ(RDBLibReaderNative* reader) => Of(reader)?.Bounds[2] ?? 0.0;
    internal static unsafe partial double GetMaxX(RDBLibReaderNative* reader) => Of(reader)?.Bounds[3] ?? 0.0;
    internal static unsafe partial double GetMaxY(RDBLibReaderNative* reader) => Of(reader)?.Bounds[4] ?? 0.0;
    internal static unsafe partial double GetMaxZ(RDBLibReaderNative* reader) => Of(reader)?.Bounds[5] ?? 0.0;
    /// <summary>
    /// A missing reader or cloud gives null, and null &gt;= 0 is false, so the answer is false.
    /// </summary>
    internal static unsafe partial bool HasColor(RDBLibReaderNative* reader) => Of(reader)?.Cloud?.Column("rgb") >= 0;
    internal static unsafe partial bool HasIntensity(RDBLibReaderNative* reader) => Of(reader)?.Cloud?.Column("intensity") >= 0;
    internal static unsafe partial bool HasCategory(RDBLibReaderNative* reader) => Of(reader)?.Cloud?.Column("class") >= 0;
    internal static unsafe partial bool HasTimeStamp(RDBLibReaderNative* reader) => Of(reader)?.Cloud?.Column("timestamp") >= 0;

    // reads the next block of up to count points; false when none is left
    internal static unsafe partial bool BeginRead(RDBLibReaderNative* reader, int count)
    {
        Reader state = Of(reader);
        if (state?.Cloud == null)
        {
            return false;
        }
        // Next returns at most count points. PointsRead adds what was actually returned, so the
        // last block may be short.
        state.Block = state.Cloud.Next(count);
        state.Current = -1;
        state.PointsRead += state.Block.Length;
        return state.Block.Length > 0;
    }

    // moves to the block's next point; false at the block's end
    internal static unsafe partial bool NextPoint(RDBLibReaderNative* reader)
    {
        Reader state = Of(reader);
        // The increment happens even at the block's end, so NextPoint keeps answering false until
        // the next BeginRead.
        return state != null && ++state.Current < state.Block.Length;
    }

    internal static unsafe partial double GetX(RDBLibReaderNative* reader) => Value(reader, "xyz", 0);
    internal static unsafe partial double GetY(RDBLibReaderNative* reader) => Value(reader, "xyz", 1);
    internal static unsafe partial double GetZ(RDBLibReaderNative* reader) => Value(reader, "xyz", 2);
    /// <summary>
    /// Casting to byte drops any fractional part of the stored value.
    /// </summary>
    internal static unsafe partial byte GetRed(RDBLibReaderNative* reader) => (byte)Value(reader, "rgb", 0);
    internal static unsafe partial byte GetGreen(RDBLibReaderNative* reader) => (byte)Value(reader, "rgb", 1);
    internal static unsafe partial byte GetBlue(RDBLibReaderNative* reader) => (byte)Value(reader, "rgb", 2);
    internal static unsafe partial double GetIntensity(RDBLibReaderNative* reader) => Value(reader, "intensity", 0);
    internal static unsafe partial byte GetCategory(RDBLibReaderNative* reader) => (byte)Value(reader, "class", 0);
    internal static unsafe partial double GetTimeStamp(RDBLibReaderNative* reader) => Value(reader, "timestamp", 0);
}
