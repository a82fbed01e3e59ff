/*
 * Stores a sound on/off flag in PlayerPrefs under "Sonido", setting it to 1 on first run and
 * flipping it between 0 and 1 on each toggle.
 */
using UnityEngine;

public class ActivarDesactivarSonidos : MonoBehaviour {

	void Awake () {
		if(!PlayerPrefs.HasKey("Sonido"))
		{
			PlayerPrefs.SetInt("Sonido",1);
		}
	}

	public void PoneSacaSonido()
	{if(PlayerPrefs.GetInt("Sonido")==0)
				{
					PlayerPrefs.SetInt("Sonido",1);
				}
				else
				{
					PlayerPrefs.SetInt("Sonido",0);
				}
	}
}
