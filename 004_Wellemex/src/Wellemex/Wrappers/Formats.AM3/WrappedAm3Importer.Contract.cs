/*
 * Declares only abstract members, with no shared state or code: a format name, a load step, lists
 * of materials and models, a material diffuse-colour override by id, and per model a count plus an
 * indexed read for vertices, faces, normals and uvs.
 */
using System;
using System.Runtime.InteropServices;

namespace Wellemex.Wrappers.Formats.AM3
{
    // The importer contract, left to the import modules that derive from this class.
    public abstract partial class WrappedAm3Importer
    {
        public abstract string Format();
        /// <summary>
        /// The bool results of Load, Vertex, Normal and Uv are marshalled as one-byte values.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool Load(string filename);
        public abstract ModelMaterial[] FindMaterials();
        public abstract ImportableModel[] FindModels();
        public abstract UInt64[] Materials(ImportableModel model);
        public abstract void OverrideMaterialDiffuseColor(UInt64 materialId, byte diffuseR, byte diffuseG, byte diffuseB);
        public abstract UInt32 VertexCount(ImportableModel model);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool Vertex(ImportableModel model, UInt32 i, out double x, out double y, out double z);
        /// <summary>
        /// Besides the face count, it reports the vertices per face through the out parameter.
        /// </summary>
        public abstract UInt32 FaceCount(ImportableModel model, out UInt32 verticesPerFace);
        public abstract UInt32[] Face(ImportableModel model, UInt32 i);
        public abstract UInt32 NormalCount(ImportableModel model);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool Normal(ImportableModel model, UInt32 i, out double nx, out double ny, out double nz);
        public abstract UInt32 UvCount(ImportableModel model);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool Uv(ImportableModel model, UInt32 i, out double u, out double v);
    }
}
