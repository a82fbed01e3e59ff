/*
 * Drops a spider onto the player and carries the player off. On start it flies in one second to
 * ten units above the player, then descends to height 1 after tiempoDeEspera seconds. When the
 * player enters its trigger, the player becomes its child and is lifted back up one second later,
 * with the lifting animation and sound.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ArañaRedContadorYMusica : MonoBehaviour
{
    private GameObject pj;
    public AudioSource Tiempo;
    public AudioSource Llevandote;
    public float reloj;
    public float tiempoDeEspera;
    
    private Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        pj = GameObject.FindGameObjectWithTag("Player");
        anim = GetComponent<Animator>();


        gameObject.transform.DOMove(new Vector3(pj.transform.position.x,pj.transform.position.y + 10 ,pj.transform.position.z),1);
        Invoke("Bajar", tiempoDeEspera);
        // The warning clip starts reloj seconds before the drop. For example, with tiempoDeEspera
        // 5 and reloj 2 it plays at 3 seconds, and only when the Sonido preference is 1.
        Invoke("Sonido", tiempoDeEspera - reloj);
    }
     private void Bajar()
    {
        transform.DOMoveY(1, 5);
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            other.transform.SetParent(transform);
            Invoke("Subir", 1);
           


        }
    }
    private void Subir()
    {
        anim.SetBool("Sube", true);
        if (PlayerPrefs.GetInt("Sonido") == 1)
        {
            Llevandote.Play();
        }
        
        transform.DOMoveY(pj.transform.position.y + 10, 5);

    }
    private void Sonido()
    {
        if (PlayerPrefs.GetInt("Sonido") == 1)
        {
            Tiempo.Play();
        }
    }
}
