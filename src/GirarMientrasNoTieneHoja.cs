using UnityEngine;

/// <summary>
/// Spins around the Y axis by `velocidad` degrees each physics step until the player has delivered
/// the leaf.
/// </summary>
public class GirarMientrasNoTieneHoja : MonoBehaviour
{
    public float velocidad;
    MovimientosPersonaje mov;
    float valor;

    // Start is called before the first frame update
    void Start()
    {
        // Requires an object tagged Player that has MovimientosPersonaje.
        mov = GameObject.FindGameObjectWithTag("Player").GetComponent<MovimientosPersonaje>();
    }

    void FixedUpdate()
    {
        if(mov.entregoHoja == false){
            valor+= velocidad;
            transform.rotation = Quaternion.Euler(new Vector3(0, valor, 0));
        }
    }
}
