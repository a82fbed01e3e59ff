/*
 * Level layout data read by GeneradorEscenario: row width, tile prefabs and the tile index list.
 */
using UnityEngine;

public class Nivel : MonoBehaviour
{
    public int ancho;
    public GameObject[] pisos;

    public int[] nivel;

    void Start()
    {
    }
}
