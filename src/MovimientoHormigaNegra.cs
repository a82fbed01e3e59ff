/*
 * Scripted black ant that can carry a log. Once Comenzar is called it plays movs one step every
 * vel seconds: a one-unit move, a 90-degree turn, or dropping the log. Start shows or hides the
 * carried log per tieneElTronco. Touching a loose object tagged Tronco destroys it and shows the
 * carried log again.
 */
using UnityEngine;
using DG.Tweening;

public class MovimientoHormigaNegra : MonoBehaviour
{
    public float salto;
    public int index;
    public float vel;
    public float AnguloDelTronco;
    public GameObject tronco;
    private Rigidbody rb;
    public bool tieneElTronco;
    private bool quieto;
    [Header("0 adelante 1 der 2 izq 3 atras 4 dejar")]
    public int[] movs = new int[0];
    private int derecha = 90;
    private int izquierda = -90;
    private Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        if (tieneElTronco == true)
        {
            tronco.SetActive(true);
        }
        else
        {
            tronco.SetActive(false);
        }
        anim = GetComponent<Animator>();
    }
    

    /// <summary>
    /// Runs one step and reschedules itself, so the route is a chain of timed calls that stops once
    /// index reaches movs.Length. Codes outside 0 to 4 still use up a step. With vel 1 and movs
    /// {0,1,0}: walk, turn right a second later, walk again a second after that.
    /// </summary>
    private void Mover()
    {
        if (index < movs.Length)
        {
            switch (movs[index])
            {
                case 0:
                    Adelante();
                    break;
                case 1:
                    Derecha();
                    break;
                case 2:
                    Izquierda();
                    break;
                case 3:
                    Atras();
                    break;
                case 4:
                    Dejar();
                    break;
            }
            index++;
            Invoke("Mover", vel);
        }
        else if (quieto == false)
        { }
    }
    public void Adelante()
    {
        anim.SetBool("Caminar", true);
        transform.DOMove(transform.position + transform.forward, 0.5f);

    }
    public void Atras()
    {
        transform.DOMove(transform.position - transform.forward, 0.5f);
    }

    public void Derecha()
    {
        transform.rotation = Quaternion.Euler(transform.eulerAngles + new Vector3(0, derecha, 0));

    }
    public void Izquierda()
    {
        transform.rotation = Quaternion.Euler(transform.eulerAngles + new Vector3(0, izquierda, 0));
    }
    /// <summary>
    /// Detaches the log from the ant, faces it along AnguloDelTronco in world space, nudges it one
    /// unit forward and grows it to unit scale. Physics then takes over because it is no longer
    /// kinematic.
    /// </summary>
    public void Dejar()
    {
        Rigidbody rb = tronco.GetComponent<Rigidbody>();
        rb.isKinematic = false;
        tronco.transform.parent = null;
        tronco.transform.rotation = Quaternion.Euler(new Vector3(0, AnguloDelTronco, 0));
        tronco.transform.DOMove(tronco.transform.position + tronco.transform.forward, 0.1f);
        tronco.transform.DOScale(Vector3.one, 0.5f);
    }
    
    public void Comenzar()
    {
        Mover();

    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Tronco")
        {
            Destroy(other.gameObject);
            tronco.SetActive(true);
        }
    }
   
}
