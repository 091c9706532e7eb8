/*
 * Contract for an entity that reports its bounding box and passes its vertices and per-vertex
 * edges to callbacks.
 */
using System;
using Wellemex.CliWrapperTools;

namespace Wellemex.Wrappers.Profiles
{
    public interface IFacedProfilableEntity
    {
			void GetBounds(out double minX, out double minY, out double minZ, out double maxX, out double maxY, out double maxZ);

			ulong StreamVertices(Func<IFacedProfilableEntityVertex, bool> callback);
			/// <summary>
			/// Callbacks here take a pair of vertices per call, unlike the single-vertex callback
			/// of StreamVertices.
			/// </summary>
			ulong IterateVertexEdges(IFacedProfilableEntityVertex vertex, Func<IFacedProfilableEntityVertex, IFacedProfilableEntityVertex, bool> callback);
    }
}
