/*
 * Pages through three tutorial panels. Start shows the first, and each SiguienteTuto call shows
 * the panel numbered by tutoActual and then advances the counter. Once the counter passes 2, the
 * call hides all three and resets it to 1.
 */
using UnityEngine;

public class PasaAlSiguienteTuto : MonoBehaviour
{
    /// <summary>
    /// Starts at 1 because Start already shows panel 0. Calls go panel 1, panel 2, all hidden, then
    /// panel 1 again; panel 0 returns only through IniciaTuto or Start.
    /// </summary>
    public int tutoActual = 1;
    public int cantidadTutos;

    public GameObject tuto0;
    public GameObject tuto1;
    public GameObject tuto2;
    void Start()
    {
        tuto0.SetActive(true);
        tuto1.SetActive(false);
        tuto2.SetActive(false);
    }
    
    public void SiguienteTuto()
    {
        if(tutoActual == 0)
        {
            tuto0.SetActive(true);
            tuto1.SetActive(false);
            tuto2.SetActive(false);
            tutoActual++;
        }
        else if (tutoActual == 1)
        {
            tuto0.SetActive(false);
            tuto1.SetActive(true);
            tuto2.SetActive(false);
            tutoActual++;
        }
        else if(tutoActual == 2)
        {
            tuto0.SetActive(false);
            tuto1.SetActive(false);
            tuto2.SetActive(true);
            tutoActual++;
        }
        else
        {
            tuto0.SetActive(false);
            tuto1.SetActive(false);
            tuto2.SetActive(false);
            tutoActual = 1;
        }
    }
    public void IniciaTuto()
    {
        tuto0.SetActive(true);
        tutoActual = 1;
    }
}
