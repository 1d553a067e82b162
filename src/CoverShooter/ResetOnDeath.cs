/*
 * Reloads the active scene Delay seconds after the character's health reports death, using the
 * health listener callbacks. Resurrection does nothing, and a coroutine that has already started
 * still reloads.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace CoverShooter {
public class ResetOnDeath : MonoBehaviour, ICharacterHealthListener {
	[UnityEngine.Tooltip("Time in seconds to reset the level after character's death")]
	public float Delay = 3;								

	public void OnDead()
	{
		// Each OnDead call starts its own coroutine.
		StartCoroutine( delayedReset() );
	}

	public void OnResurrect()
	{

	}

	private IEnumerator delayedReset()
	{
		yield return new WaitForSeconds( Delay );
	
		SceneManager.LoadScene( SceneManager.GetActiveScene().name );
	}

	private void OnValidate()
	{
		// A negative Delay set in the inspector is clamped to 0.
		Delay = Mathf.Max( 0, Delay );
	}
}
}
