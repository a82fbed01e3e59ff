/*
 * Lays out a level grid from the sibling Nivel component. Awake copies its width, tile indices and
 * prefab list. Start spawns one prefab per index, moving this object's own transform one unit
 * along x and wrapping to the next row in z after every ancho tiles.
 */
using UnityEngine;

public class GeneradorEscenario : MonoBehaviour
{
    private int ancho;
    private int[] nivel = new int[0];
    private GameObject[] Pisos;
    private int contador = 1;
    private Nivel datos;
    // Start is called before the first frame update
    void Awake()
    {
        datos = GetComponent<Nivel>();
        nivel = datos.nivel;
        ancho = datos.ancho;
        Pisos = datos.pisos;

        
            
        
    
}
private void Start()
    {
        // Each entry of nivel indexes Pisos. With ancho 3, tiles land at x 0, 1, 2 of the starting
        // x at z 0; the cursor then returns to x 0 at z 1, and the generator ends up moved.
        foreach (var item in nivel)
        {
            if (contador < ancho)
            {
                
                Instantiate(Pisos[item],transform.position,Quaternion.identity);
                transform.position = new Vector3(transform.position.x + 1, transform.position.y, transform.position.z);
                contador = contador + 1;
            }

            else
            {
                contador = 1;
                Instantiate(Pisos[item], transform.position, Quaternion.identity);
                transform.position = new Vector3(transform.position.x - (ancho - 1), transform.position.y, transform.position.z);
                transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + 1);

            }
            
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
