/*
 * Stores the player's program as JSON in Movs.antbot under Application.persistentDataPath.
 * GuardarMovs builds a DatosMovs snapshot from the BotonPlay and writes it to the file,
 * PonerEnCero deletes the file, and CargarMovs and CargarProc each read and parse the whole file
 * to return one of its two arrays.
 */
using UnityEngine;
using System.IO;

public static class SaveLoadManager {

	public static void GuardarMovs(BotonPlay btnDatos)
    {
        // File.WriteAllText creates the file if it is absent and otherwise replaces its contents.
        if(File.Exists(Application.persistentDataPath + "/Movs.antbot"))
        {
            DatosMovs datos = new DatosMovs(btnDatos);

            File.WriteAllText(Application.persistentDataPath + "/Movs.antbot", JsonUtility.ToJson(datos));
        }
        else
        {
            DatosMovs datos = new DatosMovs(btnDatos);

            File.WriteAllText(Application.persistentDataPath + "/Movs.antbot", JsonUtility.ToJson(datos));
        }

    }

    public static void PonerEnCero()
    {
        File.Delete(Application.persistentDataPath + "/Movs.antbot");
    }

    public static string[] CargarMovs()
    {
        // With no file, an empty array is returned, so BotonPlay.Load restores nothing.
        if (File.Exists(Application.persistentDataPath + "/Movs.antbot"))
        {
            DatosMovs datos = JsonUtility.FromJson<DatosMovs>(File.ReadAllText(Application.persistentDataPath + "/Movs.antbot"));

            return datos.Movs;
        }
        else
        {
            Debug.Log("Error");
            return new string[0];
        }
    }

    public static string[] CargarProc()
    {
        if (File.Exists(Application.persistentDataPath + "/Movs.antbot"))
        {
            DatosMovs datos = JsonUtility.FromJson<DatosMovs>(File.ReadAllText(Application.persistentDataPath + "/Movs.antbot"));

            return datos.Proc;
        }
        else
        {
            Debug.Log("Error");
            return new string[0];
        }
    }
}
