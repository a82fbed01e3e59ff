/*
 * Turns an object on or off from interface events: when EsteObjeto is set, SetAvtiveOn and
 * SetAvtiveOff act on this object itself; otherwise they act on ObjetoADesactivar.
 */
using UnityEngine;

public class SetActiveOffOn : MonoBehaviour {

    public GameObject ObjetoADesactivar;
    public bool EsteObjeto;

    public void SetAvtiveOn()
    {
        if(EsteObjeto)
        {
            gameObject.SetActive(true);
        }
        else
        {
            ObjetoADesactivar.SetActive(true);
        }
    }

    public void SetAvtiveOff()
    {
        if (EsteObjeto)
        {
            gameObject.SetActive(false);
        }
        else
        {
            ObjetoADesactivar.SetActive(false);
        }
    }


}
