/*
 * Declares a callback type that receives a GameObject and returns no value.
 */
using UnityEngine;

namespace HighlightPlus {

				public delegate void OnObjectHighlightEndEvent(GameObject obj);
}
