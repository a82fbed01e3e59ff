/*
 * At start, swaps the credits background to the sprite for the language stored under "Idioma".
 * Portugues maps to br, and an unmatched value keeps the current sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class IdiomaPorSPriteEnCreditos : MonoBehaviour
{
    public Image bckgrnd;
    public Sprite latino;
    public Sprite ingles;
    public Sprite br;
    public Sprite chino;

    // Start is called before the first frame update
    void Start()
    {
        switch (PlayerPrefs.GetString("Idioma"))
        {
            case "Latino":
                {
                    bckgrnd.sprite = latino;
                    break;
                }
            case "Ingles":
                {
                    bckgrnd.sprite = ingles;
                    break;
                }
            case "Portugues":
                {
                    bckgrnd.sprite = br;
                    break;
                }
            case "Chino":
                {
                    bckgrnd.sprite = chino;
                    break;
                }
        }
    }
}
