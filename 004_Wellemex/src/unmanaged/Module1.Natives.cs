using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// The AM3 natives over the blocks the wrappers hold. Reader: a GCHandle at 0 to its contents (materials: id and
// diffuse texture file; models: id and material ids). Material (16 bytes): id at 0, its texture at 8. Texture (8 bytes):
// its file, a UTF-16 string pointer at 0. Model header (24 bytes): id at 0, material id count at 8, the ids' pointer at 16.
// Importable model and conversion parameters: blocks with the id at 0, freed whole.
internal static unsafe class Module1
{
    internal sealed class Contents
    {
        public readonly List<KeyValuePair<ulong, string>> Materials = new List<KeyValuePair<ulong, string>>();
        public readonly List<KeyValuePair<ulong, ulong[]>> Models = new List<KeyValuePair<ulong, ulong[]>>();
    }
    internal const int MaterialSize = 16, HeaderSize = 24;

    internal static void* NativeNew(int size)
    {
        IntPtr p = Marshal.AllocHGlobal(size);
        // Zero-filled, so unset pointer slots read as zero, which FreeMemory skips.
        for (int i = 0; i < size; i++) Marshal.WriteByte(p, i, 0);
        return p.ToPointer();
    }
    private static void FreeMemory(void* block) { if (block != null) Marshal.FreeHGlobal((IntPtr)block); }
    /// <summary>
    /// The reader must still hold a live handle; destructing it frees the handle.
    /// </summary>
    private static Contents ContentsOf(void* reader) { return (Contents)GCHandle.FromIntPtr(*(IntPtr*)reader).Target; }

    // A new reader holds no file.
    internal static void* Am3Reader_construct()
    {
        void* reader = NativeNew(8);
        *(IntPtr*)reader = GCHandle.ToIntPtr(GCHandle.Alloc(new Contents()));
        return reader;
    }
    internal static void Am3Reader_destruct(void* reader)
    {
        GCHandle.FromIntPtr(*(IntPtr*)reader).Free();
        FreeMemory(reader);
    }
    internal static void Am3Reader_Close(void* reader)
    {
        Contents c = ContentsOf(reader);
        c.Materials.Clear();
        c.Models.Clear();
    }
    internal static ulong Am3Reader_MaterialCount(void* reader) { return (ulong)ContentsOf(reader).Materials.Count; }
    internal static ulong Am3Reader_ModelCount(void* reader) { return (ulong)ContentsOf(reader).Models.Count; }

    internal static bool Am3Reader_Material(void* reader, uint i, void* material)
    {
        Contents c = ContentsOf(reader);
        // An index past the end returns false and leaves the block untouched.
        if (i >= c.Materials.Count) return false;
        *(ulong*)material = c.Materials[(int)i].Key;
        *(IntPtr*)((byte*)material + 8) = Marshal.StringToHGlobalUni(c.Materials[(int)i].Value);
        return true;
    }

    internal static bool Am3Reader_Model(void* reader, uint i, void* header)
    {
        Contents c = ContentsOf(reader);
        if (i >= c.Models.Count) return false;
        ulong[] ids = c.Models[(int)i].Value;
        ulong* h = (ulong*)header;
        h[0] = c.Models[(int)i].Key;
        h[1] = (ulong)ids.Length;
        // The ids are copied into their own block of 8 bytes each, so 3 ids take 24 bytes.
        // ModelHeader_destruct frees it.
        h[2] = (ulong)NativeNew(ids.Length * 8);
        for (int k = 0; k < ids.Length; k++) ((ulong*)h[2])[k] = ids[k];
        return true;
    }

    // The model's i-th material id; 0 past its last one.
    internal static ulong Am3Reader_ModelMaterialId(void* reader, void* header, uint i)
    {
        ulong* h = (ulong*)header;
        // The bound is the id count stored at offset 8.
        return i >= h[1] ? 0 : ((ulong*)h[2])[i];
    }

    /// <summary>
    /// The id array is freed before the header, because its pointer is read from the header.
    /// </summary>
    internal static void ModelHeader_destruct(void* header) { FreeMemory((void*)((ulong*)header)[2]); FreeMemory(header); }
    internal static void ModelTexture_destruct(void* texture) { FreeMemory((void*)*(IntPtr*)texture); FreeMemory(texture); }
    /// <summary>
    /// The texture string is freed before the material block that holds its pointer.
    /// </summary>
    internal static void ModelMaterial_destruct(void* material) { FreeMemory((void*)*(IntPtr*)((byte*)material + 8)); FreeMemory(material); }
    internal static void Am3ConversionParameters_destruct(void* parameters) { FreeMemory(parameters); }
    internal static void ImportableModel_destruct(void* model) { FreeMemory(model); }
    internal static string ModelTexture_File_get(void* texture) { return Marshal.PtrToStringUni(*(IntPtr*)texture); }
}
