/*
 * Finds the player by tag at start. Reloads the active scene when MuerePersonaje is called while
 * MuertoPersonaje is true.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MuertePersonaje : MonoBehaviour
{
   
    public GameObject pers;
    
    public bool MuertoPersonaje;
    // Start is called before the first frame update
    void Start()
    {
        pers = GameObject.FindGameObjectWithTag("Player");
        
    }
     
    public void MuerePersonaje()
    {
        if(MuertoPersonaje == true)
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }
}
