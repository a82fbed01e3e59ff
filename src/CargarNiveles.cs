/*
 * Level shortcut: keys 1, 2 and 3 on the numeric keypad load the scenes at build indexes 0, 1 and
 * 2, checked every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CargarNiveles : MonoBehaviour {

	void Start () {		
	}
	
	void Update () {
        if (Input.GetKeyDown(KeyCode.Keypad1))
        {
            SceneManager.LoadScene(0);
           
        }
        if (Input.GetKeyDown(KeyCode.Keypad2))
        {
            SceneManager.LoadScene(1);
        }
        if (Input.GetKeyDown(KeyCode.Keypad3))
        {
            SceneManager.LoadScene(2);
        }
    }
}
