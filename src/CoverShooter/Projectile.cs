using UnityEngine;

namespace CoverShooter {
public class Projectile : MonoBehaviour {
	[UnityEngine.Tooltip("Speed of the projectile in meters per second.")]
	public float Speed = 10;							
	[UnityEngine.HideInInspector]
	public Vector3 Direction;							
	[UnityEngine.HideInInspector]
	public GameObject Target;							
	[UnityEngine.HideInInspector]
	public Hit Hit;										
	[UnityEngine.HideInInspector]
	public float Distance = 1;							


	/// <summary>
	/// Distance travelled since enabling. OnEnable resets it so a reused object starts from zero.
	/// </summary>
	private float _path;								

	private void OnEnable()
	{
		_path = 0;
	}

	/// <summary>
	/// The hit fires once the travelled path reaches Distance. For example, Speed 10 and Distance 5
	/// give a hit after 0.5 s. Position moves by Direction times Speed, but only Speed is added to
	/// the path.
	/// </summary>
	private void Update ()
	{
		// Apply velocity.
		transform.position += Direction * Speed * Time.deltaTime;

		// Measure distance traveled.
		_path += Speed * Time.deltaTime;

		// When getting to the targeted distance, notify object of the hit and destroy itself.
		if (_path >= Distance) {
			if (Target != null) {
				// DontRequireReceiver avoids an error when the target has no OnHit handler.
				Target.SendMessage( "OnHit", Hit, SendMessageOptions.DontRequireReceiver );
			}
			
			// The projectile is destroyed whether or not a target was set.
			Destroy( gameObject );
		}
	}
}
}
