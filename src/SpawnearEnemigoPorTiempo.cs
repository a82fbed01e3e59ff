using UnityEngine;

/// <summary>
/// Spawns a copy of a spider prefab every Tiempo seconds, giving it the route and facing set here.
/// </summary>
public class SpawnearEnemigoPorTiempo : MonoBehaviour
{
    public GameObject Araña;
    public float Tiempo;
    public float angulo;
    public int[] Recorrido = new int[0];
    private RecorridoFijo recAraña;
    // Start is called before the first frame update
    void Start()
    {
        recAraña = Araña.GetComponent<RecorridoFijo>();
        Invoke("InstanciaAraña", Tiempo);
    }
  
   public void InstanciaAraña()
    {
        // Writing to the prefab's component before Instantiate makes each copy start with this
        // route.
        recAraña.movs = Recorrido;
        recAraña.sePuedeMatar = true;
        Instantiate(Araña, transform.position, Quaternion.Euler(new Vector3(0, angulo, 0)));
        // Reschedules itself, so spawning repeats for as long as this object exists.
        Invoke("InstanciaAraña", Tiempo);  
    }
       
    // Update is called once per frame
    void Update()
    {
        
    }
}
