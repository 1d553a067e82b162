using UnityEngine;

//! This script is attached to the MarkerGroup object on the Minimap.
[AddComponentMenu("MiniMap/Marker Group")]
[RequireComponent(typeof(RectTransform))]
public class MarkerGroup : MonoBehaviour {
	private RectTransform _rectTransform;

	//! This references the RectTransform that is used to shift the marker group.
	public RectTransform MarkerGroupRect {
		get {
			// RequireComponent ensures a RectTransform exists, so no error check is needed here.
			if (!_rectTransform)
			{
				_rectTransform = GetComponent<RectTransform>();
			}
			return _rectTransform;
		}
	}
}
