/*
 * Enumerates three visibility choices, with Normal as default value 0.
 */
namespace HighlightPlus {

	public enum Visibility {
		Normal = 0,
		AlwaysOnTop = 1,
		OnlyWhenOccluded = 2
	}

}
