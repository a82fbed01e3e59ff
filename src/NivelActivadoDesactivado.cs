/*
 * Shows one level tile as unlocked or locked from the "NivelActual" preference and loads that
 * level when it is unlocked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class NivelActivadoDesactivado : MonoBehaviour
{
    public Sprite preview;
    public Sprite bloqueado;
    public GameObject candado;
    public Text txtNivel;
    int numeroNivel;

    // Start is called before the first frame update
    void Start()
    {
        // The tile's number comes from its label text. int.Parse throws if that text is not an
        // integer.
        numeroNivel = int.Parse(txtNivel.text);
        Debug.Log(numeroNivel + "Nivel actual" + PlayerPrefs.GetInt("NivelActual"));
        // Example: with NivelActual 3, levels 1 and 2 unlock and level 3 stays locked.
        if(PlayerPrefs.GetInt("NivelActual") > numeroNivel){
            GetComponent<Image>().sprite = preview;
            candado.SetActive(false);
        }
        else{
            GetComponent<Image>().sprite = bloqueado;
            candado.SetActive(true);
        }
    }

    public void cargaNivel(){
        if(candado.activeSelf == false){
        // The scene name is "Nivel" plus the label, e.g. "Nivel2".
        SceneManager.LoadScene("Nivel" + txtNivel.text);
        }
    }
}
