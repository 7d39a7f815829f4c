/*
 * Enumerates two ray origin choices, with MousePosition as default value 0.
 */
namespace HighlightPlus {

			public enum RayCastSource {
						MousePosition = 0,
						CameraDirection = 1
			}
}
