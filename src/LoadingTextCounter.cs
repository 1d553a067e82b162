using UnityEngine;
using UnityEngine.UI;

public class LoadingTextCounter : MonoBehaviour {
	public Text LoadingText;
	public int counter = 0;
	private void OnEnable()
	{
		LoadingText.text = counter + " ";
		// Starts after 1 s, then rewrites every 0.01 s, so changes to counter show up.
		InvokeRepeating("Repeat",1,.01f);
	}
	// Stops the timer while hidden; OnEnable starts it again.
	private void OnDisable()
	{
		CancelInvoke("Repeat");
	}
	void Repeat()
	{
		LoadingText.text = counter + " ";
	}
}
