/*
 * Checks level play: the floor grid, the loading bar, building the program in the main panel (Dir)
 * and the P1 panel (Proc), running it with Play, winning, resetting, each hazard that kills or
 * carries the ant, keys and tutorial highlights. Fixed timings are asserted with Run, while events
 * with no fixed moment are awaited with Hasta in 0.02 s frames. A death ends with the level
 * reloaded, seen as Hormiga returning a different MovimientosPersonaje. Traces start where the
 * tests show the ant: (1,1,0) facing 0 in Nivel1 and (3,1,0) in Nivel2.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class NivelesTests : Juego
{
    [Fact]
    public void FloorLaysOneTilePerEntryInRowsAlongX()
    {
        Cargar("Nivel2");
        // 56 tiles make 7 columns (x 0 to 6) by 8 rows (z 0 to 7), laid with x changing fastest,
        // so the last clone is a plain tile at (6,0,7).
        Transform[] pisos = FindAll<Transform>().Where(t => t.name.EndsWith("(Clone)")).ToArray();
        Assert.Equal(56, pisos.Length);
        // Holes sit at (0,0,0) and (6,0,2), and the whole row z = 4 is water; later tests drop the
        // ant and a stone into these tiles.
        Assert.Equal(new[] { new Vector3(0, 0, 0), new Vector3(6, 0, 2) }, pisos.Where(t => t.name == "Hoyo(Clone)").Select(t => t.position));
        Assert.Equal(Enumerable.Range(0, 7).Select(x => new Vector3(x, 0, 4)), pisos.Where(t => t.name == "Agua(Clone)").Select(t => t.position));
        Assert.Equal(new Vector3(6, 0, 7), pisos.Last().position);
        Assert.Equal("Piso(Clone)", pisos.Last().name);
    }

    [Fact]
    public void LoadingBarFillsOnTheFirstRunOnly()
    {
        // PrimeraPantalla 1 marks a first run: the bar shows, fills to 100 within 1 s (40 to 70 at
        // 0.5 s), then hides its screen and writes 0, so the screen is gone on the next load.
        PlayerPrefs.SetInt("PrimeraPantalla", 1);
        Cargar("Nivel1");
        BarraEnPatanllaDeCarga barra = Find<BarraEnPatanllaDeCarga>();
        Slider slider = barra.GetComponent<Slider>();
        Engine.Run(0.5f);
        Assert.True(barra.pantalla.activeSelf);
        Assert.InRange(slider.value, 40, 70);
        Engine.Run(0.5f);
        Assert.Equal(100, slider.value);
        Assert.False(barra.pantalla.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("PrimeraPantalla"));
        SceneManager.LoadScene("Nivel1");
        Engine.Frame();
        Engine.Frame();
        Assert.Null(Obj("PantallaDeCarga"));
    }

    [Fact]
    public void CommandButtonsWriteTheListsGroupingRepeatsUpToTheirSize()
    {
        Cargar("Nivel1");
        // Neighbouring repeats join one block with a count. Up, Up, Right, Up becomes Up×2,
        // Right×1, Up×1, while movs keeps each move in order, followed by null.
        Crear("Up", "Up", "Right", "P1:", "Left", "Left", "Main:", "Up");
        Engine.Frame();
        Assert.Equal(new[] { "Up", "Right", "Up" }, Enumerable.Range(0, Dir.childCount).Select(i => Dir.GetChild(i).tag));
        Assert.Equal(new[] { 2, 1, 1 }, Enumerable.Range(0, Dir.childCount).Select(i => Bloque(Dir, i).cantidadMovs));
        Assert.Equal("2", Bloque(Dir, 0).txtCantidadMovs.text);
        Assert.Equal(new[] { "Up", "Up", "Right", "Up", null }, Hormiga.movs.Take(5));
        Assert.Equal(1, Proc.childCount);
        Assert.Equal(2, Bloque(Proc, 0).cantidadMovs);
        Assert.Equal(new[] { "Left", "Left", null }, Hormiga.movsProc.Take(3));
        MuestraMovimientosRestantes restantes = Find<MuestraMovimientosRestantes>();
        // Remaining: 16 - 4 = 12 for the main list and 6 - 2 = 4 for P1, the limits reached below.
        Assert.Equal("12", restantes.movsDir.text);
        Assert.Equal("4", restantes.movsProc.text);

        // Twelve alternating moves never repeat the previous one, so each opens a block: 3 + 12 =
        // 15 blocks holding 16 moves, which fills the main list.
        Crear(Enumerable.Range(0, 12).Select(i => i % 2 == 0 ? "Down" : "Up").ToArray());
        Assert.Equal(15, Dir.childCount);
        Assert.Equal(-220, Dir.GetComponent<RectTransform>().offsetMin.x);
        // The extra Up and the fifth Left past 6 are each refused with one message, two in all;
        // the split pieces minus one count the messages.
        string log = Salida(() => Crear("Up", "P1:", "Left", "Left", "Left", "Left", "Left"));
        Assert.Equal(2, log.Split("Error, muchos movs").Length - 1);
        Assert.Equal(15, Dir.childCount);
        Assert.Equal(16, Hormiga.index);
        // The last accepted move is the twelfth alternating one (i = 11, odd), so it is Up.
        Assert.Equal("Up", Hormiga.movs[15]);
        Assert.Equal(6, Hormiga.indexProc);
        Assert.Equal(6, Bloque(Proc, 0).cantidadMovs);
    }

    [Fact]
    public void RemovingACommandTakesOneMoveOffItsBlockAndClosesTheGap()
    {
        Cargar("Nivel1");
        Crear("Up", "Up", "Right", "Up", "P1:", "Left", "Right", "Right");
        Crear("Main:");
        // Removing from a block of two lowers its count to 1 and shifts later moves down to Up,
        // Right, Up with index 3; the removal clip plays once.
        Bloque(Dir, 0).GetComponent<BorrarEsteBoton>().BorrarEsteBtn();
        Assert.Equal(1, Bloque(Dir, 0).cantidadMovs);
        Assert.Equal(new[] { "Up", "Right", "Up", null }, Hormiga.movs.Take(4));
        Assert.Equal(3, Hormiga.index);
        Assert.Equal(1, Find<SonidoSacarPoner>().sacar.timesPlayed);
        // Removing a block of one destroys it, and the two Up blocks left stay separate rather
        // than merging.
        Bloque(Dir, 1).GetComponent<BorrarEsteBoton>().BorrarEsteBtn();
        Engine.Frame();
        Assert.Equal(new[] { "Up", "Up" }, Enumerable.Range(0, Dir.childCount).Select(i => Dir.GetChild(i).tag));
        Assert.Equal(new[] { "Up", "Up", null }, Hormiga.movs.Take(3));
        Assert.Equal(2, Hormiga.index);

        Crear("P1:");
        Bloque(Proc, 0).GetComponent<BorrarEsteBoton>().BorrarEsteBtn();
        Engine.Frame();
        Assert.Equal(new[] { "Right", "Right", null }, Hormiga.movsProc.Take(3));
        Assert.Equal(2, Hormiga.indexProc);
        Assert.Equal(1, Proc.childCount);
    }

    [Fact]
    public void PlaySavesAndRunsTheProgramStepByStepWithTheSubroutine()
    {
        Cargar("Nivel1");
        // "P1" is a command that runs the P1 list; the main list is P1, Right, Up, and P1 holds
        // Left, Up.
        Crear("P1", "Right", "Up", "P1:", "Left", "Up");
        BotonPlay play = Play;
        play.btnPlay();
        Assert.True(File.Exists(Guardado));
        // While the program runs, Play is disabled and only blocks already started turn gray.
        Engine.Frame();
        Assert.False(play.GetComponent<Button>().interactable);
        Assert.Equal(Color.gray, Bloque(Dir, 0).GetComponent<Button>().colors.normalColor);
        Assert.Equal(Color.white, Bloque(Dir, 1).GetComponent<Button>().colors.normalColor);
        // From (1,1,0) facing 0: P1's Left turns to 270 and its Up steps to (0,1,0); Right turns
        // back to 0 and Up reaches (0,1,1).
        Engine.Run(1.3f);
        Cerca(new Vector3(0, 1, 0), Hormiga.transform.position);
        Assert.Equal(270, Hormiga.transform.eulerAngles.y);
        Engine.Run(2.2f);
        Cerca(new Vector3(0, 1, 1), Hormiga.transform.position);
        Assert.Equal(0, Hormiga.transform.eulerAngles.y);
        Assert.All(Enumerable.Range(0, 3), i => Assert.Equal(Color.gray, Bloque(Dir, i).GetComponent<Button>().colors.normalColor));

        Cargar("Nivel2");
        play = Play;
        // After the log is moved, four Ups reach the water row at z 4 and the ant dies. play.index
        // stays 7 (one HormigaNegra, two Wait, four Up), so the fifth Up never runs.
        Jugar(0, "HormigaNegra", "Wait", "Wait", "Up", "Up", "Up", "Up", "Up");
        Hasta(() => play.mov.muerto);
        Engine.Run(0.9f);
        Assert.Equal(7, play.index);

        Cargar("Nivel1");
        // An empty P1 does not stop the program: the Right after it still turns the ant to 90.
        Jugar(1, "P1", "Right");
        Assert.Equal(90, Hormiga.transform.eulerAngles.y);
    }

    [Fact]
    public void TheLeafCarriedToTheAnthillWinsAndOpensTheNextLevel()
    {
        Cargar("Nivel1");
        MovimientosPersonaje mov = Hormiga;
        Jugar(1.8f, "Up", "Up", "Pick", "Up", "Up");
        Assert.True(mov.entregoHoja);
        Assert.Equal("Hoja", mov.transform.GetChild(3).name);
        // After the victory clip, the ant turns to 130 within 0.6 s, then 1.5 s later drops the
        // leaf (3 children), sets Llego and dances once.
        Hasta(() => mov.victoria.timesPlayed == 1);
        Engine.Run(0.6f);
        Assert.Equal(130, mov.transform.eulerAngles.y);
        Engine.Run(1.5f);
        Assert.Equal(3, mov.transform.childCount);
        Assert.True(mov.anim.GetBool("Llego"));
        Assert.Equal(1, mov.dance.timesPlayed);
        Assert.Equal(0, mov.ErrorHormiguero.timesPlayed);
        // Five seconds later, Nivel2 is loaded, NivelActual goes from 2 to 3, the save is deleted
        // and PrimeraPantalla is 1.
        Engine.Run(5);
        Assert.Equal("Nivel2", Escena);
        Assert.Equal(3, PlayerPrefs.GetInt("NivelActual"));
        Assert.False(File.Exists(Guardado));
        Assert.Equal(1, PlayerPrefs.GetInt("PrimeraPantalla"));

        Cargar("Nivel1");
        mov = Hormiga;
        // Reaching the anthill without the leaf plays ErrorHormiguero once and neither wins nor
        // reloads.
        Jugar(4, "Up", "Up", "Up", "Up");
        Assert.Equal(1, mov.ErrorHormiguero.timesPlayed);
        Engine.Run(8);
        Assert.Equal(0, mov.victoria.timesPlayed);
        Assert.Same(mov, Hormiga);
    }

    [Fact]
    public void ResetRebuildsThePanelsFromTheSaveAndOtherButtonsDeleteIt()
    {
        Cargar("Nivel1");
        Crear("Up", "Up", "Right", "P1:", "Left", "Left");
        Play.btnPlay();
        // Two frames after Reset, both panels are rebuilt from the file Play saved: Up×2 and Right
        // in Dir, Left×2 in a hidden Proc, and indexes 3 and 2.
        Find<Reset>().Reiniciar();
        Engine.Frame();
        Engine.Frame();
        Assert.Equal(new[] { 2, 1 }, Enumerable.Range(0, Dir.childCount).Select(i => Bloque(Dir, i).cantidadMovs));
        Assert.Equal("Right", Dir.GetChild(1).tag);
        Assert.Equal(2, Bloque(Proc, 0).cantidadMovs);
        Assert.False(Proc.gameObject.activeSelf);
        Assert.Equal(3, Hormiga.index);
        Assert.Equal(2, Hormiga.indexProc);

        Find<BorrarMovs>().Borrar();
        Engine.Frame();
        Engine.Frame();
        Assert.False(File.Exists(Guardado));
        Assert.Equal(0, Dir.childCount);
        Assert.Equal(0, Hormiga.index);

        Crear("Up");
        Play.btnPlay();
        // Going to the next level also deletes the save and sets PrimeraPantalla to 1.
        Find<SigAnteriorMuestraNivel>().Siguiente();
        Engine.Frame();
        Assert.Equal("Nivel2", Escena);
        Assert.False(File.Exists(Guardado));
        Assert.Equal(1, PlayerPrefs.GetInt("PrimeraPantalla"));
        Find<SigAnteriorMuestraNivel>().Anterior();
        Engine.Frame();
        Assert.Equal("Nivel1", Escena);
    }

    [Fact]
    public void TheBeeCarriesTheAntOverWaterOnlyInFrontOfIt()
    {
        Cargar("Nivel2");
        MovimientosPersonaje mov = Hormiga;
        Assert.False(mov.puedeUsarAbeja);
        // Away from the water, the bee command only logs a message and no bee appears.
        string log = Salida(() => Jugar(1, "Abeja"));
        Assert.Contains("Solo se puede usar estando frente al agua", log);
        Assert.Empty(FindAll<AgarrarHormiga>());

        Cargar("Nivel2");
        mov = Hormiga;
        // Three Ups take the ant from z 0 to z 3, facing the water row, where the bee command is
        // allowed.
        Jugar(0, "HormigaNegra", "Wait", "Wait", "Up", "Up", "Up", "Abeja");
        Hasta(() => FindAll<AgarrarHormiga>().Length == 1);
        Assert.True(mov.puedeUsarAbeja);
        AgarrarHormiga abeja = Find<AgarrarHormiga>();
        // The bee appears at (3, 2.5, -27). By 2.5 s it holds the ant as a kinematic child, and by
        // 5 s it drops the ant alive at (3,1,5), past the water, with abejaActual 2.
        Cerca(new Vector3(3, 2.5f, -27), abeja.transform.position);
        Engine.Frame();
        Assert.Equal(1, abeja.sonido.timesPlayed);
        Engine.Run(2.5f);
        Assert.Same(abeja.transform, mov.transform.parent);
        Assert.True(mov.GetComponent<Rigidbody>().isKinematic);
        Engine.Run(2.5f);
        Cerca(new Vector3(3, 1, 5), mov.transform.position);
        Assert.Null(mov.transform.parent);
        Assert.False(mov.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(2, mov.abejaActual);
        Assert.False(mov.muerto);
        Engine.Run(0.5f);
        Assert.Empty(FindAll<AgarrarHormiga>());

        Cargar("Nivel2");
        // A heading of 359.9 degrees still counts as facing the water.
        Hormiga.transform.rotation = Quaternion.Euler(0, 359.9f, 0);
        Jugar(0, "HormigaNegra", "Wait", "Wait", "Up", "Up", "Up", "Abeja");
        Hasta(() => FindAll<AgarrarHormiga>().Length == 1);
    }

    [Fact]
    public void TheBlackAntTakesUpTheLooseLogAndLaysItDownElsewhere()
    {
        Cargar("Nivel2");
        MovimientoHormigaNegra negra = Find<MovimientoHormigaNegra>();
        Assert.False(negra.tronco.activeSelf);
        // The ant cannot walk yet, so Up leaves it at (3,1,0).
        Assert.False(Hormiga.puedeCaminar);
        Jugar(0.3f, "Up");
        Cerca(new Vector3(3, 1, 0), Hormiga.transform.position);

        Cargar("Nivel2");
        negra = Find<MovimientoHormigaNegra>();
        // The black ant takes the scene's Tronco as its own child log. Four seconds later it
        // stands at (4,1,0) and lays the log at (4,1,1) at scale one.
        Jugar(2.5f, "HormigaNegra");
        Assert.Null(Obj("Tronco"));
        Assert.True(negra.tronco.activeSelf);
        Assert.Same(negra.transform, negra.tronco.transform.parent);
        Engine.Run(4);
        Cerca(new Vector3(4, 1, 0), negra.transform.position);
        Assert.Null(negra.tronco.transform.parent);
        Cerca(new Vector3(4, 1, 1), negra.tronco.transform.position);
        Assert.Equal(Vector3.one, negra.tronco.transform.localScale);
    }

    [Fact]
    public void AnEnemyWalksItsRouteKillsOnTouchAndIsSquashedByAClick()
    {
        Cargar("Nivel2");
        RecorridoFijo enemigo = FindAll<RecorridoFijo>().First(r => r.name == "Enemigo");
        // The enemy is at (2,1,2) at 1.3 s and at (0,1,2) facing 270 at 4.1 s, then turns to 90 to
        // walk back.
        Engine.Run(1.3f);
        Cerca(new Vector3(2, 1, 2), enemigo.transform.position);
        Engine.Run(2.8f);
        Cerca(new Vector3(0, 1, 2), enemigo.transform.position);
        Assert.Equal(270, enemigo.transform.eulerAngles.y);
        Engine.Run(1);
        Assert.Equal(90, enemigo.transform.eulerAngles.y);

        MovimientosPersonaje mov = Hormiga;
        // This route takes the ant through (2,1,0) to (2,1,2), the enemy's row. The level reloads
        // between 3.9 s and 4.1 s after the death.
        Jugar(0, "Left", "Up", "Right", "Up", "Up");
        Hasta(() => mov.muerto);
        Assert.Equal(1, enemigo.ataca.timesPlayed);
        Assert.Contains("Muerte", mov.anim.triggers);
        Engine.Run(3.9f);
        Assert.Same(mov, Hormiga);
        Engine.Run(0.2f);
        Assert.NotSame(mov, Hormiga);

        // The reload made a new enemy. A click squashes it to y scale 0.1 by 0.48 s and removes it
        // by 0.58 s.
        enemigo = FindAll<RecorridoFijo>().First(r => r.name == "Enemigo");
        enemigo.gameObject.SendMessage("OnMouseDown");
        Engine.Run(0.48f);
        Cerca(0.1f, enemigo.transform.localScale.y);
        Assert.Equal(1, enemigo.aplastada.timesPlayed);
        Engine.Run(0.1f);
        Assert.DoesNotContain(FindAll<RecorridoFijo>(), r => r.name == "Enemigo");
    }

    [Fact]
    public void TheAntLionLiftsTheAntCarriesItOffAndLetsItFall()
    {
        Cargar("Nivel2");
        MovimientosPersonaje mov = Hormiga;
        Transform leon = FindAll<RecorridoFijo>().First(r => r.HormigaLeon).transform;
        Jugar(0, "Right", "Up", "Left", "Up", "Up");
        Hasta(() => mov.transform.parent == leon);
        Assert.True(mov.muerto);
        Assert.True(mov.GetComponent<Rigidbody>().isKinematic);
        // 1.2 s after the catch, the lion is at z 22 with the ant at (4, 2.3, 22); 1.5 s later the
        // ant falls with physics on.
        Engine.Run(1.2f);
        Cerca(22, leon.position.z);
        Cerca(new Vector3(4, 2.3f, 22), mov.transform.position);
        Engine.Run(1.5f);
        Assert.False(mov.GetComponent<Rigidbody>().isKinematic);
        Assert.InRange(mov.transform.position.y, -4, 2.25f);
        // Hormiga can be null during the reload, so the wait needs a non-null, different ant.
        Hasta(() => Hormiga != null && Hormiga != mov, 3);
    }

    [Fact]
    public void SpidersSpawnOnTimeAndTheNetSpiderCarriesTheAntUp()
    {
        Cargar("Nivel2");
        MovimientosPersonaje mov = Hormiga;
        ArañaRedContadorYMusica red = Find<ArañaRedContadorYMusica>();
        // At 39.9 s only two route walkers exist; within 0.4 s the spider clone appears at (0,1,7)
        // facing 90 with route 0, 0, 1, 1.
        Engine.Run(1.1f);
        Cerca(new Vector3(3, 11, 0), red.transform.position);
        Engine.Run(38.8f);
        Assert.Equal(2, FindAll<RecorridoFijo>().Length);
        Hasta(() => FindAll<RecorridoFijo>().Length == 3, 0.4f);
        RecorridoFijo araña = FindAll<RecorridoFijo>().Single(r => r.name == "Araña(Clone)");
        Cerca(new Vector3(0, 1, 7), araña.transform.position);
        Assert.Equal(90, araña.transform.eulerAngles.y);
        Assert.Equal(new[] { 0, 0, 1, 1 }, araña.movs);
        Assert.Equal(0, red.Tiempo.timesPlayed);
        // Tiempo plays about ten seconds later; the net spider then catches the ant and lifts it
        // between y 5 and 11.
        Engine.Run(10);
        Assert.Equal(1, red.Tiempo.timesPlayed);
        Hasta(() => mov.transform.parent == red.transform, 15);
        Engine.Run(4);
        Assert.True(red.GetComponent<Animator>().GetBool("Sube"));
        Assert.Equal(1, red.Llevandote.timesPlayed);
        Assert.InRange(mov.transform.position.y, 5, 11);
    }

    [Fact]
    public void AHoleKillsTheAntTheVoidDestroysItAndAStoneSinks()
    {
        Cargar("Nivel2");
        GameObject piedra = Obj("Piedra");
        // The stone falls into the hole at (6,0,2) and rests there at y -0.5, kinematic and
        // untagged.
        Engine.Run(1.5f);
        Assert.Equal("Untagged", piedra.tag);
        Assert.True(piedra.GetComponent<Rigidbody>().isKinematic);
        Cerca(new Vector3(6, -0.5f, 2), piedra.transform.position);

        MovimientosPersonaje mov = Hormiga;
        // Left turns to 270, and three Ups step through x 2 and 1 to the hole at (0,0,0), where
        // the ant falls and dies.
        Jugar(0, "Left", "Up", "Up", "Up");
        Hasta(() => mov.muerto);
        Assert.Equal(1, mov.caida.timesPlayed);
        Assert.InRange(mov.transform.position.y, -1, 0);
        Hasta(() => !mov.gameObject.activeInHierarchy, 3);
        Engine.Run(0.4f);
        // No ant exists 0.4 s after the fallen one is switched off, and a new one appears 0.2 s
        // later.
        Assert.Null(Hormiga);
        Engine.Run(0.2f);
        Assert.NotNull(Hormiga);
    }

    [Fact]
    public void WaterSinksTheAntAndReloadsTheLevel()
    {
        Cargar("Nivel2");
        MovimientosPersonaje mov = Hormiga;
        // Four Ups end on the water row; the ant sinks in place (z 3.95 to 4) and is replaced
        // after about 1.1 s.
        Jugar(0, "HormigaNegra", "Wait", "Wait", "Up", "Up", "Up", "Up");
        Hasta(() => mov.muerto);
        Assert.True(mov.GetComponent<Rigidbody>().isKinematic);
        Assert.Contains("Muerte", mov.anim.triggers);
        Assert.Equal(1, mov.caida.timesPlayed);
        Engine.Run(0.9f);
        Assert.InRange(mov.transform.position.z, 3.95f, 4);
        Assert.Same(mov, Hormiga);
        Engine.Run(0.2f);
        Assert.NotSame(mov, Hormiga);
    }

    [Fact]
    public void TheLarvaSwallowsTheAntAndDeathReloadsOnlyWhenMarked()
    {
        Cargar("Nivel2");
        MovimientosPersonaje mov = Hormiga;
        Animator larva = Obj("Larva").GetComponent<Animator>();
        // Right turns to 90 and two Ups reach x 5, where the larva attacks; 3.1 s later the ant is
        // shrunk to zero there.
        Jugar(0, "Right", "Up", "Up");
        Hasta(() => larva.triggers.Contains("Atacar"));
        Assert.Contains("Muerte", mov.anim.triggers);
        Engine.Run(3.1f);
        Cerca(Vector3.zero, mov.transform.localScale);
        Cerca(5, mov.transform.position.x);
        Cerca(0, mov.transform.position.z);
        Assert.Same(mov, Hormiga);
        Engine.Run(1);
        Assert.NotSame(mov, Hormiga);

        mov = Hormiga;
        MuertePersonaje muerte = Find<MuertePersonaje>();
        // MuerePersonaje reloads the level only when MuertoPersonaje is true.
        muerte.MuerePersonaje();
        Engine.Frame();
        Assert.Same(mov, Hormiga);
        muerte.MuertoPersonaje = true;
        muerte.MuerePersonaje();
        Engine.Frame();
        Assert.NotSame(mov, Hormiga);
    }

    [Fact]
    public void KeysMoveTurnAndJumpTheAnt()
    {
        Cargar("Nivel1");
        Transform hormiga = Hormiga.transform;
        // W steps from (1,1,0) to (1,1,1), and S steps back. Space jumps, reaching y 1.5 to 2 at
        // 0.28 s, and lands two tiles ahead at (1,1,2).
        Engine.Press(KeyCode.W);
        Engine.Run(0.6f);
        Cerca(new Vector3(1, 1, 1), hormiga.position);
        Engine.Press(KeyCode.D);
        Engine.Frame();
        Assert.Equal(90, hormiga.eulerAngles.y);
        Engine.Press(KeyCode.A);
        Engine.Frame();
        Assert.Equal(0, hormiga.eulerAngles.y);
        Engine.Press(KeyCode.S);
        Engine.Run(0.6f);
        Cerca(new Vector3(1, 1, 0), hormiga.position);
        Engine.Press(KeyCode.Space);
        Engine.Run(0.28f);
        Assert.InRange(hormiga.position.y, 1.5f, 2);
        Engine.Run(0.3f);
        Cerca(new Vector3(1, 1, 2), hormiga.position);
    }

    [Fact]
    public void TutorialHighlightsLeadThroughTheFirstProgramOnce()
    {
        Cargar("Nivel1");
        BrilloBotonesTutoInicial brillos = Find<BrilloBotonesTutoInicial>();
        Assert.True(brillos.brilloAdelante.activeSelf);
        // DaleCandela moves the highlight from Adelante to Agarrar, Adelante2, Play and then none,
        // storing Brillos 1, which keeps it off on later loads.
        brillos.DaleCandela();
        Assert.True(brillos.brilloAgarrar.activeSelf && !brillos.brilloAdelante.activeSelf);
        brillos.DaleCandela();
        brillos.DaleCandela();
        Assert.True(brillos.brilloPlay.activeSelf && !brillos.brilloAdelante2.activeSelf);
        brillos.DaleCandela();
        Assert.False(brillos.brilloPlay.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Brillos"));
        Cargar("Nivel1");
        Assert.False(Find<BrilloBotonesTutoInicial>().brilloAdelante.activeSelf);

        // Brillos survives Cargar, so every key is cleared to bring the highlights back.
        PlayerPrefs.DeleteAll();
        Cargar("Nivel1");
        brillos = Find<BrilloBotonesTutoInicial>();
        // Real clicks drive the same steps: click1, the first block's BuscaClick, click3 and
        // click4.
        brillos.click1();
        Crear("Up");
        Bloque(Dir, 0).BuscaClick();
        Assert.True(brillos.brilloAdelante2.activeSelf && !brillos.brilloAgarrar.activeSelf);
        brillos.click3();
        Assert.True(brillos.brilloPlay.activeSelf);
        brillos.click4();
        Assert.False(brillos.brilloPlay.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Brillos"));
    }
}
