/*
 * Enumerates three quality levels, ordered from Fastest at 0 to Highest at 2.
 */
namespace HighlightPlus {

				public enum QualityLevel {
								Fastest = 0,
								High = 1,
								Highest = 2
				}
}
