/*
 * Plays the put or remove sound only while "Sonido" equals 1. When the key is missing, GetInt
 * returns 0, so nothing plays.
 */
using UnityEngine;

public class SonidoSacarPoner : MonoBehaviour {

	public AudioSource poner;
	public AudioSource sacar;

	public void SonidoPoner()
	{
		if(PlayerPrefs.GetInt("Sonido")==1){
			poner.Play();
		}
	}

	public void SonidoSacar()
	{
		if(PlayerPrefs.GetInt("Sonido")==1){
			sacar.Play();
		}
	}
}
