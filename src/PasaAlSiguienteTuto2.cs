/*
 * Two-panel tutorial pager. Start shows the first panel, and the first SiguienteTuto call switches
 * to the second. The next call hides both and resets tutoActual to 1, so later calls alternate
 * between the second panel and none.
 */
using UnityEngine;

public class PasaAlSiguienteTuto2 : MonoBehaviour
{
    public int tutoActual = 1;
    public int cantidadTutos;

    public GameObject tuto0;
    public GameObject tuto1;
    void Start()
    {
        tuto0.SetActive(true);
        tuto1.SetActive(false);
    }

    public void SiguienteTuto()
    {
        if (tutoActual == 0)
        {
            tuto0.SetActive(true);
            tuto1.SetActive(false);
            tutoActual++;
        }
        else if (tutoActual == 1)
        {
            tuto0.SetActive(false);
            tuto1.SetActive(true);
            tutoActual++;
        }
        else
        {
            tuto0.SetActive(false);
            tuto1.SetActive(false);
            tutoActual = 1;
        }
    }
   
}
