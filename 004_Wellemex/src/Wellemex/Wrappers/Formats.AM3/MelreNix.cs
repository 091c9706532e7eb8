using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// The AM3 natives over the blocks the wrappers hold. Reader: a GCHandle at 0 to its contents (materials: id and
// diffuse texture file; models: id and material ids). Material (16 bytes): id at 0, its texture at 8. Texture (8 bytes):
// its file, a UTF-16 string pointer at 0. Model header (24 bytes): id at 0, material id count at 8, the ids' pointer at 16.
// Importable model and conversion parameters: blocks with the id at 0, freed whole.
internal static unsafe class MelreNix
{
    internal sealed class Contents
    {
        public readonly List<KeyValuePair<ulong, string>> Materials = new List<KeyValuePair<ulong, string>>();
        public readonly List<KeyValuePair<ulong, ulong[]>> Models = new List<KeyValuePair<ulong, ulong[]>>();
    }
    internal const int MaterialSize = 16, HeaderSize = 24;

    internal static void* Block(int size)
    {
        IntPtr p = Marshal.AllocHGlobal(size);
        for (int i = 0; i < size; i++) Marshal.WriteByte(p, i, 0);
        return p.ToPointer();
    }
    private static void Free(void* block) { if (block != null) Marshal.FreeHGlobal((IntPtr)block); }
    private static Contents Of(void* reader) { return (Contents)GCHandle.FromIntPtr(*(IntPtr*)reader).Target; }

    // A new reader holds no file.
    internal static void* Am3Reader_construct()
    {
        void* reader = Block(8);
        *(IntPtr*)reader = GCHandle.ToIntPtr(GCHandle.Alloc(new Contents()));
        return reader;
    }
    internal static void Am3Reader_destruct(void* reader)
    {
        GCHandle.FromIntPtr(*(IntPtr*)reader).Free();
        Free(reader);
    }
    internal static void Am3Reader_Close(void* reader)
    {
        Contents c = Of(reader);
        c.Materials.Clear();
        c.Models.Clear();
    }
    internal static ulong Am3Reader_MaterialCount(void* reader) { return (ulong)Of(reader).Materials.Count; }
    internal static ulong Am3Reader_ModelCount(void* reader) { return (ulong)Of(reader).Models.Count; }

    internal static bool Am3Reader_Material(void* reader, uint i, void* material)
    {
        Contents c = Of(reader);
        if (i >= c.Materials.Count) return false;
        *(ulong*)material = c.Materials[(int)i].Key;
        *(IntPtr*)((byte*)material + 8) = Marshal.StringToHGlobalUni(c.Materials[(int)i].Value);
        return true;
    }

    internal static bool Am3Reader_Model(void* reader, uint i, void* header)
    {
        Contents c = Of(reader);
        if (i >= c.Models.Count) return false;
        ulong[] ids = c.Models[(int)i].Value;
        ulong* h = (ulong*)header;
        h[0] = c.Models[(int)i].Key;
        h[1] = (ulong)ids.Length;
        h[2] = (ulong)Block(ids.Length * 8);
        for (int k = 0; k < ids.Length; k++) ((ulong*)h[2])[k] = ids[k];
        return true;
    }

    // The model's i-th material id; 0 past its last one.
    internal static ulong Am3Reader_ModelMaterialId(void* reader, void* header, uint i)
    {
        ulong* h = (ulong*)header;
        return i >= h[1] ? 0 : ((ulong*)h[2])[i];
    }

    internal static void ModelHeader_destruct(void* header) { Free((void*)((ulong*)header)[2]); Free(header); }
    internal static void ModelTexture_destruct(void* texture) { Free((void*)*(IntPtr*)texture); Free(texture); }
    internal static void ModelMaterial_destruct(void* material) { Free((void*)*(IntPtr*)((byte*)material + 8)); Free(material); }
    internal static void Am3ConversionParameters_destruct(void* parameters) { Free(parameters); }
    internal static void ImportableModel_destruct(void* model) { Free(model); }
    internal static string ModelTexture_File_get(void* texture) { return Marshal.PtrToStringUni(*(IntPtr*)texture); }
}
