/*
 * Runs a virtual museum. It downloads lists of collections and exhibitions from a web service and
 * hangs the artworks of a chosen selection as scaled, textured canvases along the walls of the
 * loaded scene. The user picks another selection, scene or language through an immediate-mode
 * desktop GUI or, in VR mode, through world-space menus and controller buttons. Start fetches the
 * dataset table and the three category lists, adapts the wall layout to the scene, then starts
 * Ophangen. Ophangen, ToonWerk and DownloadPagina all read the flat field list werken and the
 * table datasets. Every download goes through the single buffer downloadData, so each result must
 * be read right after its coroutine finishes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.VR;
using UnityScript.Lang;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using Array = UnityScript.Lang.Array;

[Serializable]
public class webmuseum : MonoBehaviour
{
    /// <summary>
    /// Chooses between the desktop path (IMGUI panels, click component on canvases) and the VR path
    /// (world-space menus, gaze component, controller buttons); Start, Ophangen, OnGUI,
    /// updateStatus and Update all branch on it.
    /// </summary>
    public bool VRmode=false;
    public GameObject doek;
    public GameObject alleWerken;
    public GameObject lijst;
    public GameObject lijst2;
    public GameObject alleLijsten;
    public GameObject WSMenu;
    public GameObject menuTitel;
    public GameObject hoofdMenu;
    public GameObject keuzeMenu;
    public GameObject navigatieMenu;
    public GameObject settingsMenu;
    public GameObject creditsMenu;
    public GameObject KnopPijltjes;
    public GameObject KnopHome;
    public GameObject P1;
    public GameObject P2;
    public GameObject volumeSchuif;
    int gekozenRubriek = 0;
    /// <summary>
    /// Zero-based page in the VR selection menu; it may leave its range through page turns in
    /// wisselMenu, and updatePlaatjes wraps it back.
    /// </summary>
    int gekozenPagina = 0;
    /// <summary>
    /// Last main-menu choice from 0 to 6; values 1, 2 and 3 name the category (paintings, photos,
    /// exhibitions) that hangOp and page turns refer to.
    /// </summary>
    int huidigMenu = 0;
    public Sprite leeg ;
    public ReflectionProbe reflectieBol;

    public string zweefTekst="";
    public int zweefMenuMode=1;
    public GameObject statusTekst;

    public Color licht = new Color(0.4f,0.4f,0.4f,1);
    public Color donker = new Color(0.01f,0.01f,0.01f,1);

    /// <summary>
    /// Desktop panel drawn by OnGUI: 0 none, 1 help, 2 enlarged artwork, 3 paintings, 4 photos, 5
    /// download notice, 6 environments, 7 exhibitions.
    /// </summary>
    [NonSerialized]
    public static int menu = 1;
    /// <summary>
    /// Text OnGUI draws at the top of the screen each frame; it is written through updateStatus.
    /// </summary>
    [NonSerialized]
    public static string status = "Initialiseren...";
    /// <summary>
    /// One-based number of the canvas looked at in VR, 0 for none; Ophangen resets it, and Update
    /// opens its page when Fire1 is pressed.
    /// </summary>
    [NonSerialized]
    public static int bekekenKunstwerk = 0;
    /// <summary>
    /// Fields of the current hanging split on '|', ten per work: 0 dataset number, 1, 2 and 7
    /// caption lines, 3 height and 4 width in cm, 5 and 6 image names appended to the dataset's URL
    /// prefixes, 8 the id of the text page, 9 the frame type.
    /// </summary>
    [NonSerialized]
    public static Array werken = new Array();
    /// <summary>
    /// Canvas whose page now shows on P1 and P2, 0 after DownloadBiografie; Update compares it with
    /// bekekenKunstwerk to avoid reloading the page already shown.
    /// </summary>
    public int afgebeeldKunstwerk = 0;
    /// <summary>
    /// True from the start to the end of Ophangen; each selection path checks it and refuses to
    /// start another hanging meanwhile.
    /// </summary>
    public bool downLoad = false;
    public Texture2D afbeelding;
    public Texture2D legenda;
    public Texture2D zandloper;
    public Texture2D menuLogo;
    public Texture2D HelpPagina1;
    public Texture2D HelpPagina2;
    public Texture2D HelpPagina2NL;
    public AudioClip hamerTik;
    public AudioClip bladerGeluid;
    public AudioSource geluidBron;
    
    public string fotoURL="";
    
    public Texture2D Sluiten;
    public Texture2D VlagUK;
    public Texture2D VlagNL;
    
    string domeinURL = "http://vrmuseum.example/data/";
    /// <summary>
    /// Shared text buffer that every GetWWWData call overwrites.
    /// </summary>
    string downloadData;
    int velden = 10;
    /// <summary>
    /// Flat table with three fields per dataset, datasets numbered from 1: field 0 a name shown in
    /// the caption, field 1 the URL prefix for normal-sized works and VR page images, field 2 the
    /// prefix for large works and the enlarged view.
    /// </summary>
    Array datasets = new Array();
    int dataSetVelden = 3;
        
    public string titel="Titel";
    
    /// <summary>
    /// All text tables are indexed first by taal, 0 Dutch and 1 English; menuKop is indexed next by
    /// huidigMenu, so it needs seven titles per language.
    /// </summary>
    string[][] menuKop = {new string[] { "VR museum", "Schilderijen & tekeningen", "Foto's", "Tijdelijke tentoonstellingen", "Help", "Overzicht besturing", "Taal & instellingen" }, new string[] { "VR museum", "Paintings & drawings", "Photographs", "Temporary exhibitions", "Help", "Control layout", "Language & settings" }};
    string[][] menus = { new string[] { "Schilderijen", "Foto's", "Tentoonstellingen", "Verander omgeving", "Taal" }, new string[] { "Paintings", "Photographs", "Exhibitions", "Change environment", "Language" } };
    /// <summary>
    /// Start pushes three arrays into each category: Dutch titles, English titles, thumbnail names;
    /// a title's position is its selection number before the category offset is added.
    /// </summary>
    Array schilderijen = new Array();
    Array fotos = new Array();
    Array tentoonstellingen = new Array();
    /// <summary>
    /// Order follows the scene build indices: OnGUI loads scene wx for entry wx, and the help panel
    /// names the current scene through Application.loadedLevel.
    /// </summary>
    string[] omgevingen = {"Museum","Dungeon","Secret garden"};
    /// <summary>
    /// Code of the current selection: below 20 a painting set, 20 to 99 photo set code minus 20,
    /// 100 and up exhibition code minus 100; the default 100 hangs exhibition 0 at start.
    /// </summary>
    public int kunstenaar = 100;

    string[] talen = {"Nederlands","English"};
    
    string[] kopTekst = {"\n<b><color=#3d7bb8>WELKOM</color></b>\n\nHet VR-museum maakt gebruik van de Open Cultuur Data collecties van het Rijksmuseum, Museum Amsterdam en het Nationaal Archief. Verder biedt het personen en instellingen de mogelijkheid een eigen tentoonstelling samen te stellen. Het is in Unity ontwikkeld en kan op verschillende platforms worden bekeken. Er is zelfs een versie voor de Oculus Rift virtual reality bril.","\n<b><color=#3d7bb8>WELCOME</color></b>\n\nThe VR museum uses the Open Data collections of the Rijksmuseum, Amsterdam Museum and the National Archives of the Netherlands. Furthermore persons and institutions can organize their own exhibitions. It was developed with Unity and may be viewed on different platforms. There is even an immersive version for the Oculus Rift virtual reality headset."};
    string[] menuTekst = {"<b><color=#3d7bb8>NAVIGATIE</color></b>\n\n• Gebruik de pijltjestoetsen (↑←↓→) of W,A,S,D om rond te lopen.\n• Houdt de rechter muistoets ingedrukt en beweeg de muis om rond te kijken.\n* Klik op doeken voor een vergroting en meer informatie.\n* Klik op <b>[Schilderijen]</b>, <b>[Foto's]</b> of <b>[Tentoonstellingen]</b> om andere kunstwerken te kiezen.\n* Klik op <b>[Omgeving]</b> om een andere locatie te kiezen.\n* Toets <b>[m]</b> om dit menu te openen en sluiten.\n\n<i>Het downloaden van een nieuwe selectie kan enige tijd duren. Het is niet mogelijk een nieuwe selectie te maken voordat de download gereed is.</i>\n\nklik op <b>[OK]</b> om te beginnen.\n\nDecember 2014\nJan de Boer\n\nVRmuseum.example\nwww.opencultuurdata.nl", "<b><color=#3d7bb8>NAVIGATION</color></b>\n\n• Sit or stand comfortably, look straight ahead and press controller <color=orange>(Y)</color> or [Space] to recenter view.\n\n• Use the cursor keys (↑←↓→) or W,A,S,D to walk around.\n• Press and hold the right mouse button and move the mouse to look around.\n* Click on canvases to zoom in and get more information.\n* Click <b>[Paintings]</b>, <b>[Photos]</b> or <b>[Exhibitions]</b> to select artworks.\n* Click <b>[Location]</b> to change the surroundings.\n* Type <b>[m]</b> to open and close this menu.\n\n<i>Downloading a new selection can take some time. It is not possible to change a selection while a download is in progress.</i>\n\nClick <b>[OK]</b> to start.\n\nDecember 2014\nJan de Boer\n\nVRmuseum.example\nwww.opencultuurdata.nl"};
    string[][] creditsmenuTekst = {new string[]{"<b><color=#6699cc>INSTRUCTIES</color></b>\n\n• Ga ontspannen zitten of staan, kijk recht vooruit en druk op <b><color=black>(</color><color=orange>Y</color><color=black>)</color></b> of <b>[Spatie]</b> om het blikveld te centreren. Kijk omlaag voor de tentoonstellingscatalogus.\n\n• Gebruik <b><color=black>(</color><color=silver>L-Stick</color><color=black>)</color></b>, <b>[pijltjestoetsen]</b> of <b>[W],[A],[S],[D]</b> om te lopen. Houd <b><color=black>(</color><color=silver>L-Trigger</color><color=black>)</color></b> of <b>[Shift]</b> ingedrukt om te rennen. Gebruik <b><color=black>(</color><color=silver>R-Stick</color><color=black>)</color></b> of de <i>muis</i> om te draaien.\n\n• Ga voor een kunstwerk staan, kijk ernaar (het licht op) and druk op <b><color=black>(</color><color=lime>A</color><color=black>)</color></b>, <b>[L-Ctrl]</b> of <i>LMB</i> om de informatie te tonen.\n\n• Open of sluit dit menu met <b><color=black>(</color><color=red>B</color><color=black>)</color></b>, <b>[L-Alt]</b> of <i>RMB</i>. Druk op <b><color=black>(</color><color=blue>X</color><color=black>)</color></b> om de help pagina's en informatie over de kunstenaar te tonen.\n\n<size=12><b><color=#6699cc>Legenda:</color> <color=black>(</color><color=silver>Gamepad</color><color=black>)</color></b>, <b>[Toetsenbord]</b>, <i>Muis</i>\n\nVR Museum 0.9 (demo) / Oculus Runtime 0.8.0. Het VR museum gebruikt de Open Data collecties van het Rijksmuseum, Amsterdam Museum en het Nationaal Archief. Een van de winnaars van de Open Cultuur Data Challenge 2014.</size>"},
        new string[]{ "<b><color=#6699cc>INSTRUCTIONS</color></b>\n\n• Sit or stand comfortably, look straight ahead and press <b><color=black>(</color><color=orange>Y</color><color=black>)</color></b> or <b>[Space]</b> to recenter view. Look down for the exhibition catalog.\n\n• Use <b><color=black>(</color><color=silver>L-Stick</color><color=black>)</color></b>, <b>[cursor keys]</b> or <b>[W],[A],[S],[D]</b> to walk. Hold <b><color=black>(</color><color=silver>L-Trigger</color><color=black>)</color></b> or <b>[Shift]</b> to Run. Use <b><color=black>(</color><color=silver>R-Stick</color><color=black>)</color></b> or <i>mouse</i> to turn.\n\n• Stand in front of an artwork, look at it (it will light up) and press <b><color=black>(</color><color=lime>A</color><color=black>)</color></b>, <b>[L-Ctrl]</b> or <i>LMB</i> to display information.\n\n• Open or close this menu with <b><color=black>(</color><color=red>B</color><color=black>)</color></b>, <b>[L-Alt]</b> or <i>RMB</i>. Press <b><color=black>(</color><color=blue>X</color><color=black>)</color></b> to show the help pages and information about the artist.\n\n<size=12><b><color=#6699cc>Legend:</color> <color=black>(</color><color=silver>Gamepad</color><color=black>)</color></b>, <b>[Keyboard]</b>, <i>Mouse</i>\n\nVR Museum 0.9 (demo) / Oculus Runtime 0.8.0. The VR museum uses the Open Data collections of the Rijksmuseum, Amsterdam Museum and the National Archives of the Netherlands. One of the winners of the Open Culture Data Challenge 2014.</size>"} };
    string[] wachtTekst = {"Probeer het zo opnieuw.\nDownload is bezig.","Try again in a moment.\nDownload in progress."};
    string[] openTekst = {"Tentoonstelling geopend","Exhibition opened."};
    string[][] knopTekst = { new string[] { "Schilderijen", "Foto's", "Omgeving", "Tentoonstellingen" }, new string[] { "Paintings", "Photos", "Location", "Exhibitions" } };
    /// <summary>
    /// wisselMenu gives these labels to the main-menu buttons in the order the buttons are found,
    /// nine per language.
    /// </summary>
    string[][] hoofdmenuKnoppen ={ new string[] { "Schilderijen & tekeningen", "Foto's", "Tijdelijke exposities", "Help", "Overzicht besturing", "Taal & instellingen", "Museumzaal", "Onderaards gewelf", "Geheime tuin" }, new string[] { "Paintings & drawings", "Photos", "Temporary exhibitions", "Help", "Control layout", "Language & settings", "Museum hall", "Dungeon", "Secret garden" } };
    /// <summary>
    /// One row per wall: start x, start z, length in metres and y rotation in degrees; walls turned
    /// 90 or 270 degrees run along z, the others along x.
    /// </summary>
    public float[][] muren = {new float[]{-14f,3.99f,10.5f,180f},new float[]{-2.2f,4.49f,4.4f,180f},new float[]{3.5f,3.99f,10.5f,180f},new float[]{13.99f,-4f,8f,270f},new float[]{-14f,-3.99f,10.5f,0f},new float[]{-2.2f,-3.19f,5.21f,0f},new float[]{3.5f,-3.99f,10.5f,0f},new float[]{-13.99f,-4f,8f,90f}};
    /// <summary>
    /// Free length still left on each wall, in the order of muren; Ophangen resets it to the full
    /// lengths and subtracts each hung work plus one gap.
    /// </summary>
    public float[] muurRuimte = {10.5f,4.4f,10.5f,8f,10.5f,5.2f,10.5f,8f};
    
    public int taal = 1;
    public Vector2 scrollViewVector = Vector2.zero;
    /// <summary>
    /// Pixel size of the enlarged image, computed by ToonWerk and drawn centred by OnGUI.
    /// </summary>
    public int ZoomX=100;
    public int ZoomY=100;
    
    /// <summary>
    /// Works this tall in metres or taller get no canvas; kantel is the x tilt given to every
    /// canvas and frame, tussenRuimte the gap in metres before each work.
    /// </summary>
    public float maxHoogte = 6f;
    public float kantel = 0;
    public float tussenRuimte = 0.5f;
    public Transform OVRCameraController;
    
    /// <summary>
    /// Coroutine started once by Unity; the downloads below run strictly one after another, because
    /// each reads downloadData right after its own request.
    /// </summary>
    public IEnumerator Start()
    {
        reflectieBol.RenderProbe();

        // A stored language other than 0 or 1 falls back to English.
        if (PlayerPrefs.HasKey ("taal"))
        {
            taal = PlayerPrefs.GetInt ("taal");
            if (taal != 0 && taal != 1)
                taal = 1;
        }
        

        if (PlayerPrefs.HasKey("volume")) {
            // The stored volume is clamped to 0..1 before it sets both the slider and the global
            // listener volume.
            volumeSchuif.GetComponent<Slider>().value = Mathf.Clamp01(PlayerPrefs.GetFloat ("volume"));
            AudioListener.volume = volumeSchuif.GetComponent<Slider>().value;
        }

        // In VR the desktop panel is closed and the world-space main menu opened before any
        // download starts.
        if (VRmode)
        {
            menu = 0;
            wisselMenu(0);
        }

        yield return StartCoroutine(GetWWWData(domeinURL+"datasets.php"));
        datasets = downloadData.Split('|');
        
        // Each category list arrives as repeating triples: Dutch title, English title, thumbnail
        // name.
        yield return StartCoroutine(GetWWWData(domeinURL+"set_schilderijen.php"));
        string[] bronnenS = downloadData.Split('|');
        yield return StartCoroutine(GetWWWData(domeinURL+"set_fotos.php"));
        string[] bronnenF = downloadData.Split('|');
        yield return StartCoroutine(GetWWWData(domeinURL+"set_tentoonstellingen.php"));
        string[] bronnenT = downloadData.Split('|');
        
        Array schilderijenNL = new Array();
        Array schilderijenEN = new Array();
        Array schilderijenPlaatjes = new Array();
        Array fotosNL = new Array();
        Array fotosEN = new Array();
        Array fotosPlaatjes = new Array();
        Array tentoonstellingenNL = new Array();
        Array tentoonstellingenEN = new Array();
        Array tentoonstellingenPlaatjes = new Array();

                
		// Steps by three through the triples; for example "a|A|t1|b|B|t2" gives Dutch titles [a,
		// b], English [A, B] and thumbnails [t1, t2].
		for(int ww=0;ww<bronnenS.Length;ww+=3){
            schilderijenNL.Push(bronnenS[ww]);
            schilderijenEN.Push(bronnenS[ww+1]);
            schilderijenPlaatjes.Push(bronnenS[ww+2]);
		}
        // This push order sets the layout used everywhere: index 0 Dutch, 1 English, 2 thumbnails,
        // so rubriek[taal] gives the titles in the current language.
        schilderijen.Push(schilderijenNL, schilderijenEN, schilderijenPlaatjes);

		for(int ww1=0;ww1<bronnenF.Length;ww1+=3){
            fotosNL.Push(bronnenF[ww1]);
            fotosEN.Push(bronnenF[ww1+1]);
            fotosPlaatjes.Push(bronnenF[ww1+2]);
		}
        fotos.Push(fotosNL, fotosEN, fotosPlaatjes);

		for(int ww2=0;ww2<bronnenT.Length;ww2+=3){
            tentoonstellingenNL.Push(bronnenT[ww2]);
            tentoonstellingenEN.Push(bronnenT[ww2+1]);
            tentoonstellingenPlaatjes.Push(bronnenT[ww2+2]);
		}
        tentoonstellingen.Push(tentoonstellingenNL, tentoonstellingenEN, tentoonstellingenPlaatjes);
        // Scenes 1 and 2 replace the default eight-wall hall with their own walls; scene 1 also
        // tilts canvases, lowers the height limit and narrows the gaps, while scene 0 keeps the
        // field values.
        if (Application.loadedLevel == 1)
        {
            muren = new float[][] {new float[]{-10f,1.75f,18f,180f},new float[]{-10f,-1.75f,18f,0f},new float[]{-9.95f,-1.75f,3.6f,90f}};
            muurRuimte = new float[]{18f,18f,3.6f};
            kantel = -1.5f;
            maxHoogte = 2f;
            tussenRuimte = 0.35f;
        }
        else if (Application.loadedLevel == 2)
        {
            muren = new float[][] {new float[]{-6f,5.99f,5.5f,180f},new float[]{0.5f,5.99f,5.5f,180f},new float[]{5.99f,-6f,12f,270f},new float[]{-6f,-5.99f,12f,0f},new float[]{-5.99f,-6f,12f,90f}};
            muurRuimte = new float[]{5.5f,5.5f,12f,12f,12f};
            maxHoogte = 2f;
        }
        
        // Hangs the selection stored in kunstenaar, exhibition 0 unless the field was changed.
        StartCoroutine(Ophangen(kunstenaar));
    }
    
    /// <summary>
    /// Hangs one selection; welke is a boxed int selection code as described at kunstenaar, unboxed
    /// directly. Callers remove the earlier canvases with Weghalen first, as OnGUI and hangOp do.
    /// </summary>
    public IEnumerator Ophangen(object welke) {
        
        // Set before the first yield so menus see the busy state during every download of this
        // hanging.
        downLoad = true;
        bekekenKunstwerk=0;
        // Runs alongside this coroutine, so the VR info panels change while the canvases are still
        // loading.
        StartCoroutine(DownloadBiografie((int)welke));
        
        // Every wall gets back its full length, so placement always starts on empty walls.
        for (int x=0;x<muurRuimte.Length;x++)muurRuimte[x] = muren[x][2];
        float hoogte = 1.5f;
        string data="";

        kunstenaar=(int)welke;
        // Example: code 103 requests exhibition 3, code 25 photo set 5, code 4 painting set 4;
        // photo sets hang at 1.4 m, the others at 1.5 m.
        if (Convert.ToInt32(welke)>=100){//tentoonstelling
            yield return StartCoroutine(GetWWWData(domeinURL+"werken.php?z="+(Convert.ToInt32(welke)-100)));
            data=downloadData;
            hoogte = 1.5f;
        }
        else if (Convert.ToInt32(welke)>=20){//fotocollectie
            yield return StartCoroutine(GetWWWData(domeinURL+"fotos.php?z="+(Convert.ToInt32(welke)-20)));
            data=downloadData;
            hoogte = 1.4f;            
        }
        else {
            yield return StartCoroutine(GetWWWData(domeinURL+"data.php?z=" + welke));
            data=downloadData;
            hoogte = 1.5f;
        }
        // Scene 1 puts works near the floor whatever the category; scene 2 lowers them by half a
        // metre.
        if (Application.loadedLevel == 1)
            hoogte = 0.1f;
        if (Application.loadedLevel == 2)
            hoogte -= 0.5f;
        
        werken = data.Split('|');

        // Integer division ignores a trailing record with fewer than ten fields.
        int aantalWerken = werken.length/velden;
        
        float plekX = 13.95f;
        float plekZ = 3.95f;
        
        string inst = "1";
        int yRot = 180;
        float werkHoogte=1;
        float werkBreedte=1;
        int datasetNummer;
        int start;
        // Works wider or taller than 1.5 m take their image from the dataset's second prefix and
        // field 6, the others from the first prefix and field 5; groot is the long side in cm
        // given to works whose size comes from the image.
        float werkFactor=1.5f;
        int geprobeerd=0;
        float beeldFactor = 1f;
        float groot = 60f;
        int muur = 0;

        for (int w = 0; w < aantalWerken; w += 1)
        {
            start = w * velden;
            // Sizes arrive in centimetres and may use a decimal comma; replacing it lets "45,5"
            // parse as 45.5, which becomes 0.455 m after the division.
            werkHoogte = UnityBuiltins.parseFloat(werken[start+3].ToString().Replace(",", "."))/100;
            werkBreedte = UnityBuiltins.parseFloat(werken[start+4].ToString().Replace(",", "."))/100;
            // A work at or above maxHoogte gets no canvas and takes no wall space.
            if (werkHoogte < maxHoogte){//bepaal formaat
                geprobeerd=0;
                // Walls are tried round-robin starting at the last used wall muur; geprobeerd counts
                // how many walls were tried so the search stops after one full lap instead of
                // looping forever.
                while (muurRuimte[muur] < werkBreedte + tussenRuimte*2 && geprobeerd < muurRuimte.Length){
                    muur+=1;
                    if (muur == muurRuimte.Length)
                        muur = 0;
                    geprobeerd+=1;
                }
                // If no wall has room after a full lap, the loop ends, and no later work is hung
                // even if it is smaller.
                if (geprobeerd==muurRuimte.Length)
                    break;
                //bepaal positie
                yRot = (int)muren [muur][3];
                // Walls at 90 or 270 degrees run along z, so the work moves along plekZ; the other
                // walls run along x and it moves along plekX. Field 2 of a wall is its total
                // length, so length minus the space left is how far along it is already filled.
                if (yRot == 270f || yRot == 90f)
                {
                    plekX = muren [muur][0];
                    plekZ = muren [muur] [1] + (muren [muur][2] - muurRuimte[muur])+werkBreedte/2+tussenRuimte;
                }
                else
                {
                    // Example: wall (-14, 3.99, 10.5, 180) with 4.4 m left and a 1 m wide work: x
                    // = -14 + (10.5 - 4.4) + 0.5 + 0.5 = -6.9, so the centre sits half a width and
                    // one gap past the filled part.
                    plekX = muren [muur][0] + (muren [muur][2] - muurRuimte [muur]) + werkBreedte/2 + tussenRuimte;
                    plekZ = muren [muur] [1];
                }
                
                // One canvas prefab instance per work, placed under alleWerken so Weghalen can
                // remove all of them together.
                var clone = (GameObject)Instantiate(doek, new Vector3(plekX, hoogte, plekZ), Quaternion.identity);
                clone.transform.parent = alleWerken.transform;
                clone.AddComponent<MeshCollider>();
                // VR canvases get the gaze-based component, desktop canvases the click-based one.
                if (VRmode)
                    clone.AddComponent<bekeken>();
                else
                    clone.AddComponent<klik>();
                // The name is the work's one-based index in werken; ToonWerk and DownloadPagina
                // turn it back into a field offset with (n - 1) * velden.
                clone.name = (w+1).ToString();
                inst = werken[start].ToString();
                // Dataset numbers start at 1, so dataset n begins at (n - 1) * 3 in datasets; for
                // dataset 2 the two prefixes sit at indices 4 and 5.
                datasetNummer = Convert.ToInt32(inst);
                if (werkHoogte > werkFactor || werkBreedte > werkFactor){//een foto
                    fotoURL=datasets[(datasetNummer-1)*dataSetVelden+2].ToString() + werken[start+6].ToString();
                }
                else {//werk
                    fotoURL=datasets[(datasetNummer-1)*dataSetVelden+1].ToString() + werken[start+5].ToString();
                }
                WWW www= new WWW(fotoURL);
                // Images load one at a time; the next work is placed only after this one has
                // arrived.
                yield return www;
                // Dataset "3" has no usable physical size, so the size is derived from the
                // downloaded image: the longer side becomes groot (60 cm). Example: a 600x400
                // image gives beeldFactor 0.667, so height 40 cm and width 60 cm, or 0.4 by 0.6 m
                // after dividing by 100.
                if (inst == "3")
                {
                    beeldFactor = UnityBuiltins.parseFloat(www.texture.height)/UnityBuiltins.parseFloat(www.texture.width);
                    if (beeldFactor > 1)
                    {
                        // The derived size is written back into werken, so ToonWerk later reads
                        // the same size for the caption and zoom.
                        werken[start + 3] = groot;
                        werken[start + 4] = groot/beeldFactor;
                    } else
                    {
                        werken[start + 3] = groot*beeldFactor;
                        werken[start + 4] = groot;
                    }
                    werkHoogte = UnityBuiltins.parseFloat(werken[start + 3].ToString()) / 100;
                    werkBreedte = UnityBuiltins.parseFloat(werken[start + 4].ToString()) / 100;
                }
                clone.GetComponent<Renderer>().material.mainTexture = www.texture;
                // Rotated first, then scaled in local space, so height and width follow the wall
                // direction and the tilt.
                clone.transform.Rotate(kantel,yRot,0);
                // Canvas local y is set from werkHoogte and local x from werkBreedte; the frame
                // below copies the same mapping so both line up.
                clone.transform.localScale = new Vector3(clone.transform.localScale.x, werkHoogte, clone.transform.localScale.z);
                clone.transform.localScale = new Vector3(werkBreedte, clone.transform.localScale.y, clone.transform.localScale.z);
                // Field 9 chooses the frame: "0" none, "1" and "2" one of two frame prefabs,
                // placed, tilted and scaled exactly like the canvas.
                string lijstSoort = werken[start+9].ToString();
                if (lijstSoort != "0") {
                    if (lijstSoort == "1")
                        clone = (GameObject)Instantiate (lijst, new Vector3 (plekX, hoogte, plekZ), Quaternion.identity);
                    else if (lijstSoort == "2")
                        clone = (GameObject)Instantiate (lijst2, new Vector3 (plekX, hoogte, plekZ), Quaternion.identity);
                    clone.transform.parent = alleLijsten.transform;
                    clone.transform.Rotate (kantel, yRot, 0);
                    clone.transform.localScale = new Vector3 (clone.transform.localScale.x, werkHoogte, clone.transform.localScale.z);
                    clone.transform.localScale = new Vector3 (werkBreedte, clone.transform.localScale.y, clone.transform.localScale.z);
                }
                // One hammer sound per hung work.
                geluidBron.PlayOneShot(hamerTik, 1);
                // The wall loses the work's width plus one gap; the next work on this wall starts
                // after it.
                muurRuimte[muur]-=(werkBreedte+tussenRuimte);

                Destroy(www.texture);
                www=null;
            }
        }
        // Reached after a complete loop and after an early break alike, so downLoad is cleared in
        // both cases.
        updateStatus(openTekst[taal]);
        downLoad = false;
        // Re-rendering the probe lets the reflections include the new canvases.
        reflectieBol.RenderProbe();
    }
    
    
    /// <summary>
    /// Removes every canvas and frame of the previous hanging by destroying all children of both
    /// parents, counting down from the last child.
    /// </summary>
    public void Weghalen(){
        int aantalWerken = alleWerken.transform.childCount;
        for (int w = aantalWerken-1; w >=0 ; w--){
            Destroy (alleWerken.transform.GetChild(w).gameObject);
        }
        int aantalLijsten = alleLijsten.transform.childCount;
        for (int l = aantalLijsten-1; l >=0 ; l--){
            Destroy (alleLijsten.transform.GetChild(l).gameObject);
        }
    }
    
    /// <summary>
    /// Immediate-mode GUI, rebuilt every frame; a GUI.Button returns true in the event where it is
    /// clicked, so a changed menu value shows from the next draw on.
    /// </summary>
    public void OnGUI()
    {
        // In VR the controls are still drawn but ignore input.
        if (VRmode)            
            GUI.enabled = false;

        int middenX = Screen.width/2;
        int middenY = Screen.height/2;

        int x = 8;

        // Panel half-height is half the shorter screen edge minus the margin, and the half-width
        // is 1.33 times that; on 1920x1080 this gives 532 and about 707, a centred box of about
        // 1415 by 1064.
        int SmallestEdge = Mathf.Min(Screen.width,Screen.height) / 2 - x;
        float boxWidth = SmallestEdge*1.33f;

        int elementWidth = 120;
        int elementHeight = 30;

        // The status is drawn twice, black one pixel offset and then white on top, to give it a
        // shadow.
        GUI.color = Color.black;
        GUI.Label(new Rect(x+1,x+1, Screen.width-2*x, elementHeight), status);
        GUI.color = Color.white;
        GUI.Label(new Rect(x, x, Screen.width-2*x, elementHeight), status);

        // The "?" button toggles the help panel; closing restores the ambient light that the
        // enlarged view darkens.
        if (GUI.Button (new Rect (Screen.width-elementHeight - x, x, elementHeight, elementHeight), "?")) {
            if (menu > 0) {
                menu = 0;
                RenderSettings.ambientLight = licht;
            } else
                menu = 1;
        }
        if (menu > 0){
            
            // Every open panel except the enlarged artwork gets the right-hand button column: two
            // flags set taal, four buttons switch panel, Help returns to panel 1, OK closes.
            if (menu !=2){
                GUI.Box (new Rect((middenX-boxWidth),(middenY-SmallestEdge),boxWidth*2,SmallestEdge*2),"");

                if (GUI.Button(new Rect((middenX+boxWidth-elementWidth-x),(middenY-SmallestEdge+1*x),elementWidth,elementHeight),VlagNL)) {
                    taal = 0;
                }
                if (GUI.Button(new Rect((middenX+boxWidth-elementWidth-x),(middenY-SmallestEdge+(elementHeight+x*2)),elementWidth,elementHeight),VlagUK)) {
                    taal = 1;
                }
                if (GUI.Button(new Rect((middenX+boxWidth-elementWidth-x),(middenY-x-2*elementHeight),elementWidth,elementHeight),new GUIContent(knopTekst[taal][0]))) {
                    menu = 3;
                }
                if (GUI.Button(new Rect((middenX+boxWidth-elementWidth-x),(middenY-elementHeight),elementWidth,elementHeight),new GUIContent(knopTekst[taal][1]))) {
                    menu = 4;
                }
                if (GUI.Button(new Rect((middenX+boxWidth-elementWidth-x),(middenY+x*2+elementHeight),elementWidth,elementHeight),new GUIContent(knopTekst[taal][2]))) {
                    menu = 6;
                }
                if (GUI.Button(new Rect((middenX+boxWidth-elementWidth-x),(middenY+x),elementWidth,elementHeight),new GUIContent(knopTekst[taal][3]))) {
                    menu = 7;
                }
                if (GUI.Button(new Rect((middenX+boxWidth-elementWidth-x),(middenY+SmallestEdge-elementHeight*2-2*x),elementWidth,elementHeight),new GUIContent("Help"))) {
                    menu = 1;
                }
                if (GUI.Button(new Rect((middenX+boxWidth-elementWidth-x),(middenY+SmallestEdge-elementHeight-x),elementWidth,elementHeight),new GUIContent(" OK",Sluiten))) {
                    menu = 0;
                    RenderSettings.ambientLight = licht;
                }
            }
            
            // Help panel: scrollable welcome text, the current scene name, legend and navigation
            // text in the current language.
            if (menu == 1) {
                GUILayout.BeginArea (new Rect ((middenX + x-boxWidth), (middenY + x - SmallestEdge), boxWidth*2 - x*3-elementWidth, SmallestEdge*2 - x*2));
                scrollViewVector = GUILayout.BeginScrollView(scrollViewVector);
                GUI.color = Color.white;
                GUILayout.Label("<b><size=18>VRmuseum<color=grey>.example</color></size></b>\n");
                GUILayout.Label(menuLogo,GUILayout.Width(512),GUILayout.Height(64));
                GUILayout.Label(kopTekst[taal]);
                GUILayout.Label("<b><color=#3d7bb8>"+knopTekst[taal][2].ToUpper()+"</color></b>\n\n"+omgevingen[Application.loadedLevel]+"\n");
                GUILayout.Label(legenda);
                GUILayout.Label(menuTekst[taal]);
                GUILayout.EndScrollView ();
                GUILayout.EndArea ();
            } else if (menu == 2) {//Dit is het canvas-menu
                RenderSettings.ambientLight = donker;
                updateStatus("");
                GUI.DrawTexture(new Rect((Screen.width - ZoomX) / 2, (Screen.height - ZoomY) / 2, ZoomX, ZoomY), afbeelding);
                GUI.color = Color.black;
                GUI.Label(new Rect(x+1, x+1, Screen.width -2*x, Screen.height / 2), titel);
                GUI.color = Color.white;
                GUI.Label(new Rect(x, x, Screen.width-2*x, Screen.height / 2), titel);
                
                if (GUI.Button(new Rect((middenX-elementWidth/2),(middenY+SmallestEdge-elementHeight),elementWidth,elementHeight),new GUIContent(" OK",Sluiten))) {
                    menu = 0;
                    RenderSettings.ambientLight = licht;
                }
                
            } else if (menu == 3 || menu == 4 || menu == 6 || menu == 7){
                // langeKnop alternates the columns: even indices at the left edge of the box, odd
                // ones centred, with row i/2; index 3 lands in the second row, centre column, at y
                // = 30 + 8*3 + 30 = 84.
                bool langeKnop = true;
                int knopGewens = 0;
                if (menu==3) {
                    GUI.Label (new Rect ((middenX + x-boxWidth), (middenY + x - SmallestEdge), boxWidth*2 - x*3-elementWidth, SmallestEdge*2 - x*2), "<b><color=#3d7bb8>"+knopTekst[taal][0].ToUpper()+"</color></b>");
                    for (int ww=0;ww<((Array)schilderijen[taal]).length;ww++){
                        if (langeKnop){
                            knopGewens = (int)(middenX-boxWidth+x);
                            langeKnop = false;
                        }
                        else{
                            knopGewens = (middenX-elementWidth/2);
                            langeKnop = true;
                        }
                        // A click during a hanging only shows the download notice; otherwise the
                        // panel closes, the walls are cleared and painting set ww is hung.
                        if (GUI.Button (new Rect (knopGewens, elementHeight + x * (2 + ww / 2) + elementHeight *(ww / 2), elementWidth, elementHeight), ((Array)schilderijen [taal]) [ww].ToString())) {
                            if (downLoad)
                                menu = 5;
                            else {
                                menu = 0;
                                Weghalen ();
                                StartCoroutine(Ophangen(ww));
                            }
                        }
                    }
                }
                if (menu==4) {
                    GUI.Label (new Rect ((middenX + x-boxWidth), (middenY + x - SmallestEdge), boxWidth*2 - x*3-elementWidth, SmallestEdge*2 - x*2), "<b><color=#3d7bb8>"+knopTekst[taal][1].ToUpper()+"</color></b>");
                    for (int wa=0;wa<((Array)fotos[taal]).length;wa++){
                        if (langeKnop){
                            knopGewens = (int)(middenX-boxWidth+x);
                            langeKnop = false;
                        }
                        else{
                            knopGewens = (middenX-elementWidth/2);
                            langeKnop = true;
                        }
                        if (GUI.Button (new Rect (knopGewens, elementHeight + x * (2 + wa / 2) + elementHeight *(wa / 2), elementWidth, elementHeight), ((Array)fotos[taal]) [wa].ToString())) {
                            if (downLoad)
                                menu = 5;
                            else {
                                menu = 0;
                                Weghalen ();
                                // Photo sets use selection codes offset by 20.
                                StartCoroutine(Ophangen(wa+20));
                            }
                        }
                    }
                }
                if (menu==6) {
                    GUI.Label (new Rect ((middenX + x-boxWidth), (middenY + x - SmallestEdge), boxWidth*2 - x*3-elementWidth, SmallestEdge*2 - x*2), "<b><color=#3d7bb8>"+knopTekst[taal][2].ToUpper()+"</color></b>");
                    for (int wx=0;wx<omgevingen.Length;wx++){
                        if (langeKnop){
                            knopGewens = (int)(middenX-boxWidth+x);
                            langeKnop = false;
                        }
                        else{
                            knopGewens = (middenX-elementWidth/2);
                            langeKnop = true;
                        }
                        if (GUI.Button (new Rect (knopGewens, elementHeight + x * (2 + wx / 2) + elementHeight *(wx / 2), elementWidth, elementHeight), omgevingen[wx])) {
                            if (downLoad)
                                menu = 5;
                            else {
                                menu = 0;
                                // Loads the scene whose build index matches the clicked entry.
                                Application.LoadLevel (wx);
                            }
                        }
                    }
                }
                if (menu==7) {
                    GUI.Label (new Rect ((middenX + x-boxWidth), (middenY + x - SmallestEdge), boxWidth*2 - x*3-elementWidth, SmallestEdge*2 - x*2), "<b><color=#3d7bb8>"+knopTekst[taal][3].ToUpper()+"</color></b>");
                    for (int wz=0;wz<((Array)tentoonstellingen[taal]).length;wz++){
                        if (langeKnop){
                            knopGewens = (int)(middenX-boxWidth+x);
                            langeKnop = false;
                        }
                        else{
                            knopGewens = (middenX-elementWidth/2);
                            langeKnop = true;
                        }
                        if (GUI.Button(new Rect(knopGewens,elementHeight+x*(2+wz/2)+elementHeight*(wz/2),elementWidth,elementHeight),((Array)tentoonstellingen[taal])[wz].ToString())) {
                            if (downLoad)
                                menu = 5;
                            else {
                                menu = 0;
                                Weghalen ();
                                // Exhibitions use selection codes offset by 100.
                                StartCoroutine(Ophangen(wz+100));
                            }
                        }
                    }
                }
            }
            // Shown after a click during a hanging; it stays until another panel is chosen.
            if (menu == 5)
                GUI.Label (new Rect ((middenX + x-boxWidth), (middenY + x - SmallestEdge), boxWidth*2 - x*3-elementWidth, SmallestEdge*2 - x*2), "<b><color=#3d7bb8>DOWNLOAD</color></b>\n\n"+wachtTekst[taal]);
        }
    }
    
    /// <summary>
    /// Fetches a URL as text into downloadData; the caller yields on this coroutine and must read
    /// the buffer before the next fetch overwrites it.
    /// </summary>
    public IEnumerator GetWWWData(string url)
    {
        updateStatus("Start download...");
        WWW www = new WWW(url);
        yield return www;
        updateStatus("Download OK");
        downloadData = www.text;
    }
    
    /// <summary>
    /// werk is a canvas's one-based number, boxed. Shows the hourglass, fits the image to the
    /// screen, builds the caption, opens panel 2 and then swaps in the large image once it arrives.
    /// </summary>
    public IEnumerator ToonWerk(object werk){
        afbeelding=zandloper;

        int offset = (Convert.ToInt32(werk)-1) * velden;
        
        float werkFactor = UnityBuiltins.parseFloat(werken[offset + 3].ToString().Replace(",", ".")) / UnityBuiltins.parseFloat(werken[offset + 4].ToString().Replace(",", "."));
        float schermFactor = UnityBuiltins.parseFloat(Screen.height) / UnityBuiltins.parseFloat(Screen.width);
        // werkFactor is height over width of the work (fields 3 and 4); comparing it with height
        // over width of the screen decides whether the image is fitted to the screen height or width.
        if (werkFactor > schermFactor)
        {
            // Example: a 100 x 50 cm work has werkFactor 2; on 1920x1080 the screen factor is
            // 0.5625, so the image is drawn 540 wide and 1080 high.
            ZoomX = (int)(Screen.height / werkFactor);
            ZoomY = Screen.height;
        } else {
            ZoomX = Screen.width;
            ZoomY = (int)(Screen.width * werkFactor);
        }
        
        // The caption heading comes from the dataset number, 3 photos, 4 exhibitions, any other
        // paintings, and indexes that category's list with kunstenaar minus the matching offset.
        int inst = Convert.ToInt32(werken[offset]);       
        if (inst == 3)
            titel = knopTekst[taal][1] + ": " + ((Array)fotos[taal])[kunstenaar-20];
        else if (inst == 4)
            titel = knopTekst[taal][3] + ": " + ((Array)tentoonstellingen[taal])[kunstenaar-100];
        else
            titel = knopTekst[taal][0] + ": " + ((Array)schilderijen[taal])[kunstenaar];
        
        // Caption fields 1, 2 and 7, the size in cm, then the dataset name from field 0 of its
        // dataset row.
        titel = titel + "\n\n"+werken[offset+1].ToString()+"\n"+werken[offset+2].ToString()+"\n"+werken[offset+7].ToString()+"\n"+werken[offset+3].ToString()+" x "+werken[offset+4].ToString()+" cm.\n"+datasets[(inst-1)*dataSetVelden];
        
        // Switching panels before the download shows the hourglass while the image loads.
        menu = 2;
        
        // The enlarged view always uses the dataset's second prefix with field 6.
        fotoURL=datasets[(inst-1)*dataSetVelden+2].ToString() + werken[offset+6].ToString();
        WWW www = new WWW(fotoURL);
        yield return www;
        afbeelding = www.texture;
        Destroy(www.texture);
        www=null;
    }
    
    /// <summary>
    /// Toggles the VR panels P1 and P2 between the help pages and a biography. The biography is
    /// loaded only when P1 shows the first help page and persoon is one of the listed codes;
    /// otherwise the help pages return, the English second page for taal 1 and the Dutch one
    /// otherwise.
    /// </summary>
    public IEnumerator DownloadBiografie(int persoon){
        // Cleared so the next Fire1 on any canvas loads its page again.
        afgebeeldKunstwerk=0;
        P2.GetComponent<AudioSource>().Play();
        
        if (P1.GetComponent<Renderer>().material.mainTexture == HelpPagina1 && ((persoon>=0&&persoon<=3)||(persoon>=6&&persoon<=12)||persoon==100)){
            fotoURL="http://vrmuseum.example/bio/"+persoon+".jpg";
            WWW www = new WWW(fotoURL);
            yield return www;
            P1.GetComponent<Renderer>().material.mainTexture = www.texture;
            
            // The biography text arrives as an image, requested in the current language.
            WWW www2 = new WWW(domeinURL+"biografie.php?z="+persoon+"&t="+taal);
            yield return www2;
            P2.GetComponent<Renderer>().material.mainTexture = www2.texture;
            
            Destroy(www.texture);
            www=null;
            
            Destroy(www2.texture);
            www2=null;
        } else {
            P1.GetComponent<Renderer>().material.mainTexture = HelpPagina1;
            if (taal == 1)
                P2.GetComponent<Renderer>().material.mainTexture = HelpPagina2;
            else
                P2.GetComponent<Renderer>().material.mainTexture = HelpPagina2NL;
        }
    }
    
    /// <summary>
    /// Shows one work in the VR panels: its image from the first dataset prefix and field 5 on P1,
    /// and its text page as an image on P2, with field 8 as the id.
    /// </summary>
    public IEnumerator DownloadPagina(int werk){
        P2.GetComponent<AudioSource>().Play();
        
        // Recorded first so Update ignores further Fire1 presses on this work.
        afgebeeldKunstwerk=werk;
        int offset = (Convert.ToInt32(werk)-1) * velden;
        int inst = Convert.ToInt32(werken[offset]);
        fotoURL=datasets[(inst-1)*dataSetVelden+1].ToString()+werken[offset+5].ToString();
        WWW www = new WWW(fotoURL);
        yield return www;
        P1.GetComponent<Renderer>().material.mainTexture = www.texture;
        
        WWW www2;
        // The text page's address depends on the dataset number: 3 and 4 each have their own, all
        // others share one.
        if (inst == 3)
            www2 = new WWW(domeinURL+"fototekst.php?z="+werken[offset+8]);
        else if (inst == 4)
            www2 = new WWW(domeinURL+"catalogus.php?z="+werken[offset+8]);
        else
            www2 = new WWW(domeinURL+"tekst.php?z="+werken[offset+8]);
        yield return www2;
        P2.GetComponent<Renderer>().material.mainTexture = www2.texture;
        
        Destroy(www.texture);
        www=null;
        
        Destroy(www2.texture);
        www2=null;
    }
    
    public void updateStatus(string tekst)
    {
        // The desktop draws the static status field; VR shows the text on the status object.
        status = tekst;
        // In VR the text also goes to the status object, and its colour's alpha is set back to
        // fully opaque.
        if (VRmode) {
            ((Text)statusTekst.GetComponentInChildren(typeof(Text))).text=tekst;
            Color c = ((Text)statusTekst.GetComponentInChildren(typeof(Text))).color;
            c.a = 1;
            ((Text)statusTekst.GetComponentInChildren(typeof(Text))).color = c;
        }
    }

    public void hangOp(object iets)
    {//doet hetzelfde als "OpHangen(2)", maar dan voor VR
        // Slot iets on page gekozenPagina becomes a selection code with nine slots per page; page
        // 1, slot 2 in photos gives 1*9 + 2 + 20 = 31, photo set 11. This matches updatePlaatjes
        // only when keuzeMenu has nine buttons.
        if (downLoad)
            updateStatus (wachtTekst [taal]);
        else {
            Weghalen ();
            if (huidigMenu == 1)//schilderijen
                StartCoroutine (Ophangen (gekozenPagina * 9 + Convert.ToInt32(iets)));
            if (huidigMenu == 2)//fotos
                StartCoroutine (Ophangen (gekozenPagina * 9 + Convert.ToInt32(iets) + 20));
            if (huidigMenu == 3)//expos
                StartCoroutine (Ophangen (gekozenPagina * 9 + Convert.ToInt32(iets) + 100));
        }
    }
    
    /// <summary>
    /// Switches the VR menu after closing all panels: 0 main menu, 1 to 3 categories, 4 credits, 5
    /// navigation, 6 settings, -1 previous page and 99 next page of the current category.
    /// </summary>
    public void wisselMenu(object iets)
    {
        int keuze = Convert.ToInt32(iets);
        sluitVensters ();
        // Only real menu choices set huidigMenu and reset the page; -1 and 99 keep the category
        // and change only the page.
        if (keuze >= 0 && keuze <= 6) {//per pagina.. hoofdmenu
            huidigMenu = keuze;
            gekozenPagina = 0;
            
            ((Text)menuTitel.GetComponentInChildren(typeof(Text))).text = menuKop [taal] [huidigMenu];
        }
        if (keuze == 0) {//hoofdmenu
            hoofdMenu.SetActive (true);
            KnopHome.SetActive (false);
            // Labels are handed out in the buttons' child order, so that order must match
            // hoofdmenuKnoppen.
            Component[] buttons = hoofdMenu.GetComponentsInChildren (typeof(Button));
            int ww = 0;
            foreach (Button button in buttons) {
                ((Text)button.GetComponentInChildren(typeof(Text))).text = hoofdmenuKnoppen [taal] [ww];
                ww++;
            }
        } else if ((keuze >= 1 && keuze <= 3) || keuze==-1 || keuze == 99) {//knop omhoog
            // The page may drop to -1 or pass the end here; updatePlaatjes wraps it into range.
            if (keuze == -1)
                gekozenPagina -= 1;
            if (keuze == 99)
                gekozenPagina += 1;
            
            keuzeMenu.SetActive (true);
            KnopPijltjes.SetActive (true);
            
            if (huidigMenu == 1)
                StartCoroutine (updatePlaatjes (schilderijen));
            if (huidigMenu == 2)
                StartCoroutine (updatePlaatjes (fotos));
            if (huidigMenu == 3)
                StartCoroutine (updatePlaatjes (tentoonstellingen));
        } else if (keuze == 4) {//credits
            creditsMenu.SetActive (true);
            ((Text)creditsMenu.GetComponentInChildren(typeof(Text))).text = creditsmenuTekst [taal] [0];
        } else if (keuze == 5) {//navigatie
            navigatieMenu.SetActive (true);
        } else if (keuze == 6) {//settings/talen
            settingsMenu.SetActive (true);
        }
    }
    
    /// <summary>
    /// A string loads the scene by name; any other value is converted to a build index.
    /// </summary>
    public void veranderOmgeving(object level)
    {
        if (level is string)
            Application.LoadLevel((string)level);
        else
            Application.LoadLevel(Convert.ToInt32(level));
    }
    
    /// <summary>
    /// iets is one of the three category arrays; a page holds as many entries as keuzeMenu has
    /// buttons, and the title shows page and page count.
    /// </summary>
    public IEnumerator updatePlaatjes(object iets){
        Component[] buttons = keuzeMenu.GetComponentsInChildren (typeof(Button));
        Array rubriek = (Array)iets;
        // Example: 20 titles and 9 buttons give ceil(20/9) = 3 pages; page index 3 wraps to 0, and
        // -1 wraps to 2.
        if (gekozenPagina + 1 > Mathf.Ceil((float)((Array)rubriek[taal]).length / buttons.Length))
            gekozenPagina = 0;
        if (gekozenPagina == -1)
            gekozenPagina = (int)Mathf.Ceil((float)((Array)rubriek[taal]).length / buttons.Length) - 1;
        
        ((Text)menuTitel.GetComponentInChildren(typeof(Text))).text = menuKop [taal] [huidigMenu] +" ("+(gekozenPagina+1)+"/"+Mathf.Ceil((float)((Array)rubriek[taal]).length / buttons.Length)+")";
        
        int gekozenSchilderij = gekozenPagina * buttons.Length;
        string maintext;
        string plaatjeNaam="";
        // Thumbnails load one after another, and each button is filled only after its own image
        // arrives; on the last page of the example, indices 18 and 19 are filled and the other
        // seven buttons are disabled and blanked.
        foreach (Button button in buttons) {
            if (gekozenSchilderij < ((Array)rubriek[taal]).length) {
                maintext= (((Array)rubriek[taal]) [gekozenSchilderij]).ToString();
                // Entries 0 and 1 of a category hold the titles in Dutch and English, entry 2
                // the names of the thumbnail files.
                plaatjeNaam = (((Array)rubriek[2]) [gekozenSchilderij]).ToString();
                
                ((Text)button.GetComponentInChildren(typeof(Text))).text = maintext;
                WWW www = new WWW ("http://vrmuseum.example/thumbs/" + plaatjeNaam + ".jpg");
                yield return www;
                ((Image)button.GetComponentInChildren(typeof(Image))).sprite = Sprite.Create (www.texture, new Rect (0, 0, www.texture.width, www.texture.height), new Vector2 (0.5f, 0.5f));
                button.interactable = true;
                
            } else {
                button.interactable = false;
                ((Image)button.GetComponentInChildren(typeof(Image))).sprite = leeg;
                ((Text)button.GetComponentInChildren(typeof(Text))).text = "";
            }
            gekozenSchilderij++;
        }
    }
    
    /// <summary>
    /// Hides every VR panel and the page arrows and shows the home button; wisselMenu calls this
    /// first and hides home again only for the main menu.
    /// </summary>
    public void sluitVensters(){
        hoofdMenu.SetActive (false);
        keuzeMenu.SetActive (false);
        navigatieMenu.SetActive (false);
        settingsMenu.SetActive (false);
        creditsMenu.SetActive (false);
        KnopPijltjes.SetActive (false);
        KnopHome.SetActive (true);
    }
    
    /// <summary>
    /// 1 selects English and 2 Dutch, stored so Start reads the choice on the next run; returning
    /// to the main menu relabels its buttons. 3 quits.
    /// </summary>
    public void stelIn(object iets){
        int keuze = Convert.ToInt32(iets);
        if (keuze == 1) {
            taal = 1;
            PlayerPrefs.SetInt ("taal", 1);
            wisselMenu (0);
        }
        if (keuze == 2) {
            taal = 0;
            PlayerPrefs.SetInt ("taal", 0);
            wisselMenu (0);
        }
        if (keuze == 3)
            Application.Quit ();
    }
    
    public void Update()
    {
        if (VRmode) {
            // Fire1 opens the page of the canvas being looked at, unless that page is already
            // shown.
            if (Input.GetButtonDown("Fire1") && bekekenKunstwerk != 0 && afgebeeldKunstwerk != bekekenKunstwerk)
                StartCoroutine(DownloadPagina(bekekenKunstwerk));
            // Fire2 toggles the world-space menu; opening it always starts at the main menu.
            if (Input.GetButtonDown("Fire2")) {
                if (WSMenu.activeSelf)
                    WSMenu.SetActive(false); 
                else {
                    sluitVensters();
                    WSMenu.SetActive (true);
                    wisselMenu(0);
                }
            }
            // Fire3 toggles the panels between help and the biography of the current selection.
            if (Input.GetButtonDown("Fire3"))
                StartCoroutine(DownloadBiografie(kunstenaar));
            if (Input.GetButtonDown("Jump")) {
                InputTracking.Recenter();
            }
                
        } else 
        {
            // Desktop key m toggles the help panel; closing restores the normal ambient light.
            if (Input.GetKeyDown("m")) {
                if (menu == 0) {
                    menu = 1;
                } else {
                    menu = 0;
                    RenderSettings.ambientLight = licht;
                }
            }
        }
    }
}
