/*
 * Checks the splash, menus, level selection, language, sound, music, options and tutorial screens.
 * Each test boots or loads scenes, calls the methods a button or message would call, advances time
 * with Engine.Run or Engine.Frame, and reads back PlayerPrefs, the active scene, sprite names,
 * scales and the timesPlayed counts of clips. A LoadScene request only lands at the end of a
 * frame, so each load is followed by at least one Frame before the new scene is inspected.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenusTests : Juego
{
    [Fact]
    public void SplashFadesTheLogoThenOpensTheMenu()
    {
        // A saved program is written first so that the splash deleting it can be checked.
        File.WriteAllText(Guardado, "{}");
        PlayerPrefs.SetString("Idioma", "Chino");
        // Build index 0 is the splash scene, named "Logo" as the next test asserts.
        Engine.Boot(0);
        SpriteRenderer logo = Find<MuestraYFadeAlLogoAnt>().sprite;
        Image fundido = Obj("Fundido").GetComponent<Image>();
        // At 0.76 s the logo is about half faded in and the overlay about half faded out; the
        // ranges leave slack around those midpoints.
        Engine.Run(0.76f);
        Assert.False(File.Exists(Guardado));
        Assert.Equal(1, PlayerPrefs.GetInt("PrimeraPantalla"));
        // The splash sets progress to 2, the value under which the level selection opens only the
        // first level, and keeps a language chosen earlier.
        Assert.Equal(2, PlayerPrefs.GetInt("NivelActual"));
        Assert.Equal("Chino", PlayerPrefs.GetString("Idioma"));
        Assert.InRange(logo.color.a, 0.4f, 0.6f);
        Assert.InRange(fundido.color.a, 0.3f, 0.7f);
        // Times add up: at 1.26 s the overlay is hidden, at 5.26 s the logo is fully opaque, at
        // 8.76 s it is fading out, and at 9.76 s the main menu is loaded.
        Engine.Run(0.5f);
        Assert.False(fundido.gameObject.activeSelf);
        Engine.Run(4);
        Assert.Equal(1, logo.color.a);
        Engine.Run(3.5f);
        Assert.InRange(logo.color.a, 0.01f, 0.99f);
        Engine.Run(1);
        Assert.Equal("MenuPrincipal", Escena);
    }

    [Fact]
    public void SplashKeepsProgressUnlessAskedToWipeAndFadeOutCanLoadTheMenu()
    {
        PlayerPrefs.SetInt("NivelActual", 5);
        Engine.Boot(0);
        Engine.Run(1);
        Assert.Equal(5, PlayerPrefs.GetInt("NivelActual"));
        // With the key never set, the language defaults to "Latino".
        Assert.Equal("Latino", PlayerPrefs.GetString("Idioma"));

        PlayerPrefs.SetInt("Brillos", 1);
        // Booting again gives a new splash object, and its fields are changed before Run advances
        // any time.
        Engine.Boot(0);
        MuestraYFadeAlLogoAnt logo = Find<MuestraYFadeAlLogoAnt>();
        // The wipe clears every key, seen by Brillos going away, then writes NivelActual back to
        // 2.
        logo.reiniciarPlayerPrefs = true;
        // Even with this delay at 100, the menu arrives between 9.4 s and 9.6 s, so that scene
        // change does not wait for delayToFadeOut.
        logo.delayToFadeOut = 100;
        Engine.Run(1);
        Assert.False(PlayerPrefs.HasKey("Brillos"));
        Assert.Equal(2, PlayerPrefs.GetInt("NivelActual"));
        Engine.Run(8.4f);
        Assert.Equal("Logo", Escena);
        Engine.Run(0.2f);
        Assert.Equal("MenuPrincipal", Escena);
    }

    [Fact]
    public void StartAndHomeButtonsOpenTheLevelSelection()
    {
        Cargar("MenuPrincipal");
        Find<BotonDeInicio>().InicioDeNivel();
        Engine.Frame();
        Assert.Equal("SeleccionDeNiveles", Escena);
        SceneManager.LoadScene("Nivel1");
        Engine.Frame();
        // From inside a level, the home button returns to the level selection and not to the main
        // menu.
        Find<ALaHome>().AHome();
        Engine.Frame();
        Assert.Equal("SeleccionDeNiveles", Escena);
    }

    [Fact]
    public void LevelButtonsFollowProgressAndLockedLevelsDoNotLoad()
    {
        // With NivelActual 2, the first button shows "Vista1" without its lock and the second
        // shows "Bloqueado" with its lock; indexes 0 and 1 are taken as levels 1 and 2.
        PlayerPrefs.SetInt("NivelActual", 2);
        Cargar("SeleccionDeNiveles");
        NivelActivadoDesactivado[] botones = FindAll<NivelActivadoDesactivado>();
        Assert.Equal("Vista1", botones[0].GetComponent<Image>().sprite.name);
        Assert.False(botones[0].candado.activeSelf);
        Assert.Equal("Bloqueado", botones[1].GetComponent<Image>().sprite.name);
        Assert.True(botones[1].candado.activeSelf);
        // A locked button requests no load, so the scene is still the selection after the frame.
        botones[1].cargaNivel();
        Engine.Frame();
        Assert.Equal("SeleccionDeNiveles", Escena);
        botones[0].cargaNivel();
        Engine.Frame();
        Assert.Equal("Nivel1", Escena);

        // Raising progress to 3 and reloading the selection hides the lock on every level button
        // found.
        PlayerPrefs.SetInt("NivelActual", 3);
        SceneManager.LoadScene("SeleccionDeNiveles");
        Engine.Run(0.1f);
        Assert.All(FindAll<NivelActivadoDesactivado>(), b => Assert.False(b.candado.activeSelf));
    }

    [Fact]
    public void PagesSlideBySwipeOrButtonAndStopAtTheEnds()
    {
        Cargar("SeleccionDeNiveles");
        DejarEnPuntoJustoNiveles paginas = Find<DejarEnPuntoJustoNiveles>();
        // A drag from x 500 to x 300 is a 200 px swipe to the left and turns to page 2. Pages sit
        // 800 apart, so page n is at x = -(n - 1) * 800, here -800.
        Engine.Touch(new Vector2(500, 0), TouchPhase.Began);
        Engine.Frame();
        Engine.Touch(new Vector2(300, 400), TouchPhase.Ended);
        Engine.Frame();
        Assert.Equal(2, paginas.posActual);
        Assert.Equal(-800, paginas.transform.localPosition.x);
        Assert.Equal("PuntoElegido", paginas.p2.sprite.name);
        Assert.Equal("Punto", paginas.p1.sprite.name);

        // A 50 px drag to the right leaves the page alone, while a 300 px drag over two 0.005 s
        // frames goes back to page 1.
        Engine.Touch(new Vector2(300, 0), TouchPhase.Began);
        Engine.Frame();
        Engine.Touch(new Vector2(350, 0), TouchPhase.Ended);
        Engine.Frame();
        Assert.Equal(2, paginas.posActual);
        Engine.Touch(new Vector2(300, 0), TouchPhase.Began);
        Engine.Frame(0.005f);
        Engine.Touch(new Vector2(600, 0), TouchPhase.Ended);
        Engine.Frame(0.005f);
        Assert.Equal(1, paginas.posActual);

        paginas.AnteriorPagina();
        Assert.Equal(1, paginas.posActual);
        Assert.Equal(0, paginas.transform.localPosition.x);
        // Seven presses from page 1 would reach page 8 but stop at page 6: x = -5 * 800 = -4000,
        // with the sixth dot selected.
        for (int i = 0; i < 7; i++) paginas.SiguientePagina();
        Assert.Equal(6, paginas.posActual);
        Assert.Equal(-4000, paginas.transform.localPosition.x);
        Assert.Equal("PuntoElegido", paginas.p6.sprite.name);
    }

    [Fact]
    public void KeypadLoadsTheFirstScenes()
    {
        Cargar("SeleccionDeNiveles");
        // Keypad2 leads to the main menu and Keypad3 to level 1; the selection is reloaded in
        // between so both keys are pressed there.
        Engine.Press(KeyCode.Keypad2);
        Engine.Frame();
        Assert.Equal("MenuPrincipal", Escena);
        SceneManager.LoadScene("SeleccionDeNiveles");
        Engine.Frame();
        Engine.Press(KeyCode.Keypad3);
        Engine.Frame();
        Assert.Equal("Nivel1", Escena);
    }

    [Fact]
    public void ChosenLanguageReloadsTheMenuAndShowsEverywhere()
    {
        Cargar("MenuPrincipal");
        FindAll<IdiomaSeleccionado>().First(i => i.EsteIdioma == "Ingles").SeleccionarEsteIdioma();
        Engine.Run(3);
        Assert.Equal("Ingles", PlayerPrefs.GetString("Idioma"));
        AcomodarBanderas banderas = Find<AcomodarBanderas>();
        // The chosen flag takes its large sprite, a scale near 2, x near 0 and sibling index 3.
        // The former "Latino" flag returns to its small sprite, scale 1 and x near 100.
        Assert.Equal("InglesGrande", banderas.bandera2.sprite.name);
        Assert.Equal("LatinoChica", banderas.bandera1.sprite.name);
        Assert.InRange(banderas.bandera2.transform.localScale.x, 1.9f, 2);
        Assert.Equal(1, banderas.bandera1.transform.localScale.x);
        Assert.InRange(banderas.bandera2.rectTransform.anchoredPosition.x, 0, 1);
        Assert.InRange(banderas.bandera1.rectTransform.anchoredPosition.x, 99, 100);
        Assert.Equal(3, banderas.bandera2.transform.GetSiblingIndex());
        // The fourth flag stays hidden while a listed language is chosen and shows again for an
        // unknown one.
        Assert.False(banderas.bandera4.gameObject.activeSelf);
        Assert.Equal("Play", Obj("Titulo").GetComponent<Text>().text);
        Obj("BotonCreditos").GetComponent<SetActiveOffOn>().SetAvtiveOn();
        Engine.Frame();
        Assert.Equal("CreditosIngles", Obj("Creditos").GetComponent<Image>().sprite.name);
        SceneManager.LoadScene("Nivel1");
        Engine.Frame();
        Engine.Frame();
        // The level title is read after two frames, once the loaded scene has set its text from
        // the language key.
        Assert.Equal("Level 1", Obj("TituloNivel").GetComponent<Text>().text);

        PlayerPrefs.SetString("Idioma", "Chino");
        SceneManager.LoadScene("Nivel2");
        Engine.Frame();
        Engine.Frame();
        Assert.Equal("水平 2", Obj("TituloNivel").GetComponent<Text>().text);

        // An unknown language name gives the title "Jugar" and shows the fourth flag.
        PlayerPrefs.SetString("Idioma", "Klingon");
        SceneManager.LoadScene("MenuPrincipal");
        Engine.Run(0.5f);
        Assert.Equal("Jugar", Obj("Titulo").GetComponent<Text>().text);
        Assert.True(Find<AcomodarBanderas>().bandera4.gameObject.activeSelf);
    }

    [Fact]
    public void SoundSwitchGatesTheSoundsThatCheckIt()
    {
        Cargar("MenuPrincipal");
        Assert.Equal(1, PlayerPrefs.GetInt("Sonido"));
        ActivarDesactivarSonidos sonido = Find<ActivarDesactivarSonidos>();
        sonido.PoneSacaSonido();
        Assert.Equal(0, PlayerPrefs.GetInt("Sonido"));
        AbrirCerrarOpciones opciones = Find<AbrirCerrarOpciones>();
        // With sound off, the options panel's opening clip stays silent, while the button, accept
        // and cancel clips each play once, so those three do not check the switch.
        opciones.AbrirCerrar();
        Find<EsteSonido>().SonidoBoton();
        SonidoAceptaCancela respuesta = Find<SonidoAceptaCancela>();
        respuesta.gameObject.SendMessage("Aceptar");
        respuesta.gameObject.SendMessage("Cancelar");
        Assert.Equal(0, opciones.abrir.timesPlayed);
        Assert.Equal(1, Find<EsteSonido>().sonido.timesPlayed);
        Assert.Equal(1, respuesta.Acepta.timesPlayed);
        Assert.Equal(1, respuesta.Cancela.timesPlayed);

        // In a level with sound off, turning and removing a command play nothing.
        SceneManager.LoadScene("Nivel1");
        Engine.Frame();
        Engine.Frame();
        Hormiga.Derecha();
        Find<SonidoSacarPoner>().SonidoSacar();
        Assert.Equal(0, Hormiga.girar.timesPlayed);
        Assert.Equal(0, Find<SonidoSacarPoner>().sacar.timesPlayed);
        // Flipping the switch again turns sound back on, and the next turn and insert each play
        // once.
        sonido.PoneSacaSonido();
        Hormiga.Derecha();
        Find<SonidoSacarPoner>().SonidoPoner();
        Assert.Equal(1, Hormiga.girar.timesPlayed);
        Assert.Equal(1, Find<SonidoSacarPoner>().poner.timesPlayed);
    }

    [Fact]
    public void MusicButtonMutesTheKeptMusicAndShowsItsState()
    {
        Cargar("MenuPrincipal");
        GameObject musica = GameObject.FindGameObjectWithTag("Music");
        Image boton = Find<SumMusicButton>().GetComponent<Image>();
        Assert.Equal("MusicaSi", boton.sprite.name);
        Find<SumMusicButton>().ToggleMusic();
        Assert.True(musica.GetComponent<AudioSource>().mute);
        Assert.Equal("MusicaNo", boton.sprite.name);
        // Hiding and showing the button again keeps "MusicaNo", so re-enabling does not reset the
        // shown state.
        boton.gameObject.SetActive(false);
        boton.gameObject.SetActive(true);
        Assert.Equal("MusicaNo", boton.sprite.name);
        Find<SumMusicButton>().ToggleMusic();
        Assert.False(musica.GetComponent<AudioSource>().mute);
        Assert.Equal("MusicaSi", boton.sprite.name);
        // After unmuting, the volume is near 0.6 at 1.1 s and settles at 0.5 by 1.6 s.
        Engine.Run(1.1f);
        Assert.InRange(musica.GetComponent<AudioSource>().volume, 0.55f, 0.65f);
        Engine.Run(0.5f);
        Cerca(0.5f, musica.GetComponent<AudioSource>().volume);

        SceneManager.LoadScene("Nivel1");
        Engine.Frame();
        Assert.Same(musica, GameObject.FindGameObjectWithTag("Music"));
        // After build index 4 is booted, a newly made music button logs that its
        // 'sumMusicController' is missing. Salida captures both Console streams so that the
        // message can be searched.
        Engine.Boot(4);
        string log = Salida(() => new GameObject("Boton").AddComponent<SumMusicButton>().ToggleMusic());
        Assert.Contains("'sumMusicController' is missing", log);
    }

    [Fact]
    public void OptionsPanelOpensAndClosesAndPanelsShowOrHide()
    {
        Cargar("MenuPrincipal");
        AbrirCerrarOpciones opciones = Find<AbrirCerrarOpciones>();
        opciones.AbrirCerrar();
        // Opening scales the panel from 0 to 1: part way at 0.25 s and exactly 1 at 0.55 s.
        // Closing returns it to 0 in 0.55 s, and each direction plays its clip once.
        Engine.Run(0.25f);
        Assert.InRange(opciones.pnl.transform.localScale.x, 0.1f, 0.9f);
        Engine.Run(0.3f);
        Assert.Equal(1, opciones.pnl.transform.localScale.x);
        Assert.Equal(1, opciones.abrir.timesPlayed);
        opciones.AbrirCerrar();
        Engine.Run(0.55f);
        Assert.Equal(0, opciones.pnl.transform.localScale.x);
        Assert.Equal(1, opciones.cerrar.timesPlayed);

        SetActiveOffOn[] paneles = FindAll<SetActiveOffOn>();
        paneles[0].SetAvtiveOff();
        Assert.False(opciones.pnl.activeSelf);
        paneles[1].SetAvtiveOn();
        Assert.True(Obj("Creditos").activeSelf);
        paneles[1].SetAvtiveOff();
        Assert.Null(Obj("Creditos"));
    }

    [Fact]
    public void TutorialPagesStepThroughThenStartOver()
    {
        Cargar("MenuPrincipal");
        PasaAlSiguienteTuto tuto = Find<PasaAlSiguienteTuto>();
        GameObject[] paginas = { tuto.tuto0, tuto.tuto1, tuto.tuto2 };
        // Visibles writes one digit per page, so "100" means only the first page is shown.
        string Visibles() => string.Concat(paginas.Select(p => p.activeSelf ? "1" : "0"));
        Assert.Equal("100", Visibles());
        tuto.SiguienteTuto();
        Assert.Equal("010", Visibles());
        tuto.SiguienteTuto();
        Assert.Equal("001", Visibles());
        tuto.SiguienteTuto();
        Assert.Equal("000", Visibles());
        tuto.IniciaTuto();
        Assert.Equal("100", Visibles());

        PasaAlSiguienteTuto2 tuto2 = Find<PasaAlSiguienteTuto2>();
        // The second tutorial goes from tuto1 to no page, and a third step shows tuto1 again.
        tuto2.SiguienteTuto();
        Assert.True(tuto2.tuto1.activeSelf && !tuto2.tuto0.activeSelf);
        tuto2.SiguienteTuto();
        Assert.False(tuto2.tuto0.activeSelf || tuto2.tuto1.activeSelf);
        tuto2.SiguienteTuto();
        Assert.True(tuto2.tuto1.activeSelf);
    }

    [Fact]
    public void EffectsPulseSwapSpritesAndSpin()
    {
        Cargar("MenuPrincipal");
        EfectoBrillo brillo = Find<EfectoBrillo>();
        Image hormiga = Obj("HormigaAnimada").GetComponent<Image>();
        SpriteRenderer hoja = Obj("HojaAnimada").GetComponent<SpriteRenderer>();
        // At 0.56 s the ant and leaf show their second sprites. The glow reaches its final scale
        // at 0.92 s and is back to one at 1.42 s, when both sprites are back to their first ones.
        Engine.Run(0.56f);
        Assert.Equal("Hormiga2", hormiga.sprite.name);
        Assert.Equal("Hoja2", hoja.sprite.name);
        Engine.Run(0.36f);
        Cerca(brillo.final, brillo.transform.localScale);
        Engine.Run(0.5f);
        Cerca(Vector3.one, brillo.transform.localScale);
        Assert.Equal("Hormiga1", hormiga.sprite.name);
        Assert.Equal("Hoja1", hoja.sprite.name);

        SceneManager.LoadScene("Nivel1");
        Engine.Run(0.2f);
        Transform marcador = Find<GirarMientrasNoTieneHoja>().transform;
        float antes = marcador.eulerAngles.y;
        Engine.Run(0.2f);
        Assert.NotEqual(antes, marcador.eulerAngles.y);
        // Setting entregoHoja stops the marker's spin, and the Frame lets the marker see the flag
        // before the angle is sampled.
        Hormiga.entregoHoja = true;
        Engine.Frame();
        antes = marcador.eulerAngles.y;
        Engine.Run(0.2f);
        Assert.Equal(antes, marcador.eulerAngles.y);
    }
}
