/*
 * Runs a splash screen. It resets the save data, seeds preferences, and then fades a logo in and
 * out before loading the main menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MuestraYFadeAlLogoAnt : MonoBehaviour {
	public SpriteRenderer sprite;
	public Color spriteColor = Color.white;
	public float fadeInTime = 1.5f;
	public float fadeOutTime = 3.0f;
	public float delayToFadeOut = 5.0f;
	public float delayToFadeIn = 5.0f;
    public bool reiniciarPlayerPrefs;

	void Start () 
	{
        SaveLoadManager.PonerEnCero();
        if(reiniciarPlayerPrefs == true){
            // DeleteAll runs before the keys below are written, so they survive a reset.
            PlayerPrefs.DeleteAll();
        }
		// The first-screen flag is set to 1 on every visit to this scene.
		PlayerPrefs.SetInt("PrimeraPantalla", 1);
        // A new player starts with NivelActual 2, which unlocks level 1 on the selection screen.
        if(!PlayerPrefs.HasKey("NivelActual")){
            PlayerPrefs.SetInt("NivelActual", 2);
        }
		StartCoroutine("FadeCycle");
	}

	/// <summary>
	/// Lerp clamps its factor to [0, 1], so fade reaches exactly 1 once fadeInTime has elapsed,
	/// which ends the loop. The fade-out ends at 0 the same way.
	/// </summary>
	IEnumerator FadeCycle()
    {
		float fade = 0f;
		while (true)
        {
			// fade from transparent to opaque
			float startTime = Time.time;
			while (fade < 1f)
            {
				fade = Mathf.Lerp(0f, 1f, (Time.time - startTime)/fadeInTime);
				spriteColor.a = fade;
				sprite.color = spriteColor;
				yield return null;
			}
			
			// hold for a moment
			fade = 1f;
			spriteColor.a = fade;
			sprite.color = spriteColor;
			yield return new WaitForSeconds(delayToFadeOut);
			
			// fade from opaque to transparent
			startTime = Time.time;
			while (fade > 0f)
            {
				fade = Mathf.Lerp(1f, 0f, (Time.time - startTime)/fadeOutTime);
				spriteColor.a = fade;
				sprite.color = spriteColor;
				yield return null;
			}
			fade = 0f;			
			spriteColor.a = fade;
			sprite.color = spriteColor;

			//start a new scene here
            SceneManager.LoadScene("MenuPrincipal");
		}
	}

}
