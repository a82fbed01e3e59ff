/*
 * Toggles music through the SumMusic component on the object tagged "Music", finding it on first
 * use and caching it.
 */
using UnityEngine;

public class SumMusicButton : MonoBehaviour
{
    private SumMusic controller = null;

    public void ToggleMusic()
    {
		if (controller == null) {
			GameObject go = GameObject.FindGameObjectWithTag ("Music");
			// Logs an error and returns without toggling; the lookup runs again on the next call.
			if (go == null) {
				Debug.LogError ("Required game object 'sumMusicController' is missing");
				return;
			}
			this.controller = go.GetComponent<SumMusic> ();
		}
		controller.ToggleMusic();
    }
}
