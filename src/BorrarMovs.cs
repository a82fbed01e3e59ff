/*
 * Clears the saved move lists through SaveLoadManager, reloads them, then restarts the current
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BorrarMovs : MonoBehaviour
{
    public void Borrar(){
        SaveLoadManager.PonerEnCero();
        SaveLoadManager.CargarMovs();
        SaveLoadManager.CargarProc();
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
}
