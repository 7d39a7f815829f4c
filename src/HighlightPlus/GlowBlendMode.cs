/*
 * Enumerates two glow blending choices, with Additive as default value 0.
 */
namespace HighlightPlus {
	public enum GlowBlendMode {
		Additive = 0,
		AlphaBlend = 1
	}
}
