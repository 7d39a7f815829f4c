/*
 * Builds the runner game's whole scene as GameObjects in code, then drives it. build adds
 * everything under one root in this order: the managers, the Canvas UI, inactive pickup templates,
 * two dolls with their level generators, the runner and its worn items, the rest of the track, the
 * camera and the shelf. It fills every field before load activates the root. run steps the engine
 * in 0.02 s frames and steers the runner lane by lane. mat hands out one cached Material per name,
 * so items, dolls and gates that share a name share the same object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lean.Touch;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scene, built in code as a Unity scene would hold it: the managers, the Canvas, two
/// dolls and their levels, the runner and the track. Loaded by the example and by the tests.
/// </summary>
public class DressScene
{
    /// <summary>
    /// Half the distance between the two lanes: left is x -1.5 and right x +1.5. The runner's
    /// limits, the pair positions, the paint sides, the obstacle, the hair gates and run's lane
    /// snapping all use it.
    /// </summary>
    public const float lane_x = 1.5f;
    // z of the track's rows; the finish comes after them.
    public static readonly float[] rows = { 10, 20, 30, 40, 50, 60 };
    /// <summary>
    /// One name per entry of rows, at the same index. Program turns a z into an index with
    /// Math.Round(z / 10) - 1, so z 30 gives 2 (bottoms) and z 60 gives 5 (hair).
    /// </summary>
    public static readonly string[] row_names = { "tops", "paint", "bottoms", "obstacle", "shoes", "hair" };

    /// <summary>
    /// References kept so Program and the tests can read or click these objects after load without
    /// searching the hierarchy.
    /// </summary>
    public GameObject root, prefabs, canvas, shelf, tip, remove_ad_btn, noads_btn, bound_obj, more_btn, privacy_btn, guonei, loading;
    public GameController game;
    /// <summary>
    /// Entry i is the GenerateModule on game.levels[i], and it is bound to game.dolls[i]; build
    /// fills both with two entries.
    /// </summary>
    public GenerateModule[] levels = new GenerateModule[2];
    public PlayerController player;
    public Obstacle obstacle;
    public TextMeshProUGUI counter;
    public Image logo;
    public Button play_btn;
    public Sprite chinese_logo, chinese_play;
    public Font font;

    /// <summary>
    /// Cache for mat: one Material per name for the life of the scene, so equal names mean the same
    /// object.
    /// </summary>
    readonly Dictionary<string, Material> materials = new Dictionary<string, Material>();

    // Builds the scene under an inactive root and activates it once every field is set, as Unity
    // sets a scene's fields before Awake; the managers come first. The saved prefs (the level) are
    // the caller's.
    public static DressScene load(int lang = 0, bool guonei = false)
    {
        DressScene s = new DressScene();
        // lang goes to LanguageManager.languagType and guonei to ADManager.isGuoNei; both are set
        // before any script on the root wakes.
        s.build(lang, guonei);
        s.root.SetActive(true);
        return s;
    }

    /// <summary>
    /// Later steps read fields set by earlier ones: canvas must exist before panel runs, and
    /// prefabs before pickup and doll run.
    /// </summary>
    void build(int lang, bool is_guonei)
    {
        root = new GameObject("scene");
        // A script's Awake runs only once its object is active in hierarchy, so keeping the root
        // inactive lets every field below be in place before any script runs.
        root.SetActive(false);
        prefabs = make("prefabs", root);
        // The templates stay inactive for good. Only objects active in hierarchy take part in
        // physics, so the templates never collide and get no callbacks; the levels and the shelf
        // only hold them as references.
        prefabs.SetActive(false);

        make("GameManager", root).AddComponent<GameManager>();
        UiManager ui = make("UiManager", root).AddComponent<UiManager>();
        LanguageManager language = make("LanguageManager", root).AddComponent<LanguageManager>();
        language.languagType = lang;
        // The same Font object is kept in the scene's font field, so a Text whose font was swapped
        // shows the name SimHei instead of Arial.
        language.font = font = new Font { name = "SimHei" };
        ADManager ad = make("ADManager", root).AddComponent<ADManager>();
        ad.isGuoNei = is_guonei;
        ad.calssl = "com.dressup.runner.SdkBridge";
        // Purchase answers are sent to the object found by the name PayManager, so this name must
        // stay unique and unchanged.
        GameObject pay_obj = make("PayManager", root);
        PayManager pay = pay_obj.AddComponent<PayManager>();
        make("PayTest", make("Canvas", pay_obj));

        // The Canvas: texts, images and buttons, some translated on Start, some on enable.
        chinese_logo = new Sprite { name = "logo", textureRect = new Rect(0, 0, 256, 128) };
        chinese_play = new Sprite { name = "play_200_80", textureRect = new Rect(0, 0, 200, 80) };
        // Both sprites sit under the resources path chinese/Textures. chinese_logo has the same
        // name as the English logo but is a separate object, so only a reference check tells them
        // apart.
        EngineHost.AddResource("chinese/Textures", chinese_logo);
        EngineHost.AddResource("chinese/Textures", chinese_play);
        canvas = make("Canvas", root);
        GameObject hud = make("hud", canvas);
        hud.AddComponent<TranslateObject>();
        text("title", hud, "Dress like the doll!");
        logo = make("logo", hud).AddComponent<Image>();
        // Same name and size as chinese_logo but a separate Sprite, so Program compares by
        // reference to see whether the image was swapped.
        logo.sprite = new Sprite { name = "logo", textureRect = new Rect(0, 0, 256, 128) };
        play_btn = make("play", hud).AddComponent<Button>();
        play_btn.transition = Selectable.Transition.SpriteSwap;
        // Only the highlighted sprite is set; Program reads it back to see whether it became
        // chinese_play, named play_200_80.
        play_btn.spriteState = new SpriteState { highlightedSprite = new Sprite { name = "play", textureRect = new Rect(0, 0, 200, 80) } };
        GameObject noad_panel = make("noad_panel", hud);
        noad_panel.AddComponent<BindPayBtnActive>();
        remove_ad_btn = text("remove_ad_btn", noad_panel, "Remove Ads").gameObject;
        // Starts hidden; Program's showpay click happens only once something shows it.
        remove_ad_btn.SetActive(false);
        // Both panels sit under canvas, not hud, and start hidden; UiManager only ever turns them
        // on.
        ui.win_panel = panel("win_panel", "win_text", "You Win!");
        ui.lose_panel = panel("lose_panel", "lose_text", "You Lose!");
        // The pay tip is a third hidden panel, handed to PayManager as noadtip below; Program's
        // closepay and noad clicks happen only while it is shown.
        tip = panel("pay_tip", "tip_text", "Remove all ads for $2.99?");
        pay.adbtn = remove_ad_btn;
        pay.noadtip = tip;
        // Starts hidden with the text 0 %. run's stop condition counts only while the counter is
        // active, so a counter that never shows keeps run going for the full 60 seconds.
        counter = make("counter", canvas).AddComponent<TextMeshProUGUI>();
        counter.text = "0 %";
        counter.gameObject.SetActive(false);
        guonei = make("guonei", canvas);
        loading = make("loading", canvas);
        loading.SetActive(false);
        // The loading object was created inactive and is handed to guoneishow.
        guonei.AddComponent<guoneishow>().loading = loading;
        more_btn = make("more", canvas);
        more_btn.AddComponent<MoreScript>();
        privacy_btn = make("privacy", canvas);
        privacy_btn.AddComponent<YszcScripte>();
        noads_btn = make("noads_pay", canvas);
        noads_btn.AddComponent<noads_pay>();
        bound_obj = make("noad_other", canvas);
        // These four canvas objects each carry one script and start active; Program prints at the
        // end whether each is still shown.
        bound_obj.AddComponent<bingOtherNoadBtn>();

        // Prefabs of the pickups, under an inactive object.
        string[] tops = { "tshirt", "blouse", "hoodie", "outfit" }, bottoms = { "jeans", "skirt", "shorts" }, feet = { "sneakers", "boots", "heels" };
        // Template by item name. Each is tagged with its slot (clothes_top, clothes_down or feet)
        // and uses the material named item + _mat.
        Dictionary<string, GameObject> pickups = new Dictionary<string, GameObject>();
        foreach (string n in tops) pickups[n] = pickup(n, "clothes_top");
        foreach (string n in bottoms) pickups[n] = pickup(n, "clothes_down");
        foreach (string n in feet) pickups[n] = pickup(n, "feet");
        // The gate sits at (0, 0.5, 0). Each side is placed at world (±1.5, 0.5, 0), which make
        // stores as the offset (±1.5, 0, 0) from the gate.
        GameObject paint = make("paint_gate", prefabs, new Vector3(0, 0.5f, 0));
        for (int i = 0; i < 2; i++)
        {
            GameObject side = make("paint_" + i, paint, new Vector3(i == 0 ? -lane_x : lane_x, 0.5f, 0));
            side.AddComponent<MeshRenderer>();
            side.AddComponent<Collider>();
        }
        // A bare mesh object that becomes the shelf's model_ex at the end of build.
        GameObject display = make("display", prefabs);
        display.AddComponent<MeshRenderer>();
        display.AddComponent<MeshFilter>();

        // Two dolls, each with its level: doll 0 in a painted top, doll 1 in an outfit.
        game = make("GameController", root).AddComponent<GameController>();
        // Doll 1 wears an outfit as its top and passes null as its bottom, which leaves its
        // actual_clothes_down null.
        game.dolls = new[] { doll(0, "red_hair", "tshirt", "pink_paint", "jeans", "sneakers"), doll(1, "blue_hair", "outfit", "outfit_mat", null, "boots") };
        game.levels = new GameObject[2];
        // Top choices per level; the first of each is the matching doll's top. The names must be
        // keys of pickups, or the Select below throws.
        string[][] level_tops = { new[] { "tshirt", "blouse", "hoodie" }, new[] { "outfit", "tshirt", "blouse" } };
        // One letter per paired row, in the order tops, bottoms, shoes, giving the lane of the
        // doll's item. Level 0's LRL puts the top left at z 10, the bottom right at z 30 and the
        // shoes left at z 50.
        string[] match_lanes = { "LRL", "RRR" };
        for (int i = 0; i < 2; i++)
        {
            GameObject lvl = make("level_" + i, root);
            // Each level object is left inactive here; game.levels holds both.
            lvl.SetActive(false);
            game.levels[i] = lvl;
            GenerateModule m = levels[i] = lvl.AddComponent<GenerateModule>();
            m.doll_script = game.dolls[i];
            m.Clothes_Up = level_tops[i].Select(n => pickups[n]).ToList();
            m.Clothes_Down = bottoms.Select(n => pickups[n]).ToList();
            m.Feet = feet.Select(n => pickups[n]).ToList();
            // Indices 0, 2 and 4 of rows, that is z 10, 30 and 50. Rows 1, 3 and 5 go to the paint
            // gate, the obstacle and the hair gates.
            m.Clothes_Up_pos = pair(lvl, match_lanes[i][0], 0);
            m.Clothes_Down_pos = pair(lvl, match_lanes[i][1], 2);
            m.Feet_pos = pair(lvl, match_lanes[i][2], 4);
            // The paint gate stands across both lanes: target colour left, decoy right.
            Transform gate_pos = make("pos", lvl, new Vector3(0, 0, rows[1])).transform;
            // Level 0 gets the one gate transform twice, once per paint side. Level 1 gets none
            // and has has_color_clothes false, so only level 0 has a paint row.
            m.paint_pos = i == 0 ? new[] { gate_pos, gate_pos } : new Transform[0];
            m.has_color_clothes = i == 0;
            m.clr_clothes = clothes_color.pink;
            m.paint_clothes = paint;
            // Four paint materials. pink_paint here is the very Material doll 0 wears on its top,
            // because mat hands out one object per name.
            m.mat_clothes = new[] { "yellow__paint", "blue_paint", "red_paint", "pink_paint" }.Select(mat).ToList();
        }

        // The runner: worn meshes (inner top braw, bottom panty), hair, a held hand item.
        GameObject p = make("player", root);
        // A non-kinematic Rigidbody lets physics move the runner by its velocity. It also lets the
        // runner's collider trigger against the hair gates, the finish and the obstacle, which
        // carry no Rigidbody.
        p.AddComponent<Rigidbody>();
        p.AddComponent<Collider>();
        p.AddComponent<LeanMultiUpdate>();
        player = p.AddComponent<PlayerController>();
        player.anim = p.AddComponent<Animator>();
        player.Hair = new[] { worn("hair", "brown_hair", p, true) };
        // Entry 0 is the inner top braw, the only one shown. The tops follow in the order of tops,
        // each with the material name + _mat, so index 2 is blouse.
        player.Clothes_Up = new[] { "braw" }.Concat(tops).Select(n => worn(n, n + "_mat", p, n == "braw")).ToArray();
        player.Clothes_Down = new[] { "panty" }.Concat(bottoms).Select(n => worn(n, n + "_mat", p, n == "panty")).ToArray();
        // Every shoe starts hidden and actual_feet is not set here, so the runner starts barefoot;
        // Program prints none while it stays null.
        player.Feet = feet.Select(n => worn(n, n + "_mat", p, false)).ToArray();
        // One shared empty array for all three slots: the runner has no head accessory, hand
        // accessory or glasses.
        player.Accessory_head = player.Accessory_hand = player.Glasses = new GameObject[0];
        player.Hand_other = new[] { "bag", "umbrella" }.Select(n => hand_item(n, p)).ToArray();
        // The starting current items are the ones shown above: brown hair, braw, panty and the
        // bag. braw and panty are also recorded as the inner layers.
        player.actual_hair = player.Hair[0];
        player.actual_clothes_up = player.cloth_inside_top = player.Clothes_Up[0];
        player.actual_clothes_down = player.cloth_inside_down = player.Clothes_Down[0];
        player.actual_hand_other = player.Hand_other[0];
        player.speed_forward = 6;
        // The runner's x is held between the two lane centres, -1.5 and 1.5.
        player.limit_pos_min = -lane_x;
        player.limit_pos_max = lane_x;
        player.game_run = true;
        player.trigger_active = true;
        player.counter = counter;
        player.wear_eff = make("wear_effect", p).AddComponent<ParticleSystem>();
        player.confetii = make("confetti", root).AddComponent<ParticleSystem>();

        // The rest of the track: obstacle, hair gates, the finish and its box.
        GameObject obs = make("obstacle", root, new Vector3(-lane_x, 0.5f, rows[3]));
        obs.tag = "obstacle";
        obs.AddComponent<Collider>();
        obstacle = obs.AddComponent<Obstacle>();
        obstacle.min = -2;
        obstacle.max = -1;
        obstacle.mesh = make("mesh", obs).transform;
        // Hair gates stand at row 5 (z 60), red on the left and blue on the right. Each is tagged
        // and coloured with its hair name, so the red gate shares doll 0's hair Material.
        gate("red_hair", -lane_x);
        gate("blue_hair", lane_x);
        GameObject finish = make("finish", root, new Vector3(0, 0.5f, 70));
        finish.tag = "finish";
        // A 10-wide box. With the runner's 1-wide collider, the two overlap when |dx| * 2 < 11, so
        // a runner in either lane, at |dx| = 1.5, always reaches it.
        finish.AddComponent<Collider>().size = new Vector3(10, 2, 1);
        GameObject box = make("box", root, new Vector3(0, 0, 76));
        box.AddComponent<Animator>();
        // Placed at world (0, 0.5, 76), which is stored as the offset (0, 0.5, 0) from the box.
        make("seat", box, new Vector3(0, 0.5f, 76));
        player.box_finish = box.transform;

        // CamFollow computes its offset in Start as camera minus target: (0, 5, -8) minus the
        // runner's start (0, 0, 0).
        CamFollow cam = make("camera", root, new Vector3(0, 5, -8)).AddComponent<CamFollow>();
        cam.target = p.transform;
        // The final view point stands at z 68, 2 short of the finish.
        cam.final_view = make("final_view", root, new Vector3(0, 3, 68)).transform;
        cam.speed = 5;
        cam.is_active = true;

        shelf = make("shelf", root, new Vector3(6, 0, 0));
        // The shelf stands off the track at x 6; Program lists its children after the first step.
        shelf.AddComponent<GenerateCollections>().model_ex = display;
    }

    // Plays the track: one letter a row, L or R holds the runner on that lane as a finger drag
    // would, C is a right mouse click at that row; then runs until the counter is done.
    public void run(string lanes)
    {
        Transform t = player.transform;
        int clicked = -1;
        string last = null;
        float still = 0;
        // Steps of 0.02 s for at most 60 s, or 3000 steps. The loop ends early once still reaches
        // 1, after about 50 steps in a row with the counter shown and unchanged.
        for (float time = 0; time < 60 && still < 1; time += 0.02f)
        {
            // Each row covers 5 before and 5 after its z. At z 24, (24 - 5) / 10 = 1.9, truncated
            // to row 1 (paint). Any z below 15, the start included, gives row 0, and any z past 65
            // stays at row 5.
            int row = Math.Min(Math.Max((int)((t.position.z - 5) / 10), 0), rows.Length - 1);
            // When lanes is shorter than the row count, the later rows are not steered; letters
            // may be upper or lower case.
            char lane = row < lanes.Length ? char.ToUpper(lanes[row]) : ' ';
            // clicked records the last row already pressed, so a C row gets one press however many
            // steps the runner spends in it. Press holds button 1 for the next Step only.
            if (player.game_run && lane == 'C' && clicked < row)
            {
                clicked = row;
                EngineHost.Press(1);
            }
            // Only x is set, so forward motion is kept; steering and clicks both stop once
            // game_run is false.
            if (player.game_run && (lane == 'L' || lane == 'R'))
                t.position = new Vector3(lane == 'L' ? -lane_x : lane_x, t.position.y, t.position.z);
            EngineHost.Step();
            // still goes back to 0 whenever the counter is hidden or its text changed since the
            // last step.
            still = counter.gameObject.activeSelf && counter.text == last ? still + 0.02f : 0;
            last = counter.text;
        }
    }

    /// <summary>
    /// Returns the same Material for the same name for the life of the scene; pickups, worn items,
    /// dolls, gates and the paint lists all meet through it.
    /// </summary>
    public Material mat(string name)
    {
        if (!materials.ContainsKey(name))
            materials[name] = new Material { name = name };
        return materials[name];
    }

    /// <summary>
    /// The parent is set before the position, so position is a world point that the transform keeps
    /// as an offset from the parent. With no position given, the object sits at the world origin.
    /// </summary>
    static GameObject make(string name, GameObject parent, Vector3 position = default(Vector3))
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        go.transform.position = position;
        return go;
    }

    Text text(string name, GameObject parent, string value)
    {
        // Every Text gets its own new Font named Arial, so any font swapped in later shows another
        // name.
        Text t = make(name, parent).AddComponent<Text>();
        t.text = value;
        t.font = new Font { name = "Arial" };
        return t;
    }

    // A hidden panel whose text is translated when it is shown.
    GameObject panel(string name, string text_name, string value)
    {
        // canvas must already be set. The TranslateObject_enable goes on the text object itself,
        // not on the panel.
        GameObject go = make(name, canvas);
        go.SetActive(false);
        text(text_name, go, value).gameObject.AddComponent<TranslateObject_enable>();
        return go;
    }

    GameObject pickup(string name, string tag)
    {
        // Placed at y 0.5, so once it stands at a row its unit box overlaps the runner's at y 0
        // when both share a lane and z.
        GameObject go = make(name, prefabs, new Vector3(0, 0.5f, 0));
        go.tag = tag;
        go.AddComponent<MeshRenderer>().sharedMaterial = mat(name + "_mat");
        go.AddComponent<MeshFilter>().sharedMesh = new Mesh { name = name };
        go.AddComponent<Collider>();
        // Kinematic, so the physics step never moves it by velocity; having a Rigidbody still
        // makes it trigger against colliders that have none.
        go.AddComponent<Rigidbody>().isKinematic = true;
        return go;
    }

    GameObject worn(string name, string material, GameObject parent, bool shown)
    {
        GameObject go = make(name, parent);
        go.AddComponent<SkinnedMeshRenderer>().sharedMaterial = mat(material);
        // With shown false the item is created inactive under its parent but keeps its material.
        go.SetActive(shown);
        return go;
    }

    GameObject hand_item(string name, GameObject parent)
    {
        // World (0.5, 1, 0); under the runner at the origin, this is also its offset.
        GameObject go = make(name, parent, new Vector3(0.5f, 1, 0));
        go.AddComponent<MeshRenderer>().sharedMaterial = mat(name + "_mat");
        go.AddComponent<MeshFilter>().sharedMesh = new Mesh { name = name };
        go.AddComponent<Rigidbody>().isKinematic = true;
        // Only the bag starts active; any other name starts hidden.
        go.SetActive(name == "bag");
        return go;
    }

    Doll doll(int i, string hair, string top, string top_mat, string bottom, string shoes)
    {
        // Dolls stand at (-4, 0, 2) and start inactive. Their worn items are active, so they show
        // once the doll object is activated.
        GameObject go = make("doll_" + i, root, new Vector3(-4, 0, 2));
        go.SetActive(false);
        Doll d = go.AddComponent<Doll>();
        d.actual_hair = worn("hair", hair, go, true);
        d.actual_clothes_up = worn(top, top_mat, go, true);
        d.actual_clothes_down = bottom == null ? null : worn(bottom, bottom + "_mat", go, true);
        d.actual_feet = worn(shoes, shoes + "_mat", go, true);
        return d;
    }

    // Two positions in a row: the doll's item on the given lane, the decoy on the other.
    static Transform[] pair(GameObject level, char match_lane, int row)
    {
        // Any letter other than L picks the right lane. pair(level, 'L', 2) gives (-1.5, 0, 30)
        // first and (1.5, 0, 30) second.
        float x = match_lane == 'L' ? -lane_x : lane_x;
        return new[] { make("pos", level, new Vector3(x, 0, rows[row])).transform, make("pos", level, new Vector3(-x, 0, rows[row])).transform };
    }

    void gate(string hair, float x)
    {
        // The gate has no Rigidbody, so it triggers only against a collider whose object has one,
        // such as the runner.
        GameObject go = make(hair + "_gate", root, new Vector3(x, 0.5f, rows[5]));
        go.tag = hair;
        go.AddComponent<MeshRenderer>().sharedMaterial = mat(hair);
        go.AddComponent<Collider>();
    }
}
