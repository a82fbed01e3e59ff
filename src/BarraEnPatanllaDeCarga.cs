using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// First-run loading bar. It covers the level while it fills and hides itself once it is full.
/// </summary>
public class BarraEnPatanllaDeCarga : MonoBehaviour
{
    public float vel;
    private Slider slider;
    public GameObject pantalla;

    private void Awake()
    {
        if(PlayerPrefs.GetInt("PrimeraPantalla") == 1){
        // Time.timeScale is set before Start so nothing scaled by time advances behind the loading
        // screen.
        Time.timeScale = 0;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        if( PlayerPrefs.GetInt("PrimeraPantalla") == 1){
        slider = GetComponent<Slider>();
        }
        else
        {
            pantalla.SetActive(false);
        }
    }

    void FixedUpdate()
    {
        if(PlayerPrefs.GetInt("PrimeraPantalla") == 1){
        // FixedUpdate runs only at a non-zero time scale; the player's Start sets it back to 1
        // after this Awake, so the bar fills.
        slider.value += vel * Time.deltaTime;
        
        // This relies on the slider clamping at its maximum, so 100 must be the slider's max value
        // or the screen never closes.
        if(slider.value == 100){
            Time.timeScale = 1;
            pantalla.SetActive(false);
            PlayerPrefs.SetInt("PrimeraPantalla", 0);

        }
        }

    }
}
