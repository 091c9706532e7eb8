/*
 * Declares a texture wrap mode and an interface for reading model files: load a file by name, list
 * its materials and models, then query each model's vertices, faces, normals and UVs by index,
 * with a pointer to the native side.
 */
using System;
using System.Runtime.InteropServices;

namespace Wellemex.Wrappers.Formats.AM3
{
    public enum TEXTURE_WRAP_MODE
    {
        kRepeat,
        kClamp
    };

    public interface IAm3Importer
	{
		IntPtr GetNativePtr();

		string Format();

		/// <summary>
		/// U1 marshals the boolean result as a single byte, not the default four-byte Win32 BOOL.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		bool Load(string filename);

        ModelMaterial[] FindMaterials();

		ImportableModel[] FindModels();

		UInt64[] Materials(ImportableModel model);
        void OverrideMaterialDiffuseColor(UInt64 materialId, byte diffuseR, byte diffuseG, byte diffuseB);

		UInt32 VertexCount(ImportableModel model);

		[return: MarshalAs(UnmanagedType.U1)]
		bool Vertex(ImportableModel model, UInt32 i, out double x, out double y, out double z);

		/// <summary>
		/// Also reports, through verticesPerFace, how many vertex indices each face holds.
		/// </summary>
		UInt32 FaceCount(ImportableModel model, out UInt32 verticesPerFace);

		UInt32[] Face(ImportableModel model, UInt32 i);

		UInt32 NormalCount(ImportableModel model);

		[return: MarshalAs(UnmanagedType.U1)]
		bool Normal(ImportableModel model, UInt32 i, out double nx, out double ny, out double nz);

		UInt32 UvCount(ImportableModel model);

		[return: MarshalAs(UnmanagedType.U1)]
		bool Uv(ImportableModel model, UInt32 i, out double u, out double v);
	};
}
