/*
 * Player ant controller. W, S, A, D and Space, or calls from other scripts, step one unit, turn 90
 * degrees or jump two units ahead. Each frame a one-unit ray decides whether forward walking is
 * blocked by a log trigger and whether a bee may be used over water. Entering Finish with
 * entregoHoja set wins and loads the next scene by build index; an Enemy trigger kills the ant and
 * reloads the scene.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class MovimientosPersonaje : MonoBehaviour
{
    public float salto;
    public int tamañoMovs;
    public int tamañoProc;
    public string[] movs;
    public string[] movsProc;
    public int index;
    public int indexProc;
    [Header("Movimientos de abeja y cantidad")]
    public int abeja1;
    public int abeja2;
    public int abeja3;
    public bool esperaAbeja = false;
    public bool entregoHoja;
    public Animator anim;
    public bool puedeUsarAbeja;
    public bool muerto;
    private int derecha = 90;
    private int izquierda = -90;
    public int abejaActual = 1;
    public bool puedeCaminar = true;
    private bool gano;
    public AudioSource caida;
    public AudioSource girar;
    public AudioSource victoria;
    public AudioSource dance;
    public AudioSource ErrorHormiguero;
    private AudioSource musica;
    // Start is called before the first frame update
    void Awake()
    {
        // Awake resizes both arrays to the inspector counts, replacing any values serialized into
        // them; every slot starts null.
        movs = new string[tamañoMovs];
        movsProc = new string[tamañoProc];

    }
    void Start()
    {
        // Time.timeScale is global and survives scene loads, so each level restores normal speed
        // here.
        Time.timeScale = 1f;
        anim = GetComponent<Animator>();
        // Needs an object tagged Music in the scene. Music is unmuted only when Sonido is 1;
        // otherwise its mute state is left as it was.
        musica = GameObject.FindGameObjectWithTag("Music").GetComponent<AudioSource>();
        if (PlayerPrefs.GetInt("Sonido") == 1)
        {
            musica.mute = false;
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.W))
        {
            Adelante();
        }
        if (Input.GetKeyDown(KeyCode.S))
        {
            Atras();
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            Derecha();
        }
        if (Input.GetKeyDown(KeyCode.A))
        {
            Izquierda();
        }
        if (Input.GetKeyDown(KeyCode.Space))
        {
            Saltar();
        }

        Vector3 fwd = transform.TransformDirection(Vector3.forward);

        Debug.DrawRay(transform.position, fwd * 1, Color.green);
        // Both flags are reset every frame and set only by what the one-unit probe ahead hits this
        // frame; after a win the ant stays put.
        puedeUsarAbeja = false;
        puedeCaminar = !gano;
        // The ray starts at the pivot and reaches exactly one step ahead; both checks count only
        // trigger colliders.
        if (Physics.Raycast(transform.position, fwd, out RaycastHit hit, 1))
        {
            if (hit.collider.gameObject.tag == "Tronco" && hit.collider.isTrigger == true)
            {
                puedeCaminar = false;
            }
            if (hit.collider.gameObject.tag == "Agua" && hit.collider.isTrigger == true)
            {
                puedeUsarAbeja = true;
            }

        }
    }
    #region MOVIMIENTOSPERSONAJE
    public void Adelante()
    {
        if (puedeCaminar)
        {
            transform.DOMove(transform.position + transform.forward, 0.5f);
            anim.SetTrigger("Caminar");
            if (PlayerPrefs.GetInt("Sonido") == 1)
            {
                girar.Play();
            }
        }


    }
    /// <summary>
    /// Backing up, turning and jumping ignore puedeCaminar; only Adelante checks it.
    /// </summary>
    public void Atras()
    {
        transform.DOMove(transform.position - transform.forward, 0.5f);
    }

    public void Derecha()
    {
        if (PlayerPrefs.GetInt("Sonido") == 1)
        {
            girar.Play();
        }
        transform.rotation = Quaternion.Euler(transform.eulerAngles + new Vector3(0, derecha, 0));

    }
    public void Izquierda()
    {
        if (PlayerPrefs.GetInt("Sonido") == 1)
        {
            girar.Play();
        }
        transform.rotation = Quaternion.Euler(transform.eulerAngles + new Vector3(0, izquierda, 0));
    }

    public void Esperar()
    {
    }
    public void Saltar()
    {
        transform.DOJump(transform.position + transform.forward * 2, salto, 1, 0.5f);
    }
    #endregion


    private void OnCollisionEnter(Collision other)
    {
       
    }

    void Baile()
    {
        // Removes the child at index 3 before dancing, so the ant's hierarchy must have at least
        // four children.
        Destroy(transform.GetChild(3).gameObject);
        anim.SetBool("Llego", true);
        if (PlayerPrefs.GetInt("Sonido") == 1)
        {
            dance.Play();
        }
    }
    private void OnTriggerEnter(Collider other)
    {




        if (other.gameObject.tag == "Finish" && entregoHoja == true)
        {
            // Setting gano stops Update from turning puedeCaminar back on, so the ant can't walk
            // off during the celebration.
            gano = true;
            puedeCaminar = false;
            if (PlayerPrefs.GetInt("Sonido") == 1)
            {
                musica.mute = true;
                victoria.Play();
            }

            // Turns to a fixed world heading of 130 degrees, whatever way the ant was facing.
            transform.DORotate(new Vector3(0, 130, 0), 0.5f, RotateMode.Fast);
            Invoke("Baile", 2);
            // After a win the dance starts at 2 seconds and the next level loads at 7.
            Invoke("SiguienteNivel", 7);


        }

        else if (other.gameObject.tag == "Finish" && entregoHoja == false)
        {
            if (PlayerPrefs.GetInt("Sonido") == 1)
            {
                ErrorHormiguero.Play();
            }
        }
        if (other.gameObject.tag == "Enemy")
        {
            Rigidbody rb = GetComponent<Rigidbody>();
            // Making the body kinematic stops physics from moving the ant while the death
            // animation plays before the 4-second reload.
            rb.isKinematic = true;
            anim.SetTrigger("Muerte");
            muerto = true;
            Invoke("Resetear", 4);
        }
    }
    private void SiguienteNivel()
    {
      
        // Unity performs a LoadScene switch later in the frame, so GetActiveScene below still
        // returns the finished level. For example, finishing build index 3 loads 4 and raises
        // NivelActual to 4 if it was lower.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex+1);
        SaveLoadManager.PonerEnCero();
        PlayerPrefs.SetInt("PrimeraPantalla", 1);
        if (PlayerPrefs.GetInt("NivelActual") < SceneManager.GetActiveScene().buildIndex +1)
        {
            PlayerPrefs.SetInt("NivelActual", SceneManager.GetActiveScene().buildIndex +1);
        }

        
    }
    private void Resetear()
    {

        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

}
