/*
 * Tracks overlap with a trigger collider tagged "Agarrable" and named "Hoja". Agarrar grabs that
 * object only while the overlap lasts: it parents it here, sets entregoHoja on
 * MovimientosPersonaje and lifts it 0.5 above.
 */
using UnityEngine;
using DG.Tweening;

public class AgarrarObjeto : MonoBehaviour
{
    private GameObject hoja;
    bool estaEnLaHoja;
    
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Agarrable" && other.gameObject.name== "Hoja")
        {
            estaEnLaHoja = true;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Agarrable" && other.gameObject.name == "Hoja")
        {
            estaEnLaHoja = false;
        }
    }
    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Agarrable" && other.gameObject.name == "Hoja")
        {
            // Refreshed every physics step during overlap; the reference survives exit, but
            // estaEnLaHoja gates its use.
            hoja = other.gameObject;
        }
    }

    public void Agarrar()
    {
        if (estaEnLaHoja == true)
        {
            hoja.transform.SetParent(this.transform);
            MovimientosPersonaje mov = this.GetComponent<MovimientosPersonaje>();
            mov.entregoHoja = true;
            hoja.transform.DOMoveY(transform.position.y + 0.5f, 0.5f);
        }
    }



}
