/*
 * Holds accept and cancel AudioSources, each played by its own private method.
 */
using UnityEngine;
public class SonidoAceptaCancela : MonoBehaviour {
	
	public AudioSource Acepta;
	public AudioSource Cancela;

	void Aceptar()
	{
		Acepta.Play();
	}

	void Cancelar()
	{
		Cancela.Play();
	}

}
