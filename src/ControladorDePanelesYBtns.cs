/*
 * Switches the editing interface between the main program and the procedure P1. ProcPanel and
 * MainPanel swap the tab and panel sprites, enlarge the selected tab's background and label while
 * shrinking the other's, and show only the matching command container. The Main flag they set is
 * read by CreaEsteBoton.Crear to decide which list a new command goes into.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControladorDePanelesYBtns : MonoBehaviour {

    public Button prim;
    public Button sec;

    public GameObject pnl;

    public GameObject goMain;
    public GameObject ImgMain;
    private RectTransform recMain;
    public GameObject backgroundMain;

    public GameObject goProc;
    public GameObject ImgProc;
    private RectTransform recProc;
    public GameObject backgroundProc;

    public GameObject p1;

    public Text txtMain;
    public Text txtP1;

    private Image pnlFondo;

    public Sprite btnPrim1;
    public Sprite btnPrim2;
    public Sprite btnSec1;
    public Sprite btnSec2;

    public Sprite pnlMain;
    public Sprite pnlProc;

    /// <summary>
    /// Starts true, matching the main-panel sprite that Start assigns.
    /// </summary>
    public bool Main = true;


    /// <summary>
    /// pnlFondo, recProc and recMain are cached here, so ProcPanel and MainPanel must not run
    /// before Start.
    /// </summary>
    void Start () {
        pnlFondo = pnl.GetComponent<Image>();
        pnlFondo.sprite = pnlMain;

        recProc = backgroundProc.GetComponent<RectTransform>();
        recMain = backgroundMain.GetComponent<RectTransform>();
    }

    public void ProcPanel()
    {
        prim.image.sprite = btnPrim2;
        sec.image.sprite = btnSec2;
        pnlFondo.sprite = pnlProc;

        // The active tab's background is 60×25 and the inactive one's is 50×15; MainPanel applies
        // the reverse.
        recProc.sizeDelta = new Vector2(60, 25);
        recMain.sizeDelta = new Vector2(50, 15);

        txtMain.rectTransform.sizeDelta = new Vector2(40f, 15f);
        txtP1.rectTransform.sizeDelta = new Vector2(40f, 25f);
        txtP1.rectTransform.localPosition = new Vector2(0, 5);

        txtMain.rectTransform.localPosition = new Vector2(0, 0.5f);

        goMain.SetActive(false);
        ImgMain.SetActive(false);
        goProc.SetActive(true);
        ImgProc.SetActive(true);

        // p1 stays hidden while the procedure is being edited; MainPanel shows it again.
        p1.SetActive(false);

        Main = false;
    }

    public void MainPanel()
    {
        prim.image.sprite = btnPrim1;
        sec.image.sprite = btnSec1;
        pnlFondo.sprite = pnlMain;

        recProc.sizeDelta = new Vector2(50, 15);
        recMain.sizeDelta = new Vector2(60, 25);

        txtMain.rectTransform.sizeDelta = new Vector2(40f, 25f);
        txtP1.rectTransform.sizeDelta = new Vector2(40f, 15f);
        txtMain.rectTransform.localPosition = new Vector2(0, 5);
        txtP1.rectTransform.localPosition = new Vector2(0, 0.5f);

        goMain.SetActive(true);
        ImgMain.SetActive(true);
        goProc.SetActive(false);
        ImgProc.SetActive(false);

        p1.SetActive(true);

        Main = true;
    }
}
