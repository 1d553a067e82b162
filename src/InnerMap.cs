/*
 * Exposes the minimap image's RectTransform, fetched on first use and cached, and a map radius
 * read from its bottom-left local corner.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("MiniMap/Inner map")]
[RequireComponent(typeof(Image))]
public class InnerMap : MonoBehaviour {
	
	public RectTransform InnerMapRect{
		get {
			if (!_innerMapRect) {
				_innerMapRect = GetComponent<RectTransform> ();
			}
			return _innerMapRect;
		}
	}
		
	private RectTransform _innerMapRect;
	
	public float  getMapRadius(){
		
		Vector3[] points = new Vector3[4];
		InnerMapRect.GetLocalCorners(points);
		float radii = 0;
		// Takes the smaller absolute coordinate: a 200x100 rect with a centred pivot has corner
		// (-100,-50), which gives 50.
		if(Mathf.Abs( points[0].x) < Mathf.Abs(points[0].y)  ){
			radii = Mathf.Abs( points[0].x );
		}
		else{
			radii = Mathf.Abs( points[0].y );
		}
		return radii;	
	}

}
