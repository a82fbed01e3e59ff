/*
 * Shows how much room each list has left, computed as array length minus entries used; 20 slots
 * with mov.index at 7 show 13. The labels refresh every physics step.
 */
using UnityEngine;
using UnityEngine.UI;

public class MuestraMovimientosRestantes : MonoBehaviour {

    public Text movsDir;
    public Text movsProc;
    private MovimientosPersonaje mov;

    private void Start()
    {
        mov = GameObject.FindGameObjectWithTag("Player").GetComponent<MovimientosPersonaje>();
    }

    void FixedUpdate () {
        movsDir.text = (mov.movs.Length - mov.index).ToString();
        movsProc.text = (mov.movsProc.Length - mov.indexProc).ToString();
    }
}
