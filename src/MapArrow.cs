using UnityEngine;

//! Script is attached to map arrow. The arrow rotates to show the player direction.
[AddComponentMenu("MiniMap/Map arrow")]
public class MapArrow : MonoBehaviour {

	private RectTransform _arrowRect;

	//! This references the RectTransform of the arrow used to rotate it.
	public RectTransform ArrowRect {
		get {
			// Fetched once and cached. If it is absent, null is returned and rotate throws.
			if (!_arrowRect)
			{
				_arrowRect = GetComponent<RectTransform>();
				if (!_arrowRect)
				{
					Debug.LogError("RectTransform not found. MapArrow script must by attached to an Image.");
				}
			}
			return _arrowRect;
		}
	}

	//! This function sets the orientation of the arrow on the Minimap.
	public void rotate(Quaternion quat) {
		// Sets world rotation, so the parent's rotation is not added on top.
		ArrowRect.rotation = quat;
	}
}
