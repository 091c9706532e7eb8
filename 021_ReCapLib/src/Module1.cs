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

    // free of a buffer (NativeBuffer)
    internal static void FreeMemory(void* memory)
    {
        Marshal.FreeHGlobal((IntPtr)memory);
    }

    // sized delete
    internal static void NativeDelete(void* memory, ulong size)
    {
        Marshal.FreeHGlobal((IntPtr)memory);
    }

    /// <summary>
    /// The project block is read through the ReaderState layout. These getters only read fields,
    /// and after Destroy they answer 0 and false.
    /// </summary>
    internal static bool HasTimeStamp(NativeBlock264* project) => ((ReaderState*)project)->HasTimeStamp;
    internal static bool HasIntensity(NativeBlock264* project) => ((ReaderState*)project)->HasIntensity;
    internal static bool HasColor(NativeBlock264* project) => ((ReaderState*)project)->HasColor;
    internal static long CurrentPoint(NativeBlock264* project) => ((ReaderState*)project)->CurrentPoint;
    internal static long TotalPoints(NativeBlock264* project) => ((ReaderState*)project)->TotalPoints;
    internal static int CurrentScan(NativeBlock264* project) => ((ReaderState*)project)->CurrentScan;
    internal static int TotalScans(NativeBlock264* project) => ((ReaderState*)project)->TotalScans;

    // LoadNextScan: moves to the next scan when one is left
    internal static bool LoadNextScan(NativeBlock264* project)
    {
        // CurrentScan is 0-based. For example, with TotalScans 3 and CurrentScan 2 there is no
        // next scan, so the answer is false and nothing changes.
        ReaderState* state = (ReaderState*)project;
        if (state->CurrentScan + 1 >= state->TotalScans)
        {
            return false;
        }
        state->CurrentScan++;
        return true;
    }

    // destructor
    internal static void Destroy(NativeBlock264* project)
    {
        *(ReaderState*)project = default(ReaderState);
    }

    /// <summary>
    /// The scan block uses the same ReaderState layout as the project block.
    /// </summary>
    internal static bool HasTimeStamp(NativeBlock192* scan) => ((ReaderState*)scan)->HasTimeStamp;
    internal static bool HasIntensity(NativeBlock192* scan) => ((ReaderState*)scan)->HasIntensity;
    internal static bool HasColor(NativeBlock192* scan) => ((ReaderState*)scan)->HasColor;
    internal static long CurrentPoint(NativeBlock192* scan) => ((ReaderState*)scan)->CurrentPoint;
    internal static long TotalPoints(NativeBlock192* scan) => ((ReaderState*)scan)->TotalPoints;

    // destructor
    internal static void Destroy(NativeBlock192* scan)
    {
        *(ReaderState*)scan = default(ReaderState);
    }

    // release without commit: the points added since the last commit are dropped
    internal static void ReleaseWithoutCommit(NativeBlock32D* writer)
    {
        ((WriterState*)writer)->PointsAdded = 0;
    }

    // finish: the points added are committed
    internal static void Finish(NativeBlock32D* writer)
    {
        // For example, with 10 written and 4 added, this leaves 14 written and 0 added.
        WriterState* state = (WriterState*)writer;
        state->PointsWritten += state->PointsAdded;
        state->PointsAdded = 0;
    }

    // destructor
    internal static void Destroy(NativeBlock32D* writer)
    {
        *(WriterState*)writer = default(WriterState);
    }
}
