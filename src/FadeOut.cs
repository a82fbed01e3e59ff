using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Fades an Image's black alpha from `minimum` to `maximum` over `duration` seconds.
/// </summary>
public class FadeOut : MonoBehaviour
{
    public float maximum=1f;
    public float minimum;
    public float duration = 5f;
    private float startTime;
    public float ventajaTiempo;
    public Image sprite;
    public bool destruir;
    public bool cargaMenu;


    // Start is called before the first frame update
    void Start()
    {
        // Sets the language to Latino when none has been chosen yet.
        if (!PlayerPrefs.HasKey("Idioma"))
        {
            PlayerPrefs.SetString("Idioma", "Latino");
        }
        sprite = gameObject.GetComponent<Image>();
        startTime = Time.time;
        if (destruir == true)
        {
            // Deactivates the object half a second before the fade finishes.
            Invoke("Desactivar", duration - 0.5f);
        }
        if(cargaMenu == true){
            Invoke("Cargar", duration + ventajaTiempo);
        }

    }

    // Update is called once per frame
    void Update()
    {
        // t passes 1 after `duration` seconds; SmoothStep clamps it, so alpha holds at `maximum`.
        float t = (Time.time - startTime) / duration;
        sprite.color = new Color(0f,0f,0f, Mathf.SmoothStep(minimum,maximum,t));
        
    }

    void Desactivar(){
        this.gameObject.SetActive(false);
    }

    void Cargar(){
        SceneManager.LoadScene("MenuPrincipal");
    }

}
