/*
 * Keeps the object this is attached to alive across scene loads.
 */
using UnityEngine;

public class NoDestruirEsteObj : MonoBehaviour
{

    public void Awake()
    {
        DontDestroyOnLoad(this);
    }
}
