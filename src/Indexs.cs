/*
 * Holds and displays how many consecutive identical commands a program button stands for.
 * cantidadMovs starts at 1 for the button's own command and is raised by CreaEsteBoton and
 * BotonPlay.Load; FixedUpdate copies it to the label, and BotonPlay.Mover sums it to know when to
 * grey the next button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Indexs : MonoBehaviour
{
    private int index;
    public Text txtCantidadMovs;
    public int cantidadMovs = 1;
    public int posicionPrincipal;
    private void FixedUpdate()
    {
        txtCantidadMovs.text = cantidadMovs.ToString();
    }
    
    public void MuestraIndex()
    {
        index = gameObject.transform.GetSiblingIndex();
        Debug.Log(index);
    }

    public bool Buscar;

    /// <summary>
    /// A click is forwarded to click2 on the object tagged Controlador only in the scene named
    /// Nivel1.
    /// </summary>
    public void BuscaClick()
    {
        if (SceneManager.GetActiveScene().name == "Nivel1")
        {
            Debug.Log(SceneManager.GetActiveScene().name);
            GameObject.FindGameObjectWithTag("Controlador").GetComponent<BrilloBotonesTutoInicial>().click2();
        }
    }
}
