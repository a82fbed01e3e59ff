/*
 * Defines empty Start and Update callbacks, so the component does no work.
 */
using UnityEngine;

public class SonidoCaida : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		
	}
}
