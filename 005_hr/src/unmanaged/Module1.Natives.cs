using System;
using System.Runtime.InteropServices;

// The ArcView ASCII grid header (NativeHeader, 40 bytes): columns and rows (uints at 0, 4), lower-left corner x, y
// and cell size (doubles at 8, 16, 24), the no-data value (double at 32). Rows run from the top (north) down.
internal unsafe struct HeaderHead { public uint Cols, Rows; public double X, Y, CellSize, NoData; }
// The import settings (ImportSettingsNative, 48 bytes): the import window in the file's cells (columns and rows at
// 0, 4, first column and first row at 8, 12), the header at 16, the contour (x, y pairs, the settings' own copy) at 24
// and its points at 32.
internal unsafe struct SettingsHead { public uint Cols, Rows, FirstCol, FirstRow; public HeaderHead* Header; public double* Contour; public uint Points; }

internal static partial class Module1
{
	/// <summary>
	/// A zero-filled block from the unmanaged heap, to be freed through NativeDelete or FreeMemory.
	/// </summary>
	internal static unsafe void* NativeNew(ulong size)
	{
		byte* p = (byte*)Marshal.AllocHGlobal((IntPtr)(long)size);
		for (ulong i = 0; i < size; i++) p[i] = 0;
		return p;
	}
	internal static unsafe void NativeDelete(void* memory, ulong size) { FreeMemory(memory); }
	internal static unsafe void FreeMemory(void* memory) { if (memory != null) Marshal.FreeHGlobal((IntPtr)memory); }
	// A two-word record: copied as it is; destroyed, it holds nothing.
	internal static unsafe void NativeVectorCopy(void* target, void* source) { *(NativeVector*)target = *(NativeVector*)source; }
	internal static unsafe void NativeVectorDestroy(void* vector) { *(NativeVector*)vector = default; }

	internal static unsafe void DeleteHeader(NativeHeader* header) { FreeMemory((void*)header); }

	// The whole extent of the header; the contour (points x, y pairs) is kept for AdjustToContour.
	internal static unsafe ImportSettingsNative* ConstructImportSettings(ImportSettingsNative* settings, NativeHeader* header, void* contour, uint points)
	{
		// The window starts as the whole header extent. The settings keep the header pointer, not
		// a copy, so the header must outlive them.
		SettingsHead* s = (SettingsHead*)settings;
		HeaderHead* h = (HeaderHead*)header;
		*s = new SettingsHead { Cols = h->Cols, Rows = h->Rows, Header = h };
		if (contour != null && points > 0)
		{
			// Sixteen bytes per point, one x, y pair of doubles. Example: 5 points copy 80 bytes.
			s->Contour = (double*)NativeNew(points * 16ul);
			Buffer.MemoryCopy(contour, s->Contour, points * 16ul, points * 16ul);
			s->Points = points;
		}
		return settings;
	}

	// Shrinks the window to the cells the contour's bounds touch, inside the extent; empty when they miss it.
	internal static unsafe void AdjustToContour(ImportSettingsNative* settings)
	{
		SettingsHead* s = (SettingsHead*)settings;
		HeaderHead* h = s->Header;
		// Without a contour, the window stays the whole extent.
		if (s->Contour == null) return;
		double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;
		for (uint i = 0; i < s->Points; i++)
		{
			minX = Math.Min(minX, s->Contour[2 * i]); maxX = Math.Max(maxX, s->Contour[2 * i]);
			minY = Math.Min(minY, s->Contour[2 * i + 1]); maxY = Math.Max(maxY, s->Contour[2 * i + 1]);
		}
		// cells from the left and from the bottom
		double c0 = Math.Max(0, Math.Floor((minX - h->X) / h->CellSize)), c1 = Math.Min(h->Cols, Math.Ceiling((maxX - h->X) / h->CellSize));
		double r0 = Math.Max(0, Math.Floor((minY - h->Y) / h->CellSize)), r1 = Math.Min(h->Rows, Math.Ceiling((maxY - h->Y) / h->CellSize));
		// An empty window keeps its old first column and row, and only the counts drop to zero.
		if (c1 <= c0 || r1 <= r0) { s->Cols = s->Rows = 0; return; }
		s->FirstCol = (uint)c0; s->Cols = (uint)(c1 - c0);
		// Rows count down from the top, so the first row is measured back from r1. Example: Rows
		// 100, r0 10 and r1 30 give FirstRow 70 and 20 rows.
		s->FirstRow = h->Rows - (uint)r1; s->Rows = (uint)(r1 - r0);
	}

	// Frees the settings' contour and block.
	internal static unsafe void Release(ImportSettingsNative* settings)
	{
		// The contour is freed first, while the block that holds its pointer is still allocated.
		FreeMemory(((SettingsHead*)settings)->Contour);
		NativeDelete(settings, 48ul);
	}
}
