/*
 * Adds a command to the player's program when this button is pressed. Crear writes the tag of
 * EsteObjeto into either the main list or the procedure list of MovimientosPersonaje, chosen by
 * the Main flag of ControladorDePanelesYBtns, and places a matching button in the corresponding
 * container. Pressing the same command again raises the count on the last button instead of adding
 * another.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreaEsteBoton : MonoBehaviour
{

    public GameObject contenedor;
    public GameObject contenedorProcedimiento;
    public GameObject controlador;
    public GameObject EsteObjeto;
    public GameObject personaje;

    private MovimientosPersonaje mov;
    [Header("Up 0,Der 1,Down 2,Left 3, Jump 4")]
    public string[] direccion;
    public string[] proc;
    private int index;
    private int indexProcedimiento;
    private ControladorDePanelesYBtns control;

    void Start()
    {
        control = controlador.GetComponent<ControladorDePanelesYBtns>();
        personaje = GameObject.FindGameObjectWithTag("Player");
        mov = personaje.GetComponent<MovimientosPersonaje>();
        // Arrays are reference types, so direccion and proc are the very arrays mov.movs and
        // mov.movsProc; writes here change the character's program directly.
        direccion = mov.movs;
        proc = mov.movsProc;
    }

    public void Crear()
    {
        
        // Each list accepts entries only while its index is below its capacity (tamañoMovs or
        // tamañoProc); when the active list is full, the press only logs.
        if (mov.index < mov.tamañoMovs && control.Main == true)
        {
            if (mov.index != 0)
            {
                int ultimoBoton = contenedor.transform.childCount - 1;
                Debug.Log(ultimoBoton);
                // The last child's tag identifies the command of the current run; a match raises
                // its cantidadMovs, so pressing Up twice leaves one Up button showing 2.
                if (contenedor.transform.GetChild(ultimoBoton).gameObject.tag == EsteObjeto.tag)
                {
                    Debug.Log("Iguales");
                    direccion[mov.index] = EsteObjeto.tag;
                    mov.index++;
                    contenedor.transform.GetChild(ultimoBoton).gameObject.GetComponent<Indexs>().cantidadMovs++;
                }
                else
                {
                    direccion[mov.index] = EsteObjeto.tag;
                    mov.index++;
                    Instantiate(EsteObjeto, contenedor.transform);
                    // Each new button past 11 widens the main container 55 units to the left, the
                    // same step Load applies to restored buttons.
                    if (contenedor.transform.childCount > 11)
                    {
                        contenedor.GetComponent<RectTransform>().offsetMin += new Vector2(-55f, 0);
                    }
                }
            }
            else
            {
                direccion[mov.index] = EsteObjeto.tag;
                Instantiate(EsteObjeto, contenedor.transform);
                mov.index++;
            }
        }
        else if (mov.indexProc < mov.tamañoProc && control.Main == false)
        {
            if (mov.indexProc != 0)
            {
                // Mirrors the main branch, except that the procedure container is never widened.
                int ultimoBoton = contenedorProcedimiento.transform.childCount - 1;
                Debug.Log(ultimoBoton);
                if (contenedorProcedimiento.transform.GetChild(ultimoBoton).gameObject.tag == EsteObjeto.tag)
                {
                    Debug.Log("Iguales");
                    proc[mov.indexProc] = EsteObjeto.tag;
                    mov.indexProc++;
                    contenedorProcedimiento.transform.GetChild(ultimoBoton).gameObject.GetComponent<Indexs>().cantidadMovs++;
                }
                else
                {
                    proc[mov.indexProc] = EsteObjeto.tag;
                    mov.indexProc++;
                    Instantiate(EsteObjeto, contenedorProcedimiento.transform);
                }
            }
            else
            {
                proc[mov.indexProc] = EsteObjeto.tag;
                Instantiate(EsteObjeto, contenedorProcedimiento.transform);
                mov.indexProc++;
            }
        }
        else
        {
            Debug.Log("Error, muchos movs");
        }
    }
}
