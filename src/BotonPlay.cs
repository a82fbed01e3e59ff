/*
 * Runs the player's block program: it restores saved commands into rows of buttons when the scene
 * starts, then plays them back one at a time on a timer. Load reads the saved main and procedure
 * lists through SaveLoadManager, writes them into the MovimientosPersonaje arrays and rebuilds the
 * Dir and Proc containers, merging each run of the same command into one button that carries a
 * count. Pressing play saves the current lists and starts Mover, which performs each main command,
 * reschedules itself with Invoke and greys out the button whose run is executing. A P1 entry hands
 * control to MoverProc, which walks the procedure list the same way and returns to Mover when it
 * ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class BotonPlay : MonoBehaviour {

    private GameObject personaje;
    public MovimientosPersonaje mov;
    private AgarrarObjeto agObj;
    public GameObject Abeja;
    private AgarrarHormiga agHor;
    private MovimientoHormigaNegra HorNegra;
    /// <summary>
    /// Position in mov.movs of the next main command Mover will run; btnPlay resets it to 0.
    /// </summary>
    public int index;
    /// <summary>
    /// Position in mov.movsProc of the next procedure command; MoverProc sets it back to 0 when the
    /// procedure ends, so each P1 starts the procedure from its first entry.
    /// </summary>
    public int indexProc;
    private Button btn;

    /// <summary>
    /// Computed once in Start as largoDir plus largoProc, where largoProc keeps whatever value the
    /// inspector gives it.
    /// </summary>
    public int largoTotal;
    public int largoDir;
    public int largoProc;

    private GameObject Dir;
    public GameObject Proc;

    [Header("Botones para crear")]
    public GameObject btnUp;
    public GameObject btnDown;
    public GameObject btnLeft;
    public GameObject btnRight;
    public GameObject btnPick;
    public GameObject btnWait;
    public GameObject btnAbeja;
    public GameObject btnHormigaNegra;
    public GameObject btnP1;

    /// <summary>
    /// Button.colors is a struct, so Mover edits this copy and assigns it back to make the change
    /// take effect.
    /// </summary>
    public ColorBlock clrBtn;
    public Color gris;
    public Color blanco;

    /// <summary>
    /// Running sum of cantidadMovs over the buttons already greyed; when index reaches it, Mover
    /// moves on to the next button in Dir.
    /// </summary>
    public int movsTotal = 0;
    /// <summary>
    /// Child of Dir whose run of commands begins at position movsTotal.
    /// </summary>
    public int hijoActual = 0;
    public int indexAux = 0;

    void Start()
    {
        // Load uses mov, Dir and Proc, so these lookups must come before it; FindGameObjectWithTag
        // finds only active objects, so Dir and Proc must be active when the scene starts.
        personaje = GameObject.FindGameObjectWithTag("Player");
        mov = personaje.GetComponent<MovimientosPersonaje>();
        Dir = GameObject.FindGameObjectWithTag("Dir");
        Proc = GameObject.FindGameObjectWithTag("Proc");

        // Counts only the buttons placed in the scene before Load adds the restored ones.
        largoDir = Dir.transform.childCount;
        largoTotal = largoDir + largoProc;

        Load();

    }

    public void Save()
    {
        SaveLoadManager.GuardarMovs(this);
    }

    public void Load()
    {
        // Both calls return an empty array when no save file exists; both loops are then skipped
        // and only the width check at the end runs.
        string[] cargarMovs = SaveLoadManager.CargarMovs();
        string[] cargarProc = SaveLoadManager.CargarProc();
        // Each saved entry is copied into mov.movs at the same position, so mov.movs must be at
        // least as long as the saved array, which DatosMovs sizes to tamañoMovs.
        for (int i = 0; i < cargarMovs.Length; i++)
        {
            mov.movs[i] = cargarMovs[i];
            
            // Any other string, such as an empty slot, is still copied, but it creates no button
            // and does not advance mov.index.
            if(cargarMovs[i] == "Up" || cargarMovs[i] == "Down" || cargarMovs[i] == "Left" || cargarMovs[i] == "Right" || cargarMovs[i] == "Pick" || cargarMovs[i] == "Wait"
                || cargarMovs[i] == "Abeja" || cargarMovs[i] == "HormigaNegra" || cargarMovs[i] == "P1" )
            {
                // Buttons are added only while mov.index is below tamañoMovs, but mov.index is
                // incremented below for every recognised entry.
                if (mov.index < mov.tamañoMovs)
                {
                    // mov.index is 0 only before the first recognised entry, when Dir holds no
                    // button to compare with.
                    if (mov.index != 0)
                    {
                        int ultimoBoton = Dir.transform.childCount - 1;
                        // A run of identical commands shares one button whose tag matches the
                        // command. For saved Up, Up, Left, the first Up creates a button, the
                        // second raises its count to 2, and Left creates a new button.
                        if (Dir.transform.GetChild(ultimoBoton).gameObject.tag == mov.movs[i])
                        {
                            Debug.Log("Iguales");
                            Dir.transform.GetChild(ultimoBoton).gameObject.GetComponent<Indexs>().cantidadMovs++;
                        }
                        else
                        {
                            switch (mov.movs[i])
                            {
                                case "Up":
                                    Instantiate(btnUp, Dir.transform);
                                    break;
                                case "Down":
                                    Instantiate(btnDown, Dir.transform);
                                    break;
                                case "Left":
                                    Instantiate(btnLeft, Dir.transform);
                                    break;
                                case "Right":
                                    Instantiate(btnRight, Dir.transform);
                                    break;
                                case "Pick":
                                    Instantiate(btnPick, Dir.transform);
                                    break;
                                case "Wait":
                                    Instantiate(btnWait, Dir.transform);
                                    break;
                                case "Abeja":
                                    Instantiate(btnAbeja, Dir.transform);
                                    break;
                                case "HormigaNegra":
                                    Instantiate(btnHormigaNegra, Dir.transform);
                                    break;
                                case "P1":
                                    Instantiate(btnP1, Dir.transform);
                                    break;
                            }
                        }
                    }
                    else
                    {
                        Debug.Log("Es el primer");
                        switch (mov.movs[i])
                        {
                            case "Up":
                                Instantiate(btnUp, Dir.transform);
                                break;
                            case "Down":
                                Instantiate(btnDown, Dir.transform);
                                break;
                            case "Left":
                                Instantiate(btnLeft, Dir.transform);
                                break;
                            case "Right":
                                Instantiate(btnRight, Dir.transform);
                                break;
                            case "Pick":
                                Instantiate(btnPick, Dir.transform);
                                break;
                            case "Wait":
                                Instantiate(btnWait, Dir.transform);
                                break;
                            case "Abeja":
                                Instantiate(btnAbeja, Dir.transform);
                                break;
                            case "HormigaNegra":
                                Instantiate(btnHormigaNegra, Dir.transform);
                                break;
                            case "P1":
                                Instantiate(btnP1, Dir.transform);
                                break;
                        }
                    }
                }
                mov.index++;
            }

        }

        for (int i = 0; i < cargarProc.Length; i++)
        {
            mov.movsProc[i] = cargarProc[i];
            // P1 is not in this list, so a saved procedure entry of P1 creates no button and does
            // not advance mov.indexProc.
            if (cargarProc[i] == "Up" || cargarProc[i] == "Down" || cargarProc[i] == "Left" || cargarProc[i] == "Right" || cargarProc[i] == "Pick" || cargarProc[i] == "Wait"
                || cargarProc[i] == "Abeja" || cargarProc[i] == "HormigaNegra")
            {
                if (mov.indexProc < mov.tamañoProc)
                {
                    if (mov.indexProc != 0)
                    {
                        int ultimoBoton = Proc.transform.childCount - 1;
                        if (Proc.transform.GetChild(ultimoBoton).gameObject.tag == mov.movsProc[i])
                        {
                            Debug.Log("Iguales");
                            Proc.transform.GetChild(ultimoBoton).gameObject.GetComponent<Indexs>().cantidadMovs++;
                        }
                        else
                        {
                            switch (mov.movsProc[i])
                            {
                                case "Up":
                                    Instantiate(btnUp, Proc.transform);
                                    break;
                                case "Down":
                                    Instantiate(btnDown, Proc.transform);
                                    break;
                                case "Left":
                                    Instantiate(btnLeft, Proc.transform);
                                    break;
                                case "Right":
                                    Instantiate(btnRight, Proc.transform);
                                    break;
                                case "Pick":
                                    Instantiate(btnPick, Proc.transform);
                                    break;
                                case "Wait":
                                    Instantiate(btnWait, Proc.transform);
                                    break;
                                case "Abeja":
                                    Instantiate(btnAbeja, Proc.transform);
                                    break;
                                case "HormigaNegra":
                                    Instantiate(btnHormigaNegra, Proc.transform);
                                    break;
                            }
                        }
                    }
                    else
                    {
                        Debug.Log("Es el primer");
                        switch (mov.movsProc[i])
                        {
                            case "Up":
                                Instantiate(btnUp, Proc.transform);
                                break;
                            case "Down":
                                Instantiate(btnDown, Proc.transform);
                                break;
                            case "Left":
                                Instantiate(btnLeft, Proc.transform);
                                break;
                            case "Right":
                                Instantiate(btnRight, Proc.transform);
                                break;
                            case "Pick":
                                Instantiate(btnPick, Proc.transform);
                                break;
                            case "Wait":
                                Instantiate(btnWait, Proc.transform);
                                break;
                            case "Abeja":
                                Instantiate(btnAbeja, Proc.transform);
                                break;
                            case "HormigaNegra":
                                Instantiate(btnHormigaNegra, Proc.transform);
                                break;

                        }
                    }
                }
                mov.indexProc++;

            }
            Proc.SetActive(false);
        }
        // Beyond 11 buttons, the container is widened 55 units to the left for each extra button;
        // with 14 buttons, offsetMin.x moves by -165. This is the same per-button step that
        // CreaEsteBoton.Crear applies while editing.
        if (Dir.transform.childCount > 11)
        {
            Dir.GetComponent<RectTransform>().offsetMin += new Vector2(-55f * (Dir.transform.childCount - 11), 0);
        }
    }
	public void btnPlay()
    {

        // Restarts playback at the first main entry. The character's components, the Abeja
        // component and the object tagged Negra are looked up on every press, so those objects
        // must exist when play is pressed.
        index = 0;
        personaje = GameObject.FindGameObjectWithTag("Player");
        mov = personaje.GetComponent<MovimientosPersonaje>();
        agObj = personaje.GetComponent<AgarrarObjeto>();
        agHor = Abeja.GetComponent<AgarrarHormiga>();
        HorNegra = GameObject.FindGameObjectWithTag("Negra").GetComponent<MovimientoHormigaNegra>();
        btn = GetComponent<Button>();
        // Saves the program about to run, so a later scene reload brings it back through Load.
        Save();
        // A delay of 0 runs Mover through Unity's Invoke scheduler rather than directly inside
        // this call.
        Invoke("Mover", 0);

    }
 
    public void Mover()
    {
        // The play button stays disabled from the first step for the rest of the run.
        btn.interactable = false;
        // Playback stops once every entered main command has run, meaning index has reached
        // mov.index, or once the character is dead; the else branch only logs.
        if (index < mov.index && mov.muerto == false) {
            // With runs Up×3 then Left×1: at index 0, movsTotal is 0, so button 0 turns grey and
            // movsTotal becomes 3; at index 3, button 1 turns grey and movsTotal becomes 4.
            if (index == movsTotal)
            {
                movsTotal += Dir.transform.GetChild(hijoActual).gameObject.GetComponent<Indexs>().cantidadMovs;
                clrBtn = Dir.transform.GetChild(hijoActual).GetComponent<Button>().colors;
                clrBtn.normalColor = gris;
                Dir.transform.GetChild(hijoActual).GetComponent<Button>().colors = clrBtn;
                hijoActual++;
                
            }
            
            // Each case performs one action and schedules the next Mover call after a delay that
            // suits it: 0.7 s for moves, picks and the black ant, 1 s for Wait and 5 s for the
            // bee.
            switch (mov.movs[index])
        {
            case "Up":
                mov.Adelante();
                Invoke("Mover", 0.7f);
                break;
            case "Right":
                mov.Derecha();
                Invoke("Mover", 0.7f);
                break;
            case "Down":
                mov.Atras();
                Invoke("Mover", 0.7f);
                break;
            case "Left":
                mov.Izquierda();
                Invoke("Mover", 0.7f);
                break;
            case "Pick":
                agObj.Agarrar();
                Invoke("Mover", 0.7f);
                break;
            case "PickOut":
                agObj.Agarrar();
                Invoke("Mover", 0.7f);
                break;
            case "Wait":
                mov.Esperar();
                Invoke("Mover", 1);
                break;
            case "Abeja":
                    // The bee is sent only when MovimientosPersonaje allows it; otherwise the
                    // action is skipped, but the step still lasts the full 5 s.
                    if (mov.puedeUsarAbeja == true && mov.muerto == false)
                    {
                        agHor.MandarAbeja();
                    }
                    else
                    {
                        Debug.Log("Solo se puede usar estando frente al agua");
                    }
                Invoke("Mover", 5);
                break;
            case "HormigaNegra":
                HorNegra.Comenzar();
                Invoke("Mover", 0.7f);
                break;
            // P1 schedules MoverProc, which calls Mover again when the subroutine finishes; by then
            // index already points past the P1, even when the subroutine is empty.
            case "P1":
                Invoke("MoverProc", 0);
                break;
            // Any string that matches no case, including this one, schedules no further call, so
            // playback halts at that entry.
            case "null": //Este case es por las dudas que quede algo, pero no deberia ejecutarse
                break;
        }
            // Incremented after scheduling; the scheduled call runs later, so it sees the next
            // index.
            index++;
            
        }
        else
        {
            Debug.Log("Termino");
        }
    }

    public void MoverProc()
    {
        // Procedure entries run until indexProc reaches mov.indexProc, the number of commands
        // entered in the procedure, or until the character dies.
        if (indexProc < mov.indexProc && mov.muerto == false)
        {
            
            // Uses the same delays as Mover; an unmatched entry schedules nothing, so neither the
            // procedure nor the main list continues.
            switch (mov.movsProc[indexProc])
            {
                case "Up":
                    mov.Adelante();
                    Invoke("MoverProc", 0.7f);
                    break;
                case "Right":
                    mov.Derecha();
                    Invoke("MoverProc", 0.7f);
                    break;
                case "Down":
                    mov.Atras();
                    Invoke("MoverProc", 0.7f);
                    break;
                case "Left":
                    mov.Izquierda();
                    Invoke("MoverProc", 0.7f);
                    break;
                case "Pick":
                    agObj.Agarrar();
                    Invoke("MoverProc", 0.7f);
                    break;
                case "PickOut":
                    agObj.Agarrar();
                    Invoke("MoverProc", 0.7f);
                    break;
                case "Wait":
                    mov.Esperar();
                    Invoke("MoverProc", 1);
                    break;
                case "Abeja":
                        if (mov.puedeUsarAbeja == true && mov.muerto == false)
                        {
                            agHor.MandarAbeja();
                        }
                        else
                        {
                            Debug.Log("Solo se puede usar estando frente al agua");
                        }
                    Invoke("MoverProc", 5);
                    break;
                case "HormigaNegra":
                    HorNegra.Comenzar();
                    Invoke("MoverProc", 0.7f);
                    break;
                case "null": //Este case es por las dudas que quede algo, pero no deberia ejecutarse
                    break;
            }
            indexProc++;
        }
        else
        {
            Debug.Log("TerminoProc");
            // Resetting here lets a later P1 run the whole procedure again; Mover is called
            // directly, so the next main command starts without extra delay.
            indexProc = 0;
            Mover();
            
        }
    }


}
