/*
 * Bundles a float offset, a float alpha and a Color into one serializable struct.
 */
using UnityEngine;

namespace HighlightPlus {
					[System.Serializable]
					public struct GlowPassData {
									public float offset;
									public float alpha;
									public Color color;
					}
}
