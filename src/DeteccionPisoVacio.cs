/*
 * Trigger volume for an empty floor tile or water. A grabbable object other than one named "Hoja"
 * that falls in is untagged, made kinematic and slid to this volume's position plus offset. A
 * player entering is flagged dead and, if suena is set, hears the fall sound. Over water the
 * player is also frozen, raised one unit above the volume, given the death animation, and the
 * scene reloads a second later.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class DeteccionPisoVacio : MonoBehaviour
{
    public bool EsAgua; 
    public bool suena;
    public Vector3 offset;
    private AudioSource sonidosPJ;
    void Start()
    {
        

    }

    
    void Update()
    {

    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Agarrable" && other.gameObject.name != "Hoja")
        {
            // Clearing the tag means a second entry into this trigger no longer matches the first
            // branch, so the object isn't moved again.
            other.gameObject.tag = "Untagged";
            Rigidbody  objrb = other.gameObject.GetComponent<Rigidbody>();
            objrb.isKinematic = true;
            other.transform.DOMove(transform.position + offset, 0.5f);
            Debug.Log("Va");



        }
        if (other.gameObject.tag == "Player")
        {
            MovimientosPersonaje  movi = other.GetComponent<MovimientosPersonaje>();
            movi.muerto = true;
            if (suena)
            {
                if (PlayerPrefs.GetInt("Sonido") == 1)
                {
                    movi.caida.Play();
                }
             
            }

            if(EsAgua)
            {
               
                Rigidbody rb = other.gameObject.GetComponent<Rigidbody>();
                rb.isKinematic = true;
                other.transform.DOMove(new Vector3 (transform.position.x, transform.position.y + 1, transform.position.z), 1);
                Animator anim = other.GetComponent<Animator>();
                anim.SetTrigger("Muerte");
                Invoke("Resetear", 1);
            }





        }
    }
    private void Resetear() 
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
