/*
 * Declares a callback type that receives a GameObject and returns a bool.
 */
using UnityEngine;

namespace HighlightPlus {

				public delegate bool OnObjectHighlightStartEvent(GameObject obj);
}
