using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class BotonDeInicio : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Opens the level selection scene.
    /// </summary>
    public void InicioDeNivel()
    {
        SceneManager.LoadScene("SeleccionDeNiveles");
    }

   
}
