/*
 * At start, sets the sibling Text to the phrase for the language stored under the PlayerPrefs key
 * "Idioma". An unmatched value leaves the text as authored.
 */
using UnityEngine;
using UnityEngine.UI;

public class CambiaIdiomaATextoPOO : MonoBehaviour
{
    
    /// <summary>
    /// Each field holds the same sentence in one language; only the one chosen in Start is ever
    /// shown.
    /// </summary>
    [Header("Misma frase escrita en todos los idiomas")]
    public string Latino;
    public string Ingles;
    public string Portugues;
    public string Chino;



    void Start()
    {
        switch (PlayerPrefs.GetString("Idioma"))
        {
            case "Latino":
                {
                    GetComponent<Text>().text = Latino;
                    break;
                }
            case "Ingles":
                {
                    GetComponent<Text>().text = Ingles;
                    break;
                }
            case "Portugues":
                {
                    GetComponent<Text>().text = Portugues;
                    break;
                }
            case "Chino":
                {
                    GetComponent<Text>().text = Chino;
                    break;
                }


        }
    }
}
