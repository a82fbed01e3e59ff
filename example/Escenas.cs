// The host's part that the Unity editor would hold: the game's scenes in build order, each built
// in code with the objects that its scripts need, wired as in the Inspector. Sprites and sounds
// are blank placeholders.
using UnityEngine;
using UnityEngine.UI;

public static class Escenas
{
    /// <summary>
    /// Order matters: Interfaz builds one block template and one palette button per entry in this
    /// order. BotonPlay takes bloques[0] to bloques[8] by position. Each block's tag is its entry,
    /// and Program matches command-line words against those tags.
    /// </summary>
    public static readonly string[] Comandos = { "Up", "Down", "Left", "Right", "Pick", "Wait", "Abeja", "HormigaNegra", "P1" };
    static bool registradas;

    public static void Registrar()
    {
        // Engine.AddScene appends to its list, so a second call would add the five scenes again
        // under indices 5 to 9. The flag keeps them registered once.
        if (registradas) return;
        registradas = true;
        // Registration order sets the build indices: Logo 0 (the scene Engine.Boot loads by
        // default), MenuPrincipal 1, Nivel1 2, Nivel2 3, SeleccionDeNiveles 4.
        Engine.AddScene("Logo", Logo);
        Engine.AddScene("MenuPrincipal", Menu);
        Engine.AddScene("Nivel1", Nivel1);
        Engine.AddScene("Nivel2", Nivel2);
        Engine.AddScene("SeleccionDeNiveles", Seleccion);
    }

    /// <summary>
    /// With a null parent the object is a scene root. Otherwise its position is relative to the
    /// parent, because SetParent keeps local values and localPosition is set afterwards.
    /// </summary>
    static GameObject Obj(string name, Vector3 position, string tag = "Untagged", Transform parent = null)
    {
        GameObject g = new GameObject(name) { tag = tag };
        g.transform.SetParent(parent, false);
        g.transform.localPosition = position;
        return g;
    }

    static GameObject Ui(string name, Transform parent = null)
    {
        // UI objects get a RectTransform from the start, and Engine.Copy keeps a RectTransform
        // when such an object is cloned.
        GameObject g = new GameObject(name, typeof(RectTransform));
        g.transform.SetParent(parent, false);
        return g;
    }

    static Image Img(string name, Transform parent = null) => Ui(name, parent).AddComponent<Image>();

    static Text Txt(string name, string text, Transform parent)
    {
        Text t = Ui(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    /// <summary>
    /// The Button goes on the same object as the Image that Img created.
    /// </summary>
    static Button Boton(string name, Transform parent)
    {
        GameObject g = Img(name, parent).gameObject;
        return g.AddComponent<Button>();
    }

    /// <summary>
    /// Engine enables only active objects and their active children at load, so a deactivated
    /// object gets no Awake or OnEnable until something activates it.
    /// </summary>
    static GameObject Apagado(GameObject g)
    {
        g.SetActive(false);
        return g;
    }

    /// <summary>
    /// Each call makes a new blank Sprite, so two calls with one name give two distinct objects.
    /// </summary>
    static Sprite Spr(string name) => new Sprite(name);
    /// <summary>
    /// Each call adds another AudioSource, so fields filled by separate calls, such as abrir and
    /// cerrar, never share one.
    /// </summary>
    static AudioSource Sonido(GameObject g) => g.AddComponent<AudioSource>();

    /// <summary>
    /// The centre is an offset from the object. For example, the hole tile's centre (0, -1, 0) with
    /// size 1 puts its box between y -1.5 and -0.5 relative to the tile.
    /// </summary>
    static GameObject Caja(GameObject g, Vector3 size, bool trigger, Vector3 center = default(Vector3))
    {
        BoxCollider box = g.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
        box.center = center;
        return g;
    }

    static void Logo()
    {
        GameObject logo = Obj("Logo", Vector3.zero);
        // The logo script receives the SpriteRenderer on its own object through its sprite field.
        logo.AddComponent<MuestraYFadeAlLogoAnt>().sprite = logo.AddComponent<SpriteRenderer>();
        // Program waits at most 15 s of frames for this scene to give way to MenuPrincipal, which
        // these fade timings (1.5 s and 9 s) must allow.
        FadeOut entrada = Img("Fundido").gameObject.AddComponent<FadeOut>();
        entrada.minimum = 1;
        entrada.maximum = 0;
        entrada.duration = 1.5f;
        entrada.destruir = true;
        FadeOut salida = Img("FundidoFinal").gameObject.AddComponent<FadeOut>();
        salida.duration = 9;
        salida.ventajaTiempo = 0.5f;
        salida.cargaMenu = true;
    }

    static void Menu()
    {
        Transform canvas = Ui("Canvas").transform;
        GameObject inicio = Boton("BotonInicio", canvas).gameObject;
        // Program calls InicioDeNivel on this component directly, then waits at most 1 s for
        // SeleccionDeNiveles to load.
        inicio.AddComponent<BotonDeInicio>();
        // EsteSonido is handed the AudioSource added to the same button.
        inicio.AddComponent<EsteSonido>().sonido = Sonido(inicio);
        EfectoBrillo brillo = inicio.AddComponent<EfectoBrillo>();
        brillo.demora = 0.5f;
        brillo.final = new Vector3(1.2f, 1.2f, 1);
        Boton("BotonSonido", canvas).gameObject.AddComponent<ActivarDesactivarSonidos>();

        // The AudioSource is added before SumMusic, whose ToggleMusic mutes the AudioSource it
        // finds on its own object. The object carries the tag Music.
        GameObject musica = Obj("sumMusicController", Vector3.zero, "Music");
        Sonido(musica);
        SumMusic sum = musica.AddComponent<SumMusic>();
        sum.musicOnSprite = Spr("MusicaSi");
        sum.musicOffSprite = Spr("MusicaNo");
        musica.AddComponent<NoDestruirEsteObj>();
        SubeVolumenEnTiempo volumen = musica.AddComponent<SubeVolumenEnTiempo>();
        volumen.volumenFinal = 0.5f;
        volumen.incremento = 0.2f;
        volumen.demora = 0.5f;
        GameObject botonMusica = Boton("BotonMusica", canvas).gameObject;
        botonMusica.AddComponent<SumMusicButton>();
        botonMusica.AddComponent<SumMusicButtonImage>();

        GameObject opciones = Img("PanelOpciones", canvas).gameObject;
        // The options panel starts at x scale 0, so it has no width until it is scaled up. Its
        // SetActiveOffOn has EsteObjeto set to true.
        opciones.transform.localScale = new Vector3(0, 1, 1);
        opciones.AddComponent<SetActiveOffOn>().EsteObjeto = true;
        GameObject botonOpciones = Boton("BotonOpciones", canvas).gameObject;
        // The options button holds the panel, itself as btnAbrir, and two separate AudioSources
        // for opening and closing.
        AbrirCerrarOpciones abrir = botonOpciones.AddComponent<AbrirCerrarOpciones>();
        abrir.pnl = opciones;
        abrir.btnAbrir = botonOpciones;
        abrir.abrir = Sonido(botonOpciones);
        abrir.cerrar = Sonido(botonOpciones);

        Transform banderas = Ui("Banderas", canvas).transform;
        AcomodarBanderas acomodar = banderas.gameObject.AddComponent<AcomodarBanderas>();
        acomodar.velocidadMov = 0.5f;
        // The three target x values step by 100, the same spacing the loop below gives the flags
        // at x 0, 100, 200 and 300.
        acomodar.lugar2X = 100;
        acomodar.lugar3X = 200;
        acomodar.lugar4X = 300;
        // The language names set both the flags' order (bandera1 is Latino) and their sprite
        // names, for example LatinoGrande and LatinoChica.
        string[] idiomas = { "Latino", "Ingles", "Portugues", "Chino" };
        Image[] flags = new Image[4];
        for (int i = 0; i < 4; i++)
        {
            flags[i] = Img("Bandera" + idiomas[i], banderas);
            flags[i].rectTransform.anchoredPosition = new Vector2(100 * i, 0);
            IdiomaSeleccionado idioma = flags[i].gameObject.AddComponent<IdiomaSeleccionado>();
            idioma.EsteIdioma = idiomas[i];
            idioma.SpriteBig = Spr(idiomas[i] + "Grande");
            idioma.SpriteMini = Spr(idiomas[i] + "Chica");
        }
        acomodar.bandera1 = flags[0];
        acomodar.bandera2 = flags[1];
        acomodar.bandera3 = flags[2];
        acomodar.bandera4 = flags[3];

        // The title starts with the Latino text and carries one string per language in idiomas.
        CambiaIdiomaATextoPOO titulo = Txt("Titulo", "Jugar", canvas).gameObject.AddComponent<CambiaIdiomaATextoPOO>();
        titulo.Latino = "Jugar";
        titulo.Ingles = "Play";
        titulo.Portugues = "Jogar";
        titulo.Chino = "玩";
        Image creditos = Img("Creditos", canvas);
        // The credits script is given the Image it sits on and one sprite per language; br holds
        // the Portugues one.
        IdiomaPorSPriteEnCreditos fondo = creditos.gameObject.AddComponent<IdiomaPorSPriteEnCreditos>();
        fondo.bckgrnd = creditos;
        fondo.latino = Spr("CreditosLatino");
        fondo.ingles = Spr("CreditosIngles");
        fondo.br = Spr("CreditosPortugues");
        fondo.chino = Spr("CreditosChino");
        // The credits start inactive, so their script wakes only when something activates them.
        // The credits button gets this object as ObjetoADesactivar.
        Apagado(creditos.gameObject);
        Boton("BotonCreditos", canvas).gameObject.AddComponent<SetActiveOffOn>().ObjetoADesactivar = creditos.gameObject;

        GameObject tutorial = Ui("Tutorial", canvas);
        PasaAlSiguienteTuto paginas = tutorial.AddComponent<PasaAlSiguienteTuto>();
        // cantidadTutos equals the number of pages assigned: 3 here and 2 for the second tutorial.
        // The pages of both are named Tuto0 and Tuto1, but they sit under different parents.
        paginas.cantidadTutos = 3;
        paginas.tuto0 = Img("Tuto0", tutorial.transform).gameObject;
        paginas.tuto1 = Img("Tuto1", tutorial.transform).gameObject;
        paginas.tuto2 = Img("Tuto2", tutorial.transform).gameObject;
        GameObject tutorial2 = Ui("Tutorial2", canvas);
        PasaAlSiguienteTuto2 paginas2 = tutorial2.AddComponent<PasaAlSiguienteTuto2>();
        paginas2.cantidadTutos = 2;
        paginas2.tuto0 = Img("Tuto0", tutorial2.transform).gameObject;
        paginas2.tuto1 = Img("Tuto1", tutorial2.transform).gameObject;

        // The ant animation runs on a UI Image. The leaf below is a world object with a
        // SpriteRenderer and has render set to true.
        CambiaDeSpritePorTiempo hormiga = Img("HormigaAnimada", canvas).gameObject.AddComponent<CambiaDeSpritePorTiempo>();
        hormiga.SpriteUno = Spr("Hormiga1");
        hormiga.SpriteDos = Spr("Hormiga2");
        hormiga.tiempo = 0.5f;
        GameObject hoja = Obj("HojaAnimada", Vector3.zero);
        hoja.AddComponent<SpriteRenderer>();
        CambiaDeSpritePorTiempo hojaAnimada = hoja.AddComponent<CambiaDeSpritePorTiempo>();
        hojaAnimada.SpriteUno = Spr("Hoja1");
        hojaAnimada.SpriteDos = Spr("Hoja2");
        hojaAnimada.tiempo = 0.5f;
        hojaAnimada.render = true;
        GameObject dialogo = Ui("Dialogo", canvas);
        SonidoAceptaCancela respuesta = dialogo.AddComponent<SonidoAceptaCancela>();
        // Acepta and Cancela are two separate AudioSources on the dialog object.
        respuesta.Acepta = Sonido(dialogo);
        respuesta.Cancela = Sonido(dialogo);
    }

    static void Seleccion()
    {
        Transform canvas = Ui("Canvas").transform;
        GameObject tira = Ui("Paginas", canvas);
        DejarEnPuntoJustoNiveles paginas = tira.AddComponent<DejarEnPuntoJustoNiveles>();
        // Page offsets step 800 to the left, from -800 for page 2 to -4000 for page 6, one per
        // page after the first, matching the six dots p1 to p6.
        paginas.pos2 = -800;
        paginas.pos3 = -1600;
        paginas.pos4 = -2400;
        paginas.pos5 = -3200;
        paginas.pos6 = -4000;
        paginas.minSwipeDistX = 100;
        paginas.SelecOsc = Spr("PuntoElegido");
        paginas.NoSelec = Spr("Punto");
        paginas.p1 = Img("Punto1", canvas);
        paginas.p2 = Img("Punto2", canvas);
        paginas.p3 = Img("Punto3", canvas);
        paginas.p4 = Img("Punto4", canvas);
        paginas.p5 = Img("Punto5", canvas);
        paginas.p6 = Img("Punto6", canvas);
        // Level buttons are children of the page strip, so they move with it. Program picks level
        // 1 by txtNivel.text == "1", so this text must stay the bare number.
        for (int n = 1; n <= 2; n++)
        {
            Button boton = Boton("BotonNivel" + n, tira.transform);
            NivelActivadoDesactivado nivel = boton.gameObject.AddComponent<NivelActivadoDesactivado>();
            nivel.preview = Spr("Vista" + n);
            nivel.bloqueado = Spr("Bloqueado");
            // Each button's lock overlay is a child image named Candado, next to its preview
            // sprite Vista1 or Vista2.
            nivel.candado = Img("Candado", boton.transform).gameObject;
            nivel.txtNivel = Txt("Numero", n.ToString(), boton.transform);
        }
        Ui("Teclado", canvas).AddComponent<CargarNiveles>();
        Boton("BotonHome", canvas).gameObject.AddComponent<ALaHome>();
    }

    /// <summary>Nivel1, the first lesson: the leaf and the anthill in a line ahead of the ant.</summary>
    static void Nivel1()
    {
        // Width 3 with 15 entries gives 5 rows (z 0 to 4), all code 0, the first entry of pisos.
        // The black ant stands at (2, 1, 3) facing angle 0 with an empty route.
        Nivel(3, new int[15], new Vector3(1, 1, 0), new Vector3(1, 1, 2), new Vector3(1, 1, 4), new Vector3(2, 1, 3), 0, new int[0]);
    }

    /// <summary>
    /// Nivel2, seven tiles wide (x 0 to 6) and eight rows (z 0 to 7). The ant starts at (3, 0) facing
    /// +z; a loose log at (3, 1) blocks it until the black ant, from (0, 1), takes it up and lays it
    /// at (4, 1); the leaf is at (3, 3), a row of water at z 4 for the bee, the anthill at (3, 6).
    /// Around them: holes at (0, 0) and (6, 2), with a stone above the second; an enemy walking row 2
    /// from x 0 to 2; an ant-lion at (4, 2); a larva at (5, 0); a spider nest at (0, 7); a net
    /// spider that comes down on the start after a minute.
    /// </summary>
    static void Nivel2()
    {
        // Entries are indexed z * 7 + x. mapa[0] is (0, 0), 2 * 7 + 6 = 20 is (6, 2), and row z 4
        // spans indices 28 to 34. Codes pick from pisos, so 1 is water and 2 is a hole.
        int[] mapa = new int[56];
        mapa[0] = 2;
        mapa[2 * 7 + 6] = 2;
        for (int x = 0; x < 7; x++) mapa[4 * 7 + x] = 1;
        Nivel(7, mapa, new Vector3(3, 1, 0), new Vector3(3, 1, 3), new Vector3(3, 1, 6), new Vector3(0, 1, 1), 90, new[] { 0, 0, 0, 0, 2, 3, 4 });

        // The loose log's trigger box shares the tag Tronco with the log the black ant carries,
        // TroncoCargado.
        Caja(Obj("Tronco", new Vector3(3, 1, 1), "Tronco"), Vector3.one, true);
        // The stone has a solid box and a non-kinematic Rigidbody, three units above the hole row.
        // It is tagged Agarrable, like the leaf.
        GameObject piedra = Caja(Obj("Piedra", new Vector3(6, 3, 2), "Agarrable"), new Vector3(0.5f, 0.5f, 0.5f), false);
        piedra.AddComponent<Rigidbody>();

        RecorridoFijo enemigo = Enemigo(Obj("Enemigo", new Vector3(0, 1, 2), "Enemy"));
        // A yaw of 90 degrees turns the enemy from facing +z to facing +x.
        enemigo.transform.rotation = Quaternion.Euler(0, 90, 0);
        enemigo.movs = new[] { 0, 0, 1, 1 };
        // The ant-lion gets the shared enemy setup but no tag, so it stays Untagged, unlike the
        // enemy tagged Enemy.
        Enemigo(Obj("HormigaLeon", new Vector3(4, 1, 2))).HormigaLeon = true;

        GameObject larva = Caja(Obj("Larva", new Vector3(5, 1, 0)), new Vector3(0.5f, 1, 0.5f), true);
        larva.AddComponent<Animator>();
        // The trigger script is marked as the larva's and gets its own AudioSource to play.
        EntraEnTriggerConPlayer trampa = larva.AddComponent<EntraEnTriggerConPlayer>();
        trampa.Larva = true;
        trampa.sonidoAReproducir = Sonido(larva);

        SpawnearEnemigoPorTiempo nido = Obj("NidoDeArañas", new Vector3(0, 1, 7)).AddComponent<SpawnearEnemigoPorTiempo>();
        // The spider gets the shared enemy setup and is then taken out of the scene by MakePrefab,
        // so it gets no calls and is never found. The nest holds it as a template with the same
        // route as the walking enemy.
        nido.Araña = Engine.MakePrefab(Enemigo(Obj("Araña", Vector3.zero, "Enemy")).gameObject);
        nido.Tiempo = 40;
        nido.angulo = 90;
        nido.Recorrido = new[] { 0, 0, 1, 1 };

        // The net spider starts at y 12 over the start tile at (3, 0). Its tiempoDeEspera is 60,
        // in line with the minute noted above, and reloj is 10.
        GameObject red = Caja(Obj("ArañaRed", new Vector3(3, 12, 0)), new Vector3(0.5f, 0.5f, 0.5f), true);
        red.AddComponent<Animator>();
        ArañaRedContadorYMusica araña = red.AddComponent<ArañaRedContadorYMusica>();
        araña.Tiempo = Sonido(red);
        araña.Llevandote = Sonido(red);
        araña.reloj = 10;
        araña.tiempoDeEspera = 60;
    }

    /// <summary>
    /// Shared enemy setup: a 0.5 × 1 × 0.5 trigger box, an Animator, RecorridoFijo at speed 0.7 and
    /// two AudioSources. It returns the component so callers can set a route or a flag.
    /// </summary>
    static RecorridoFijo Enemigo(GameObject g)
    {
        Caja(g, new Vector3(0.5f, 1, 0.5f), true).AddComponent<Animator>();
        RecorridoFijo recorrido = g.AddComponent<RecorridoFijo>();
        recorrido.vel = 0.7f;
        recorrido.aplastada = Sonido(g);
        recorrido.ataca = Sonido(g);
        return recorrido;
    }

    /// <summary>
    /// Builds what both levels share. ancho and mapa give the floor, the Vector3s place the ant,
    /// the leaf, the anthill and the black ant, and anguloNegra and rutaNegra set the black ant's
    /// facing and route.
    /// </summary>
    static void Nivel(int ancho, int[] mapa, Vector3 inicio, Vector3 hoja, Vector3 hormiguero, Vector3 negra, float anguloNegra, int[] rutaNegra)
    {
        // The three tiles are templates taken out of the scene, so only copies made from them are
        // live. Their order in pisos below sets the codes used in mapa.
        GameObject piso = Caja(Engine.MakePrefab(Obj("Piso", Vector3.zero)), Vector3.one, false);
        // The water trigger is 2 high with centre (0, 0.5, 0), so it reaches from y -0.5 to 1.5
        // and covers the space above the tile as well as the tile.
        GameObject agua = Caja(Engine.MakePrefab(Obj("Agua", Vector3.zero, "Agua")), new Vector3(1, 2, 1), true, new Vector3(0, 0.5f, 0));
        DeteccionPisoVacio enAgua = agua.AddComponent<DeteccionPisoVacio>();
        enAgua.EsAgua = true;
        enAgua.suena = true;
        GameObject hoyo = Caja(Engine.MakePrefab(Obj("Hoyo", Vector3.zero)), Vector3.one, true, new Vector3(0, -1, 0));
        DeteccionPisoVacio enHoyo = hoyo.AddComponent<DeteccionPisoVacio>();
        enHoyo.suena = true;
        enHoyo.offset = new Vector3(0, -0.5f, 0);
        GameObject escenario = Obj("Escenario", Vector3.zero);
        Nivel datos = escenario.AddComponent<Nivel>();
        datos.ancho = ancho;
        datos.pisos = new[] { piso, agua, hoyo };
        datos.nivel = mapa;
        // GeneradorEscenario sits on the same object as the Nivel data.
        escenario.AddComponent<GeneradorEscenario>();
        // This is a solid slab 100 × 1 × 100, 5 units below the origin, spanning x and z from -50
        // to 50. It carries DestruyeElOtroObjeto under every tile of either level.
        Caja(Obj("Vacio", new Vector3(0, -5, 0)), new Vector3(100, 1, 100), false).AddComponent<DestruyeElOtroObjeto>();

        // The ant has a solid box and a non-kinematic Rigidbody and is tagged Player. It has three
        // empty children, Parte0 to Parte2.
        GameObject pj = Caja(Obj("Hormiga", inicio, "Player"), new Vector3(0.5f, 1, 0.5f), false);
        for (int i = 0; i < 3; i++) Obj("Parte" + i, Vector3.zero, "Untagged", pj.transform);
        pj.AddComponent<Rigidbody>();
        pj.AddComponent<Animator>();
        // These move settings are the same for both levels. The five sounds are separate
        // AudioSources, and Program ends a run on muerto or on ErrorHormiguero having played.
        MovimientosPersonaje mov = pj.AddComponent<MovimientosPersonaje>();
        mov.salto = 1;
        mov.tamañoMovs = 16;
        mov.tamañoProc = 6;
        mov.abeja1 = 2;
        mov.abeja2 = 3;
        mov.abeja3 = 4;
        mov.caida = Sonido(pj);
        mov.girar = Sonido(pj);
        mov.victoria = Sonido(pj);
        mov.dance = Sonido(pj);
        mov.ErrorHormiguero = Sonido(pj);
        pj.AddComponent<AgarrarObjeto>();
        pj.AddComponent<MuertePersonaje>();

        Caja(Obj("Hoja", hoja, "Agarrable"), new Vector3(0.5f, 0.5f, 0.5f), true);
        // The anthill is tagged Finish, and its Marcador child sits one unit above it.
        GameObject casa = Caja(Obj("Hormiguero", hormiguero, "Finish"), new Vector3(0.5f, 1, 0.5f), true);
        Obj("Marcador", Vector3.up, "Untagged", casa.transform).AddComponent<GirarMientrasNoTieneHoja>().velocidad = 2;

        GameObject hormigaNegra = Caja(Obj("HormigaNegra", negra, "Negra"), new Vector3(0.5f, 1, 0.5f), false);
        hormigaNegra.transform.rotation = Quaternion.Euler(0, anguloNegra, 0);
        // The black ant's Rigidbody is kinematic, so physics does not push it. The log it carries
        // is a child one unit up, scaled to 0.3, with a kinematic Rigidbody of its own.
        hormigaNegra.AddComponent<Rigidbody>().isKinematic = true;
        hormigaNegra.AddComponent<Animator>();
        GameObject tronco = Caja(Obj("TroncoCargado", Vector3.up, "Tronco", hormigaNegra.transform), Vector3.one, true);
        tronco.transform.localScale = Vector3.one * 0.3f;
        tronco.AddComponent<Rigidbody>().isKinematic = true;
        MovimientoHormigaNegra ruta = hormigaNegra.AddComponent<MovimientoHormigaNegra>();
        ruta.vel = 0.7f;
        // The route array is passed as given: empty in Nivel1 and seven steps in Nivel2.
        ruta.movs = rutaNegra;
        ruta.tronco = tronco;

        GameObject abeja = Obj("Abeja", Vector3.zero);
        for (int i = 0; i < 3; i++) Obj("Ala" + i, Vector3.zero, "Untagged", abeja.transform);
        abeja.AddComponent<AgarrarHormiga>().sonido = Sonido(abeja);
        // MakePrefab removes the bee and its three wing children from the scene, so the bee exists
        // only as the template that BotonPlay receives as Abeja.
        Engine.MakePrefab(abeja);

        Interfaz(abeja);
    }

    static void Interfaz(GameObject abeja)
    {
        Transform canvas = Ui("Canvas").transform;
        // Every palette button below gets Dir as contenedor and Proc as contenedorProcedimiento.
        // Both containers are tagged with their own names.
        GameObject dir = Ui("Dir", canvas);
        dir.tag = "Dir";
        GameObject proc = Ui("Proc", canvas);
        proc.tag = "Proc";
        // One block template is made per command. Each is parentless, tagged with the command's
        // name and shows a count of "1", then is taken out of the scene. bloques keeps them in
        // Comandos order.
        GameObject[] bloques = new GameObject[Comandos.Length];
        for (int i = 0; i < Comandos.Length; i++)
        {
            GameObject bloque = Boton("Bloque" + Comandos[i], null).gameObject;
            bloque.tag = Comandos[i];
            bloque.AddComponent<Indexs>().txtCantidadMovs = Txt("Cantidad", "1", bloque.transform);
            bloque.AddComponent<BorrarEsteBoton>();
            bloques[i] = Engine.MakePrefab(bloque);
        }

        // The controller object is tagged Controlador and serves as the controlador of every
        // palette button.
        GameObject control = Obj("Controlador", Vector3.zero, "Controlador");
        ControladorDePanelesYBtns paneles = control.AddComponent<ControladorDePanelesYBtns>();
        paneles.prim = Boton("BotonMain", canvas);
        paneles.sec = Boton("BotonP1", canvas);
        paneles.pnl = Img("Panel", canvas).gameObject;
        paneles.goMain = dir;
        paneles.goProc = proc;
        paneles.ImgMain = Img("ImgMain", canvas).gameObject;
        paneles.ImgProc = Img("ImgProc", canvas).gameObject;
        paneles.backgroundMain = Ui("FondoMain", canvas);
        paneles.backgroundProc = Ui("FondoProc", canvas);
        paneles.txtMain = Txt("TextoMain", "Main", canvas);
        paneles.txtP1 = Txt("TextoP1", "P1", canvas);
        paneles.btnPrim1 = Spr("Main1");
        paneles.btnPrim2 = Spr("Main2");
        paneles.btnSec1 = Spr("P1Uno");
        paneles.btnSec2 = Spr("P1Dos");
        paneles.pnlMain = Spr("PanelMain");
        paneles.pnlProc = Spr("PanelP1");
        SonidoSacarPoner sacarPoner = control.AddComponent<SonidoSacarPoner>();
        sacarPoner.poner = Sonido(control);
        sacarPoner.sacar = Sonido(control);
        BrilloBotonesTutoInicial brillos = control.AddComponent<BrilloBotonesTutoInicial>();
        brillos.brilloAdelante = Apagado(Img("BrilloAdelante", canvas).gameObject);
        brillos.brilloAgarrar = Apagado(Img("BrilloAgarrar", canvas).gameObject);
        brillos.brilloAdelante2 = Apagado(Img("BrilloAdelante2", canvas).gameObject);
        brillos.brilloPlay = Apagado(Img("BrilloPlay", canvas).gameObject);

        for (int i = 0; i < Comandos.Length; i++)
        {
            GameObject boton = Boton("Btn" + Comandos[i], canvas).gameObject;
            CreaEsteBoton crea = boton.AddComponent<CreaEsteBoton>();
            crea.contenedor = dir;
            crea.contenedorProcedimiento = proc;
            crea.controlador = control;
            crea.EsteObjeto = bloques[i];
            // This is reassigned on each pass, so p1 ends as the last palette button, BtnP1,
            // because P1 comes last in Comandos.
            paneles.p1 = boton;
        }

        BotonPlay play = Boton("BotonPlay", canvas).gameObject.AddComponent<BotonPlay>();
        play.Abeja = abeja;
        // These indices follow Comandos, from 0 for Up through 8 for P1.
        play.btnUp = bloques[0];
        play.btnDown = bloques[1];
        play.btnLeft = bloques[2];
        play.btnRight = bloques[3];
        play.btnPick = bloques[4];
        play.btnWait = bloques[5];
        play.btnAbeja = bloques[6];
        play.btnHormigaNegra = bloques[7];
        play.btnP1 = bloques[8];
        play.gris = Color.gray;
        play.blanco = Color.white;

        // Both remaining-move texts start empty.
        MuestraMovimientosRestantes restantes = Ui("Restantes", canvas).AddComponent<MuestraMovimientosRestantes>();
        restantes.movsDir = Txt("RestantesMain", "", canvas);
        restantes.movsProc = Txt("RestantesP1", "", canvas);
        GameObject pantalla = Img("PantallaDeCarga", canvas).gameObject;
        GameObject barra = Ui("Barra", pantalla.transform);
        // The loading screen's Slider has maxValue 100. The bar script gets vel 100 and the screen
        // it belongs to.
        barra.AddComponent<Slider>().maxValue = 100;
        BarraEnPatanllaDeCarga carga = barra.AddComponent<BarraEnPatanllaDeCarga>();
        carga.vel = 100;
        carga.pantalla = pantalla;
        Txt("TituloNivel", "Nivel", canvas).gameObject.AddComponent<SigAnteriorMuestraNivel>();
        Boton("BotonReset", canvas).gameObject.AddComponent<Reset>();
        Boton("BotonBorrar", canvas).gameObject.AddComponent<BorrarMovs>();
        Boton("BotonHome", canvas).gameObject.AddComponent<ALaHome>();
    }
}
