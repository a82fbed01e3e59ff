/*
 * Plays the one assigned AudioSource each time SonidoBoton is called.
 */
using UnityEngine;

public class EsteSonido : MonoBehaviour {

	public AudioSource sonido;

	public void SonidoBoton()
	{
		sonido.Play();
	}
}
