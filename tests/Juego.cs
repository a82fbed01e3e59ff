using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets a clean PlayerPrefs and its own data folder, then loads the example's scenes
/// as the game would: levels are reached through the main menu, which keeps the music object.
/// </summary>
public abstract class Juego : IDisposable
{
    protected Juego()
    {
        Escenas.Registrar();
        PlayerPrefs.DeleteAll();
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
    }

    public void Dispose() => Directory.Delete(Application.persistentDataPath, true);

    protected static string Escena => SceneManager.GetActiveScene().name;
    protected static string Guardado => Path.Combine(Application.persistentDataPath, "Movs.antbot");
    protected static T Find<T>() where T : Object => Object.FindObjectOfType<T>();
    protected static T[] FindAll<T>() where T : Object => Object.FindObjectsOfType<T>();
    protected static GameObject Obj(string name) => GameObject.Find(name);
    protected static MovimientosPersonaje Hormiga => Find<MovimientosPersonaje>();
    protected static BotonPlay Play => Find<BotonPlay>();
    protected static Transform Dir => Find<ControladorDePanelesYBtns>().goMain.transform;
    protected static Transform Proc => Find<ControladorDePanelesYBtns>().goProc.transform;

    /// <summary>
    /// Deletes the saved program as the splash does, loads the main menu, then the scene, and runs
    /// its first frames.
    /// </summary>
    protected static void Cargar(string escena)
    {
        SaveLoadManager.PonerEnCero();
        Engine.Boot(1);
        Engine.Frame();
        if (escena != "MenuPrincipal") SceneManager.LoadScene(escena);
        Engine.Frame();
        Engine.Frame();
    }

    /// <summary>Presses command buttons; "P1:" switches to the P1 panel and "Main:" back.</summary>
    protected static void Crear(params string[] comandos)
    {
        foreach (string c in comandos)
        {
            if (c == "P1:") Find<ControladorDePanelesYBtns>().ProcPanel();
            else if (c == "Main:") Find<ControladorDePanelesYBtns>().MainPanel();
            else FindAll<CreaEsteBoton>().First(b => b.EsteObjeto.tag == c).Crear();
        }
    }

    protected static void Jugar(float segundos, params string[] comandos)
    {
        Crear(comandos);
        Play.btnPlay();
        Engine.Run(segundos);
    }

    /// <summary>Runs frames until the condition holds, for at most the given seconds.</summary>
    protected static void Hasta(Func<bool> condicion, float segundos = 20)
    {
        for (float t = 0; !condicion(); t += 0.02f)
        {
            Assert.True(t < segundos, "the condition did not hold in time");
            Engine.Frame();
        }
    }

    protected static Indexs Bloque(Transform panel, int i) => panel.GetChild(i).GetComponent<Indexs>();
    protected static void Cerca(float esperado, float valor) => Assert.InRange(valor, esperado - 0.01f, esperado + 0.01f);

    protected static void Cerca(Vector3 esperado, Vector3 valor)
    {
        Assert.True((esperado - valor).magnitude < 0.01f, $"expected {esperado}, got {valor}");
    }

    protected static string Salida(Action accion)
    {
        StringWriter w = new StringWriter();
        TextWriter antes = Console.Out, antesError = Console.Error;
        Console.SetOut(w);
        Console.SetError(w);
        try { accion(); }
        finally
        {
            Console.SetOut(antes);
            Console.SetError(antesError);
        }
        return w.ToString();
    }
}
