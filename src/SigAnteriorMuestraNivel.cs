/*
 * Moves between levels and labels the current one. Siguiente and Anterior set PrimeraPantalla to
 * 1, delete the saved program so the new level starts empty, and load the neighbouring build
 * index. Start writes the level number into this object's Text in the language stored under
 * Idioma.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SigAnteriorMuestraNivel : MonoBehaviour {

	public void Siguiente()
    {
        PlayerPrefs.SetInt("PrimeraPantalla",1);
        SaveLoadManager.PonerEnCero();
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
    
    public void Anterior()
    {
        PlayerPrefs.SetInt("PrimeraPantalla", 1);
        SaveLoadManager.PonerEnCero();
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
    }

    void Start () {
		if(PlayerPrefs.GetString("Idioma") == "Latino")
        {
            // The displayed number is the build index minus one, so build index 3 shows level 2;
            // when Idioma matches none of the four values, the text is left unchanged.
            GetComponent<Text>().text = "Nivel " + (SceneManager.GetActiveScene().buildIndex - 1).ToString();
        }
        if (PlayerPrefs.GetString("Idioma") == "Ingles")
        {
            GetComponent<Text>().text = "Level " + (SceneManager.GetActiveScene().buildIndex - 1).ToString();
        }
        if (PlayerPrefs.GetString("Idioma") == "Portugues")
        {
            GetComponent<Text>().text = "Level " + (SceneManager.GetActiveScene().buildIndex - 1).ToString();
        }
        if (PlayerPrefs.GetString("Idioma") == "Chino")
        {
            GetComponent<Text>().text = "水平 " + (SceneManager.GetActiveScene().buildIndex - 1).ToString();
        }
    }
    
    void FixedUpdate () {
		
	}
}
