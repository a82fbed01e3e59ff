using UnityEngine;
using DG.Tweening;

/// <summary>
/// Pulses the scale back and forth between the starting scale and `final`, each leg lasting
/// `demora` seconds.
/// </summary>
public class EfectoBrillo : MonoBehaviour
{
    public float demora;
    private Vector3 inicio;
    public Vector3 final;
    
    // Start is called before the first frame update
    void Start()
    {
        inicio = transform.localScale; // Seleccionamos el local scale de el objeto y lo guardamos en nuestra variable de inicio
        Invoke("Cambia", demora);
    }

    public void Cambia(){
        // Exact comparison works only because the previous tween has finished on `final` when the
        // next Invoke fires.
        if(this.transform.localScale == final){
            transform.DOScale(inicio, demora);
            Invoke("Cambia", demora);
        }
        else{
            transform.DOScale(final, demora);
            Invoke("Cambia", demora);
        }
    }
}
