/*
 * Runs xUnit checks on the game's rules through helpers inherited from Juego. Each test loads a
 * scene with Cargar, builds or plays moves, steps frames with Engine.Frame, then checks the ant's
 * move arrays, indices and block layout. Later steps in a test depend on earlier ones, such as
 * Play before Reset.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ReglasTests : Juego
{
    /// <summary>
    /// Alternates a and b starting with a, so Alternos(3, "Up", "Down") gives Up, Down, Up.
    /// </summary>
    static string[] Alternos(int n, string a, string b) => Enumerable.Range(0, n).Select(i => i % 2 == 0 ? a : b).ToArray();

    [Fact]
    public void RemovingFromFullListsShiftsThemWithinTheirLength()
    {
        Cargar("Nivel1");
        Crear("P1:", "Left", "Right", "Left", "Right", "Left", "Right");
        // Deleting the first block of a full list shifts each later move one slot forward and
        // leaves null in the freed last slot.
        Bloque(Proc, 0).GetComponent<BorrarEsteBoton>().BorrarEsteBtn();
        Assert.Equal(new[] { "Right", "Left", "Right", "Left", "Right", null }, Hormiga.movsProc);
        Assert.Equal(5, Hormiga.indexProc);

        Crear("Main:");
        Crear(Alternos(16, "Up", "Down"));
        Bloque(Dir, 0).GetComponent<BorrarEsteBoton>().BorrarEsteBtn();
        // The expected list is the 16 moves with the leading Up removed.
        Assert.Equal(Alternos(15, "Down", "Up").Append(null), Hormiga.movs);
        Assert.Equal(15, Hormiga.index);
    }

    [Fact]
    public void TheSavedProgramIsRebuiltIntoGroupedBlocksOnAWidenedPanel()
    {
        Cargar("Nivel1");
        // Alternos(13) ends on Left, so an extra Left gives 14 main moves; P1: then sends Up, Up,
        // Down to the procedure.
        Crear(Alternos(13, "Left", "Right").Concat(new[] { "Left", "P1:", "Up", "Up", "Down" }).ToArray());
        Play.btnPlay();
        Find<Reset>().Reiniciar();
        Engine.Frame();
        Engine.Frame();
        // The two final Lefts share one block, so 14 moves rebuild into 13 blocks; likewise Up, Up
        // and Down become blocks of 2 and 1.
        Assert.Equal(13, Dir.childCount);
        Assert.Equal(2, Bloque(Dir, 12).cantidadMovs);
        Assert.Equal(-110, Dir.GetComponent<RectTransform>().offsetMin.x);
        Assert.Equal(14, Hormiga.index);
        Assert.Equal(new[] { 2, 1 }, Enumerable.Range(0, Proc.childCount).Select(i => Bloque(Proc, i).cantidadMovs));
        Assert.Equal(3, Hormiga.indexProc);
    }

    [Fact]
    public void BeesTakeTheirStepsInTurnAndComeFromBehindTheAnt()
    {
        Cargar("Nivel2");
        AgarrarHormiga abeja = Play.Abeja.GetComponent<AgarrarHormiga>();
        for (int i = 0; i < 4; i++)
        {
            abeja.MandarAbeja();
            Engine.Frame();
        }
        Assert.Equal(new[] { 2, 3, 4, 2 }, FindAll<AgarrarHormiga>().Select(a => a.cantidadDeMovimientos));

        Cargar("Nivel2");
        Hormiga.Derecha();
        Play.Abeja.GetComponent<AgarrarHormiga>().MandarAbeja();
        Transform nueva = Find<AgarrarHormiga>().transform;
        Cerca(new Vector3(-27, 2.5f, 0), nueva.position);
        Assert.Equal(90, nueva.eulerAngles.y);
    }

    [Fact]
    public void ReplayingAnEarlierLevelNeverLowersProgress()
    {
        // Stored progress starts above the level reached by finishing Nivel1, so replaying must
        // keep it at 5.
        PlayerPrefs.SetInt("NivelActual", 5);
        Cargar("Nivel1");
        Jugar(11, "Up", "Up", "Pick", "Up", "Up");
        Assert.Equal("Nivel2", Escena);
        Assert.Equal(5, PlayerPrefs.GetInt("NivelActual"));
    }
}
