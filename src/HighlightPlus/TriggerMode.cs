/*
 * Enumerates two trigger choices, with ColliderEventsOnlyOnThisObject as default value 0.
 */
namespace HighlightPlus {
	public enum TriggerMode {
		ColliderEventsOnlyOnThisObject = 0,
		RaycastOnThisObjectAndChildren = 1
	}
}
