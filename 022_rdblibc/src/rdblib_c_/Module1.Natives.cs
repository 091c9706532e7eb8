using System;
using System.IO;
using System.Runtime.InteropServices;
using riegl.rdb;

// Bodies of the natives RDBLibReader calls: the project's reader class mvz over the RIEGL RDB library. The
// 288-byte block holds at offset 0 the GCHandle of its Reader. A reader never constructed (null block) or
// whose file did not open answers 0 and false.
internal partial class NativeMethods
{
    private sealed class Reader
    {
        internal Pointcloud Cloud;
        internal double[] Bounds = new double[6];
        internal long PointsRead;
        internal double[][] Block = new double[0][];
        internal int Current;
    }

    private static unsafe Reader Of(mvz* reader)
    {
        return reader == null ? null : (Reader)GCHandle.FromIntPtr(*(IntPtr*)reader).Target;
    }

    // the current point's value: the attribute's first value moved by offset
    private static unsafe double Value(mvz* reader, string attribute, int offset)
    {
        Reader state = Of(reader);
        return state.Block[state.Current][state.Cloud.Column(attribute) + offset];
    }

    internal static unsafe partial void* Allocate(ulong size)
    {
        byte* memory = (byte*)Marshal.AllocHGlobal((IntPtr)(long)size);
        for (ulong i = 0; i < size; i++)
        {
            memory[i] = 0;
        }
        return memory;
    }

    internal static unsafe partial void Free(void* memory, ulong size)
    {
        Marshal.FreeHGlobal((IntPtr)memory);
    }

    internal static unsafe partial mvz* Construct(mvz* reader)
    {
        *(IntPtr*)reader = GCHandle.ToIntPtr(GCHandle.Alloc(new Reader()));
        return reader;
    }

    // opens the file: its points and attributes, the bounding box min x, y, z, max x, y, z; nothing read yet
    internal static unsafe partial bool Open(mvz* reader, sbyte* path)
    {
        Reader state = Of(reader);
        try
        {
            state.Cloud = new Pointcloud(Marshal.PtrToStringAnsi((IntPtr)path));
        }
        catch (IOException)
        {
            return false;
        }
        state.Cloud.Minimum.CopyTo(state.Bounds, 0);
        state.Cloud.Maximum.CopyTo(state.Bounds, 3);
        return true;
    }

    internal static unsafe partial long GetTotalPoints(mvz* reader) => Of(reader)?.Cloud?.PointCount ?? 0;
    internal static unsafe partial long GetPointsRead(mvz* reader) => Of(reader)?.PointsRead ?? 0;
    internal static unsafe partial double GetBound0(mvz* reader) => Of(reader)?.Bounds[0] ?? 0.0;
    internal static unsafe partial double GetBound1(mvz* reader) => Of(reader)?.Bounds[1] ?? 0.0;
    internal static unsafe partial double GetBound2(mvz* reader) => Of(reader)?.Bounds[2] ?? 0.0;
    internal static unsafe partial double GetBound3(mvz* reader) => Of(reader)?.Bounds[3] ?? 0.0;
    internal static unsafe partial double GetBound4(mvz* reader) => Of(reader)?.Bounds[4] ?? 0.0;
    internal static unsafe partial double GetBound5(mvz* reader) => Of(reader)?.Bounds[5] ?? 0.0;
    internal static unsafe partial bool HasColor(mvz* reader) => Of(reader)?.Cloud?.Column("rgb") >= 0;
    internal static unsafe partial bool HasIntensity(mvz* reader) => Of(reader)?.Cloud?.Column("intensity") >= 0;
    internal static unsafe partial bool HasCategory(mvz* reader) => Of(reader)?.Cloud?.Column("class") >= 0;
    internal static unsafe partial bool HasTimeStamp(mvz* reader) => Of(reader)?.Cloud?.Column("timestamp") >= 0;

    // reads the next block of up to count points; false when none is left
    internal static unsafe partial bool BeginRead(mvz* reader, int count)
    {
        Reader state = Of(reader);
        if (state?.Cloud == null)
        {
            return false;
        }
        state.Block = state.Cloud.Next(count);
        state.Current = -1;
        state.PointsRead += state.Block.Length;
        return state.Block.Length > 0;
    }

    // moves to the block's next point; false at the block's end
    internal static unsafe partial bool NextPoint(mvz* reader)
    {
        Reader state = Of(reader);
        return state != null && ++state.Current < state.Block.Length;
    }

    internal static unsafe partial double GetX(mvz* reader) => Value(reader, "xyz", 0);
    internal static unsafe partial double GetY(mvz* reader) => Value(reader, "xyz", 1);
    internal static unsafe partial double GetZ(mvz* reader) => Value(reader, "xyz", 2);
    internal static unsafe partial byte GetRed(mvz* reader) => (byte)Value(reader, "rgb", 0);
    internal static unsafe partial byte GetGreen(mvz* reader) => (byte)Value(reader, "rgb", 1);
    internal static unsafe partial byte GetBlue(mvz* reader) => (byte)Value(reader, "rgb", 2);
    internal static unsafe partial double GetIntensity(mvz* reader) => Value(reader, "intensity", 0);
    internal static unsafe partial byte GetCategory(mvz* reader) => (byte)Value(reader, "class", 0);
    internal static unsafe partial double GetTimeStamp(mvz* reader) => Value(reader, "timestamp", 0);
}
