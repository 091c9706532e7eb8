using System;
using System.Runtime.InteropServices;

// The native half of ReCapLib: memory release and the members of the ReCap project reader (264-byte block),
// scan reader (192-byte block) and scan writer (32-byte block). Nothing in the part opens a project or scan,
// so these only act on the state the blocks themselves hold (laid out as ReaderState and WriterState).
internal static unsafe class Module1
{
    // project and scan reader: point count and position, scan count and the loaded scan, the attributes present
    private struct ReaderState
    {
        public long TotalPoints;
        public long CurrentPoint;
        public int TotalScans;
        public int CurrentScan;
        public bool HasColor;
        public bool HasIntensity;
        public bool HasTimeStamp;
    }

    // scan writer: points added since the last commit, points written
    private struct WriterState
    {
        public long PointsAdded;
        public long PointsWritten;
    }

    // delete[]
    internal static void a(void* memory)
    {
        Marshal.FreeHGlobal((IntPtr)memory);
    }

    // sized delete
    internal static void b(void* memory, ulong size)
    {
        Marshal.FreeHGlobal((IntPtr)memory);
    }

    internal static bool a(NativeBlock264* project) => ((ReaderState*)project)->HasTimeStamp;
    internal static bool b(NativeBlock264* project) => ((ReaderState*)project)->HasIntensity;
    internal static bool c(NativeBlock264* project) => ((ReaderState*)project)->HasColor;
    internal static long d(NativeBlock264* project) => ((ReaderState*)project)->CurrentPoint;
    internal static long e(NativeBlock264* project) => ((ReaderState*)project)->TotalPoints;
    internal static int f(NativeBlock264* project) => ((ReaderState*)project)->CurrentScan;
    internal static int g(NativeBlock264* project) => ((ReaderState*)project)->TotalScans;

    // LoadNextScan: moves to the next scan when one is left
    internal static bool h(NativeBlock264* project)
    {
        ReaderState* state = (ReaderState*)project;
        if (state->CurrentScan + 1 >= state->TotalScans)
        {
            return false;
        }
        state->CurrentScan++;
        return true;
    }

    // destructor
    internal static void i(NativeBlock264* project)
    {
        *(ReaderState*)project = default(ReaderState);
    }

    internal static bool a(NativeBlock192* scan) => ((ReaderState*)scan)->HasTimeStamp;
    internal static bool b(NativeBlock192* scan) => ((ReaderState*)scan)->HasIntensity;
    internal static bool c(NativeBlock192* scan) => ((ReaderState*)scan)->HasColor;
    internal static long d(NativeBlock192* scan) => ((ReaderState*)scan)->CurrentPoint;
    internal static long e(NativeBlock192* scan) => ((ReaderState*)scan)->TotalPoints;

    // destructor
    internal static void f(NativeBlock192* scan)
    {
        *(ReaderState*)scan = default(ReaderState);
    }

    // release without commit: the points added since the last commit are dropped
    internal static void a(NativeBlock32D* writer)
    {
        ((WriterState*)writer)->PointsAdded = 0;
    }

    // finish: the points added are committed
    internal static void b(NativeBlock32D* writer)
    {
        WriterState* state = (WriterState*)writer;
        state->PointsWritten += state->PointsAdded;
        state->PointsAdded = 0;
    }

    // destructor
    internal static void c(NativeBlock32D* writer)
    {
        *(WriterState*)writer = default(WriterState);
    }
}
