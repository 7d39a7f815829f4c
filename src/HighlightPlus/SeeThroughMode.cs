/*
 * Enumerates three see-through choices, and zero-initialized fields default to WhenHighlighted.
 */
namespace HighlightPlus {
	public enum	SeeThroughMode {
		WhenHighlighted = 0,
		AlwaysWhenOccluded = 1,
		Never = 2
	}
}
