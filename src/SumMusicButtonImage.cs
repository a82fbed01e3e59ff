/*
 * Each time this object is enabled, it hands its Image to the SumMusic component on the object
 * named "sumMusicController" and shows the on or off sprite that matches MusicOn.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class SumMusicButtonImage : MonoBehaviour
{
    private SumMusic controller = null;

    public void OnEnable()
    {
		if (controller == null) {
			GameObject go = GameObject.Find ("sumMusicController");
			// If no object has that name, it logs an error and returns, leaving the sprite
			// unchanged.
			if (go == null) {
				Debug.LogError ("Required game object 'sumMusicController' is missing");
				return;
			}
			this.controller = go.GetComponent<SumMusic> ();
		}
		controller.image = GetComponent<Image>();
		controller.image.sprite = controller.MusicOn ? controller.musicOnSprite : controller.musicOffSprite;

    }
}
