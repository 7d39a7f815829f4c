/*
 * Enumerates two detection choices, with Stencil as default value 0.
 */
namespace HighlightPlus {
			public enum	DetectionMethod {
						Stencil = 0,
						CapsuleCast = 1
			}
}
