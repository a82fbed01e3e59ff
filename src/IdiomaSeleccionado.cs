/*
 * Serves as one language button. Clicking stores its language and reloads the scene, and every
 * physics step it enlarges itself when its language is the one selected.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class IdiomaSeleccionado : MonoBehaviour
{
    public string EsteIdioma;
    public Sprite SpriteBig;
    public Sprite SpriteMini;

    // Start is called before the first frame update
    void Start()
    {
    }

    public void SeleccionarEsteIdioma(){
        PlayerPrefs.SetString("Idioma", EsteIdioma);
        Debug.Log(PlayerPrefs.GetString("Idioma"));
        // The scene reload makes components that read "Idioma" pick up the new value.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }



    /// <summary>
    /// Non-selected buttons tween back to unit scale, so only one button stays enlarged.
    /// </summary>
    void FixedUpdate()
    {
        if(PlayerPrefs.GetString("Idioma") == EsteIdioma){
            GetComponent<Image>().sprite = SpriteBig;
            transform.DOScale(new Vector3(2f,1.5f, 1f), 1f);
        }
        else{
            GetComponent<Image>().sprite = SpriteMini;
            transform.DOScale(Vector3.one, 1f);
        }
    }
}
