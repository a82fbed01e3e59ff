/*
 * Raises the attached AudioSource's volume from volumenInicial toward volumenFinal, one step every
 * demora seconds.
 */
using UnityEngine;
using DG.Tweening;

public class SubeVolumenEnTiempo : MonoBehaviour {

	public float volumenInicial;
	public float volumenFinal;
	public float incremento;
	public float demora;
	private AudioSource sonido;
	void Start () {
		sonido=GetComponent<AudioSource>();
		sonido.volume=volumenInicial;
		SubirVolumen();
	}
	
	public void SubirVolumen()
	{
		// Checks the volume before each step. From 0, with incremento 0.3 and volumenFinal 0.5, it
		// goes to 0.3, then 0.6, then is set back to 0.5.
		if(sonido.volume>volumenFinal)
		{
			sonido.volume=volumenFinal;
		}
		else
		{
			sonido.volume+=incremento;
			Invoke("SubirVolumen",demora);
		}
		
	}
}
