/*
 * Pairs a Renderer reference with an integer sub-mesh count in one struct.
 */
using UnityEngine;

namespace HighlightPlus {
					public struct MeshData {
									public Renderer renderer;
									public int subMeshCount;
					}
}
