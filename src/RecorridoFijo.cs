/*
 * Scripted enemy that walks a looping route and can be squashed by clicking. Mover plays movs one
 * step every vel seconds and wraps to the start, stopping for good once the enemy dies or is made
 * still. On touching the player, a normal enemy stops and attacks; an ant-lion lifts the player,
 * parents them to itself and carries them twenty units off along its facing.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class RecorridoFijo : MonoBehaviour
{
    public float salto;
    public bool enemigoVivo = true;
    public bool sePuedeMatar = true;
    public int index;
    public float vel;
    [Header("0 adelante 1 der 2 izq")]
    public int[] movs = new int[0];
    private int derecha = 90;
    private int izquierda = -90;
    public bool HormigaLeon;
    private Rigidbody rb;
    private bool quieto;
    private Animator anim;
    public GameObject pj;
    public Animator animPJ;
    public AudioSource aplastada;
    public AudioSource ataca;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        // Only objects tagged Enemy touch the Caminar animator parameter, here and in Adelante.
        if (gameObject.tag == "Enemy")
        {
            anim.SetBool("Caminar", false);
        }
        // The route starts at once. pj and animPJ are looked up afterwards and are needed only on
        // contact.
        Mover();
        pj = GameObject.FindGameObjectWithTag("Player");
        animPJ = pj.GetComponent<Animator>();
    }

    private void Mover()
    {
        // Each pass runs one step and reschedules itself; codes other than 0 to 2 do nothing but
        // still use a step. With movs {0,0,1} and vel 1 the enemy walks, walks, turns, and a
        // second later wraps to index 0 and walks again with no extra delay. An empty movs never
        // moves.
        if (index < movs.Length && enemigoVivo && quieto == false)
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
            }
            index++;
            Invoke("Mover", vel);
        }
        else if (enemigoVivo && quieto == false && movs.Length > 0)
        {
            index = 0;
            Mover();
        }
        else if (quieto == false)
        { }
    }
    private void OnMouseDown()
    {
        if (sePuedeMatar)
        {
            Invoke("Destructor", 0.5f);
            // Clearing enemigoVivo ends the route at its next call and disables both contact
            // branches, so a squashed enemy can't kill the player during its half-second shrink.
            enemigoVivo = false;
            if (PlayerPrefs.GetInt("Sonido") == 1)
            {
                aplastada.Play();
            }
            
            transform.DOScaleY(0.1f, 0.45f);
        }
    }
    public void Adelante()
    {
        
        if (gameObject.tag == "Enemy")
        {
            anim.SetTrigger("Caminar");
        }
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
    public void Saltar()
    {
        transform.DOJump(transform.position + transform.forward * 2, salto, 1, 0.5f);
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" && enemigoVivo && HormigaLeon == false)
        {
            if (PlayerPrefs.GetInt("Sonido") == 1)
            {
                ataca.Play();
            }
            other.gameObject.GetComponent<MovimientosPersonaje>().muerto = true;
            Quieto();
            anim.SetTrigger("Atacar");
            animPJ.SetTrigger("Muerte");
        }
        // A live ant-lion grabs the player: it lifts, parents and carries them off.
        if (other.gameObject.tag == "Player" && enemigoVivo && HormigaLeon)
        {
            transform.DOMoveY(transform.position.y + 1.5f, 0.5f);
            other.gameObject.GetComponent<MovimientosPersonaje>().muerto = true;
            // Caches the player's Rigidbody for DesactivarGravedad and ActivarGravedad; both rely
            // on this branch having run first.
            rb = other.gameObject.GetComponent<Rigidbody>();
            
            // The player is pulled to 1.3 units above the enemy's current position while the enemy
            // rises 1.5, both over half a second.
            pj.transform.DOMove(new Vector3(transform.position.x, transform.position.y + 1.3f, transform.position.z), 0.5f);
            pj.transform.SetParent(transform);
            animPJ.SetTrigger("Muerte");
            Quieto();
            DesactivarGravedad();
            Invoke("SeLoLLevo", 0.5f);
        }

    }
    private void Resetear()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    private void Quieto()
    {
        quieto = true;
    }
    private void SeLoLLevo()
    {
        
        // Picks the carry direction from the facing within ten degrees of each axis; eulerAngles.y
        // lies in 0 to 360, so forward is 350 to 360 or 0 to 10.
        if (transform.eulerAngles.y <= 10  || transform.eulerAngles.y >= 350)
        {
            transform.DOMoveZ(transform.position.z + 20, 0.5f);
        }
        // A heading outside all four bands, such as 45 degrees, carries nothing, but the timer
        // below still starts.
        if (transform.eulerAngles.y <= 100 && transform.eulerAngles.y >= 80)
        {
            transform.DOMoveX(transform.position.x + 20, 0.5f);
        }
        if (transform.eulerAngles.y <= 190 && transform.eulerAngles.y >= 170)
        {
            transform.DOMoveZ(transform.position.z - 20, 0.5f);
        }
        if (transform.eulerAngles.y <= 280 && transform.eulerAngles.y >= 260)
        {
            transform.DOMoveX(transform.position.x - 20, 0.5f);
        }
        // Two seconds after the carry starts, the player's body becomes non-kinematic again, so
        // physics moves it wherever it ended up.
        Invoke("ActivarGravedad", 2);
    }
    private void ActivarGravedad()
    {
        rb.isKinematic = false;
    }

    private void DesactivarGravedad()
    {
        rb.isKinematic = true;
    }

    private void Destructor ()
    {
        Destroy(this.gameObject);
    }
}
