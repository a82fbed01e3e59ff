/*
 * Serializable snapshot of the main and procedure command arrays, written to JSON by
 * SaveLoadManager.GuardarMovs. The constructor sizes both arrays to the character's tamañoMovs and
 * tamañoProc capacities and copies that many entries, so the character's arrays must be at least
 * that long. An empty source array yields an empty array in the snapshot.
 */
using UnityEngine;

[System.Serializable]
public class DatosMovs  {

    public string[] Movs;
    public string[] Proc;

    public DatosMovs(BotonPlay btnDatos)
    {
        Movs = new string[GameObject.FindGameObjectWithTag("Player").GetComponent<MovimientosPersonaje>().tamañoMovs];
        Proc = new string[GameObject.FindGameObjectWithTag("Player").GetComponent<MovimientosPersonaje>().tamañoProc];

        if (btnDatos.mov.movs.Length > 0)
        {
            for (int i = 0; i < GameObject.FindGameObjectWithTag("Player").GetComponent<MovimientosPersonaje>().tamañoMovs; i++)
            {
                Movs[i] = btnDatos.mov.movs[i];
            }
        }
        else
        {
            Movs = new string[0];
        }
        if (btnDatos.mov.movsProc.Length > 0)
        {
            for (int i = 0; i < GameObject.FindGameObjectWithTag("Player").GetComponent<MovimientosPersonaje>().tamañoProc; i++)
            {
                Proc[i] = btnDatos.mov.movsProc[i];
            }
        }
        else
        {
            Proc = new string[0];
        }
    }
}
