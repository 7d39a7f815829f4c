// Stand-in for Lean Touch (Lean.Touch): the touch steering's place on the runner, which the finish
// disables. It steers nothing; the example holds the runner on a lane as a finger drag would.
using UnityEngine;

namespace Lean.Touch
{
    public class LeanMultiUpdate : MonoBehaviour { }
}
