/*
 * Destroys any object that collides with this one; when that object is the Player, the active
 * scene is reloaded 0.5 s later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DestruyeElOtroObjeto : MonoBehaviour {

	private void OnCollisionEnter(Collision other)
    {
        if(other.gameObject.tag == "Player")
        {
            Destroy(other.gameObject);
            // The Invoke is scheduled on this object, which is not destroyed, so the reload still
            // happens after the player is gone.
            Invoke("Resetear", 0.5f);
        }
        else
        {
            Destroy(other.gameObject);
        }

    }

    void Resetear()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
