/*
 * Rearranges four flag images around the language stored in the "Idioma" preference. Every physics
 * step it tweens each flag to one of four configured slots and hides one flag. The selected
 * language's flag always goes to slot 1 and is moved to sibling index 3, so it draws after
 * lower-indexed siblings. The flags follow a fixed cycle 1→2→3→4→1. The flag just before the
 * selected one goes to slot 2. The one after it goes to slot 3. The remaining flag goes to slot 4
 * and is hidden.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AcomodarBanderas : MonoBehaviour
{
    /// <summary>
    /// Duration in seconds passed to each DOAnchorPos tween.
    /// </summary>
    public float velocidadMov;
    public Image bandera1;
    public Image bandera2;
    public Image bandera3;
    public Image bandera4;
    /// <summary>
    /// Anchored positions of the four slots. Slot 1 holds the selected flag, and the flag sent to
    /// slot 4 is deactivated.
    /// </summary>
    public float lugar1X;
    public float lugar1Y;
    public float lugar2X;
    public float lugar2Y;
    public float lugar3X;
    public float lugar3Y;
    public float lugar4X;
    public float lugar4Y;



    // Start is called before the first frame update
    void Start()
    {
    }

    /// <summary>
    /// Runs every physics step, so the tweens restart with the same targets and track a language
    /// change made elsewhere without an explicit call.
    /// </summary>
    void FixedUpdate()
    {
        switch (PlayerPrefs.GetString("Idioma"))
        {
            // Worked case: bandera1 goes to slot 1, bandera4 (its predecessor) to slot 2, and
            // bandera2 to slot 3. bandera3 goes to slot 4 and is hidden.
            case "Latino":
                bandera1.transform.SetSiblingIndex(3);
                bandera4.rectTransform.DOAnchorPos(new Vector2(lugar2X, lugar2Y), velocidadMov);
                bandera1.rectTransform.DOAnchorPos(new Vector2(lugar1X, lugar1Y), velocidadMov);
                bandera2.rectTransform.DOAnchorPos(new Vector2(lugar3X, lugar3Y), velocidadMov);
                bandera3.rectTransform.DOAnchorPos(new Vector2(lugar4X, lugar4Y), velocidadMov);
                bandera3.gameObject.SetActive(false);
                bandera1.gameObject.SetActive(true);
                bandera2.gameObject.SetActive(true);
                bandera4.gameObject.SetActive(true);

                break;
            case "Ingles":
                bandera2.transform.SetSiblingIndex(3);
                bandera1.rectTransform.DOAnchorPos(new Vector2(lugar2X, lugar2Y), velocidadMov);
                bandera2.rectTransform.DOAnchorPos(new Vector2(lugar1X, lugar1Y), velocidadMov);
                bandera3.rectTransform.DOAnchorPos(new Vector2(lugar3X, lugar3Y), velocidadMov);
                bandera4.rectTransform.DOAnchorPos(new Vector2(lugar4X, lugar4Y), velocidadMov);
                bandera4.gameObject.SetActive(false);
                bandera1.gameObject.SetActive(true);
                bandera2.gameObject.SetActive(true);
                bandera3.gameObject.SetActive(true);

                break;
            case "Portugues":
                bandera3.transform.SetSiblingIndex(3);
                bandera2.rectTransform.DOAnchorPos(new Vector2(lugar2X, lugar2Y), velocidadMov);
                bandera3.rectTransform.DOAnchorPos(new Vector2(lugar1X, lugar1Y), velocidadMov);
                bandera4.rectTransform.DOAnchorPos(new Vector2(lugar3X, lugar3Y), velocidadMov);
                bandera1.rectTransform.DOAnchorPos(new Vector2(lugar4X, lugar4Y), velocidadMov);
                bandera1.gameObject.SetActive(false);
                bandera3.gameObject.SetActive(true);
                bandera2.gameObject.SetActive(true);
                bandera4.gameObject.SetActive(true);

                break;
            case "Chino":
                bandera4.transform.SetSiblingIndex(3);
                bandera3.rectTransform.DOAnchorPos(new Vector2(lugar2X, lugar2Y), velocidadMov);
                bandera4.rectTransform.DOAnchorPos(new Vector2(lugar1X, lugar1Y), velocidadMov);
                bandera1.rectTransform.DOAnchorPos(new Vector2(lugar3X, lugar3Y), velocidadMov);
                bandera2.rectTransform.DOAnchorPos(new Vector2(lugar4X, lugar4Y), velocidadMov);
                bandera2.gameObject.SetActive(false);
                bandera1.gameObject.SetActive(true);
                bandera3.gameObject.SetActive(true);
                bandera4.gameObject.SetActive(true);

                break;
            // An unknown or missing language leaves every flag where it is.
            default:
                break;
        }



    }
}
