/*
 * Loads the "SeleccionDeNiveles" scene whenever AHome is called, typically from a button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ALaHome : MonoBehaviour
{
    public void AHome(){
        SceneManager.LoadScene("SeleccionDeNiveles");
    }
}
