/*
 * Alternates between two sprites every `tiempo` seconds, starting with SpriteDos. It applies them
 * to a SpriteRenderer when `render` is set, otherwise to a UI Image.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CambiaDeSpritePorTiempo : MonoBehaviour
{
    public Sprite SpriteUno;
    public Sprite SpriteDos;
    public float tiempo;
    public bool uno = true;
    public bool render;

    // Start is called before the first frame update
    void Start()
    {
        Invoke("Cambiar", tiempo);
    }

    /// <summary>
    /// `uno` records which sprite is showing. Only one of the two chains runs because `render`
    /// decides which. The method reschedules itself, so the swap repeats indefinitely.
    /// </summary>
    void Cambiar()
    {
        if(uno && !render){
            GetComponent<Image>().sprite = SpriteDos;
            uno = false;
        }
        else if(!uno && !render){
            GetComponent<Image>().sprite = SpriteUno;
            uno = true;
        }

        if(uno && render){
            GetComponent<SpriteRenderer>().sprite = SpriteDos;
            uno = false;
        }
        else if(!uno && render){
            GetComponent<SpriteRenderer>().sprite = SpriteUno;
            uno = true;
        }
        Invoke("Cambiar", tiempo);
    }
}
