/*
 * Declares a callback type that receives a Renderer and returns a bool.
 */
using UnityEngine;

namespace HighlightPlus {

				public delegate bool OnRendererHighlightEvent(Renderer renderer);
}
