// Stand-in for the touch-controls package's touchpad, not the package: it only holds the
// sensitivity that the game sets.
using UnityEngine;

namespace TouchControlsKit
{
	public class TouchpadBase : MonoBehaviour
	{
		public float sensitivity = 1f;
	}
}
