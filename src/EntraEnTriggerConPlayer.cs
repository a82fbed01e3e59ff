/*
 * When marked Larva, kills the player on contact. The larva attacks, the player is pulled onto it
 * in half a second, plays its death animation and shrinks to nothing over three seconds.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;


public class EntraEnTriggerConPlayer : MonoBehaviour
{
    public GameObject pj;
    public AudioSource sonidoAReproducir;
    public bool Larva;
    public bool HormigaLeon;
    public Animator animPJ;
    private Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        pj = GameObject.FindGameObjectWithTag("Player");
        anim = GetComponent<Animator>();
        animPJ = pj.GetComponent<Animator>();

    }


    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            Debug.Log("Moriste");
            if(Larva)
            {
                // The reload at four seconds comes after the three-second shrink has finished, so
                // the player has vanished first.
                Invoke("Resetear", 4);
                anim.SetTrigger("Atacar");
                pj.transform.DOMove(transform.position, 0.5f) ;
                animPJ.SetTrigger("Muerte");
                pj.transform.DOScale(Vector3.zero, 3);
            }    
            if(HormigaLeon)
            {
            }
        }
    }

    private void Resetear ()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

}
