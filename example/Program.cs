// The host's part that the Unity player would do: loads scene 0 and plays as a player would, then
// presses the command buttons named on the command line ("P1:" switches to the P1 panel) and Play.
// Example: dotnet run --project example -- Up Up Pick Up Up
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// The real console writer is kept here because Main redirects Console.Out to TextWriter.Null,
    /// so only the lines written through salida appear.
    /// </summary>
    static TextWriter salida;
    /// <summary>
    /// Holds the last active scene seen by Avanzar, which updates it and prints each change.
    /// </summary>
    static string escena;

    public static int Main(string[] args)
    {
        Escenas.Registrar();
        salida = Console.Out;
        Console.SetOut(TextWriter.Null);
        Engine.Boot();
        Avanzar(15, () => escena == "MenuPrincipal");
        Object.FindObjectOfType<BotonDeInicio>().InicioDeNivel();
        Avanzar(1, () => escena == "SeleccionDeNiveles");
        // One extra frame lets the selection scene's scripts start before level 1 is picked by its
        // button text.
        Engine.Frame();
        Object.FindObjectsOfType<NivelActivadoDesactivado>().First(n => n.txtNivel.text == "1").cargaNivel();
        Avanzar(2, () => false);

        foreach (string arg in args)
        {
            if (arg == "P1:") Object.FindObjectOfType<ControladorDePanelesYBtns>().ProcPanel();
            else if (Array.IndexOf(Escenas.Comandos, arg) < 0) salida.WriteLine("Unknown command: " + arg);
            else Object.FindObjectsOfType<CreaEsteBoton>().First(b => b.EsteObjeto.tag == arg).Crear();
            Engine.Frame();
        }

        string nivel = escena;
        BotonPlay play = Object.FindObjectOfType<BotonPlay>();
        MovimientosPersonaje mov = play.mov;
        play.btnPlay();
        int paso = 0, pasoProc = 0;
        string comando = null;
        float quieto = 0;
        // Runs up to 120 s of game time in 0.02 s frames. quieto counts seconds since the last new
        // command.
        for (float t = 0; t < 120 && escena == nivel; t += 0.02f, quieto += 0.02f)
        {
            Vector3 donde = mov.transform.position;
            float rumbo = mov.transform.eulerAngles.y;
            Avanzar(0.02f, () => false);
            if (escena != nivel) break;
            // A new command has started when the main index moved or the P1 index grew. terminado
            // needs the main index to have reached the ant's move count, no procedure running and
            // over 1 s of quiet.
            bool nuevo = play.index != paso || play.indexProc > pasoProc;
            bool fin = mov.muerto || !mov.gameObject.activeInHierarchy || mov.ErrorHormiguero.timesPlayed > 0;
            bool terminado = play.index >= mov.index && play.indexProc == 0 && quieto > 1;
            // The previous command is printed with the position and heading from before this
            // frame.
            if (comando != null && (nuevo || terminado || fin))
                salida.WriteLine($"  {comando,-14} ant at {donde}, facing {rumbo:0}");
            if (nuevo)
            {
                // The index already points past the command now running, hence the - 1.
                comando = play.indexProc > pasoProc ? "P1 > " + mov.movsProc[play.indexProc - 1] : mov.movs[play.index - 1];
                quieto = 0;
            }
            else if (terminado) comando = null;
            paso = play.index;
            pasoProc = play.indexProc;
            if (mov.muerto || !mov.gameObject.activeInHierarchy)
            {
                salida.WriteLine("The ant died.");
                return 1;
            }
            if (mov.ErrorHormiguero.timesPlayed > 0)
            {
                salida.WriteLine("The anthill played the error sound: no leaf, no win.");
                return 1;
            }
            // After 10 s idle with nothing left to run, the loop stops and the run counts as not
            // won.
            if (terminado && quieto > 10) break;
        }
        if (escena == nivel)
        {
            salida.WriteLine("The program ended without a win.");
            return 1;
        }
        salida.WriteLine($"{nivel} won; NivelActual is {PlayerPrefs.GetInt("NivelActual")}.");
        return 0;
    }

    static void Avanzar(float segundos, Func<bool> hasta)
    {
        // The condition is checked before each frame, so the loop stops as soon as it holds or
        // after the given seconds of 0.02 s frames.
        for (float t = 0; t < segundos && !hasta(); t += 0.02f)
        {
            Engine.Frame();
            string nombre = SceneManager.GetActiveScene().name;
            if (nombre != escena) salida.WriteLine("Scene " + (escena = nombre));
        }
    }
}
