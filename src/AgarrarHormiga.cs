/*
 * Carries the player one step along the direction it faces, then flies away. MandarAbeja spawns a
 * copy 30 units behind the player, turned to match the player's facing. Start and a chain of
 * delayed Invoke calls then run in a fixed order. First it moves over the player, goes kinematic,
 * dips and rises with the player parented. Next it moves along its facing axis, detaches child 3,
 * restores physics, rises and is destroyed. The step length comes from the player's
 * MovimientosPersonaje counters.
 */
using UnityEngine;
using DG.Tweening;

public class AgarrarHormiga : MonoBehaviour
{
    private GameObject pers;
    public GameObject abeja;
    /// <summary>
    /// World units added to the player's coordinate on the facing axis in TeMueve; Start replaces
    /// any Inspector value.
    /// </summary>
    public int cantidadDeMovimientos;
    private MovimientosPersonaje mov;
    float tempY;
    Rigidbody rb;
    public AudioSource sonido;
    Vector3 salida = new Vector3();

    private void Awake()
    {

    }
    // Start is called before the first frame update
    void Start()
    {
        pers = GameObject.FindGameObjectWithTag("Player");
        
        rb = pers.GetComponent<Rigidbody>();
        mov = pers.GetComponent<MovimientosPersonaje>();
        // abejaActual cycles 1, 2, 3, 1 across spawns, so successive instances read abeja1, abeja2
        // and abeja3 in turn; any value other than 1 or 2 takes abeja3 and resets to 1.
        if (mov.abejaActual == 1)
        {
            cantidadDeMovimientos = mov.abeja1;
            mov.abejaActual += 1;
        }
        else if (mov.abejaActual == 2)
        {
            cantidadDeMovimientos = mov.abeja2;
            mov.abejaActual += 1;
        }
        else
        {
            cantidadDeMovimientos = mov.abeja3;
            mov.abejaActual = 1;
        }

        if (PlayerPrefs.GetInt("Sonido") == 1)
        {
            sonido.Play();
        }
        if (mov.entregoHoja)
        {
            pers.transform.GetChild(3).gameObject.SetActive(false);
        }
        // Only X and Z are tweened, so the spawn height of 1.5 above the player stays until
        // TeBaja.
        transform.DOMoveX(pers.transform.position.x, 1);
        transform.DOMoveZ(pers.transform.position.z, 1);
        Invoke("TeLleva", 1.2f);
    }

    public void MandarAbeja()
    {
        pers = GameObject.FindGameObjectWithTag("Player");
        // The copy appears 30 units opposite the player's facing. Facing 90, for example, spawns
        // it at x minus 30, yawed 90, so TeMueve later moves along +X. Yaws outside the four
        // 20-degree windows spawn nothing.
        if (pers.transform.eulerAngles.y <= 10 || pers.transform.eulerAngles.y >= 350)
        {
            salida = new Vector3(0, 1.5f, -30);
            Instantiate(this.gameObject, pers.transform.position + salida, Quaternion.identity);
        }
        if (pers.transform.eulerAngles.y <= 100 && pers.transform.eulerAngles.y >= 80)
        {
            salida = new Vector3(-30, 1.5f, 0);
            Instantiate(this.gameObject, pers.transform.position + salida, Quaternion.Euler(new Vector3(0, 90, 0)));
        }
        if (pers.transform.eulerAngles.y <= 190 && pers.transform.eulerAngles.y >= 170)
        {
            salida = new Vector3(0, 1.5f, 30);
            Instantiate(this.gameObject, pers.transform.position + salida, Quaternion.Euler(new Vector3(0, 180, 0)));
        }
        if (pers.transform.eulerAngles.y <= 280 && pers.transform.eulerAngles.y >= 260)
        {
            salida = new Vector3(30, 1.5f, 0);
            Instantiate(this.gameObject, pers.transform.position + salida, Quaternion.Euler(new Vector3(0, -90, 0)));
        }
    }

    public void TeLleva()
    {
        DesactivaRB();
        Invoke("TeBaja", 0.5f);
    }

    public void TeSube()
    {
        // Parenting before the rise lets the player follow the tweens, and the kinematic body set
        // in TeLleva keeps physics from pulling against them.
        pers.transform.SetParent(this.transform);
        transform.DOMoveY(2.5f, 0.5f);
        Invoke("TeMueve", 0.5f);
    }

    public void TeBaja()
    {
        transform.DOMoveY(1.2f, 0.5f);
        Invoke("TeSube", 0.5f);
    }

    public void DesactivaRB()
    {
        rb.isKinematic = true;
    }
    public void ActivaRB()
    {
        rb.isKinematic = false;
        
    }

    public void TeDeja()
    {
        this.transform.GetChild(3).SetParent(null);
    }

    void TeMueve()
    {
        // Branches on this object's own yaw, set at spawn. The target is the player's current
        // position plus the step, so a player at z 4 with 3 moves is sent to z 7.
        if (transform.eulerAngles.y <= 10 && transform.eulerAngles.y >= -10)
        {
            transform.DOMoveZ(pers.transform.position.z + cantidadDeMovimientos, 0.5f);
        }
        if (transform.eulerAngles.y <= 100 && transform.eulerAngles.y >= 80)
        {
            transform.DOMoveX(pers.transform.position.x + cantidadDeMovimientos, 0.5f);
        }
        if (transform.eulerAngles.y <= 190 && transform.eulerAngles.y >= 170)
        {
            transform.DOMoveZ(pers.transform.position.z - cantidadDeMovimientos, 0.5f);
        }
        if (transform.eulerAngles.y <= 280 && transform.eulerAngles.y >= 260)
        {
            transform.DOMoveX(pers.transform.position.x - cantidadDeMovimientos, 0.5f);
        }
        // TeDeja fires at 0.5 s as the move tween ends, and physics and departure follow at 1 s.
        Invoke("ActivaRB", 1f);
        Invoke("SeVa", 1f);
        Invoke("TeDeja", 0.5f);
    }

    void SeVa()
    {
        if (PlayerPrefs.GetInt("Sonido") == 1)
        {
            sonido.Play();
        }
        if (mov.entregoHoja)
        {
            pers.transform.GetChild(3).gameObject.SetActive(true);
        }
        // Destruction waits 1.5 s so the 1 s climb to y 30 finishes first.
        transform.DOMoveY(30, 1);
        Invoke("SeDestruye", 1.5f);
    }

    void SeDestruye()
    {
        Destroy(gameObject);
    }


}
