/*
 * Opens or closes an options panel by tweening its X scale between 0 and 1 over half a second. A
 * sound plays only when the "Sonido" preference is 1.
 */
using UnityEngine;
using DG.Tweening;

public class AbrirCerrarOpciones : MonoBehaviour
{
    public GameObject pnl;
    public GameObject btnAbrir;
    public AudioSource abrir;
    public AudioSource cerrar;


    public void AbrirCerrar(){
        pnl.SetActive(true);
        if(pnl.transform.localScale.x == 1){
            pnl.transform.DOScaleX(0, 0.5f);
        if (PlayerPrefs.GetInt("Sonido") == 1)
        {
            cerrar.Play();
        }
        }
        // Both checks read the scale at click time, and the tween has not moved it yet. During a
        // running tween the scale is neither 0 nor 1, so a click does nothing.
        if(pnl.transform.localScale.x == 0){
            pnl.transform.DOScaleX(1, 0.5f);
        if (PlayerPrefs.GetInt("Sonido") == 1)
        {
            abrir.Play();
        }
        }
    }

    void ActivaReset(){
    }
}
