// The scenes, prefabs and shared assets, built in code as the editor's scene and prefab files would
// hold them. All art is blank placeholder sprites named after what they show.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;
using UnityEngine.UI;

static class Scenes
{
    // Event assets, shared by every scene; and the prefabs, which live outside the scenes.
    static EventSO attack, damage, mouse, rupture, dead;
    static GameObject player;
    static List<GameObject> bubbles, cards;
    static GameObject[] enemies;

    public static void Register()
    {
        attack = ScriptableObject.CreateInstance<EventSO>();
        damage = ScriptableObject.CreateInstance<EventSO>();
        mouse = ScriptableObject.CreateInstance<EventSO>();
        rupture = ScriptableObject.CreateInstance<EventSO>();
        dead = ScriptableObject.CreateInstance<EventSO>();
        MakePrefabs();
        Engine.AddAsset("Win", Art("Win"));
        Engine.AddAsset("GameOver", Art("GameOver"));
        Engine.AddScene("Start", StartMenu);
        Engine.AddScene("Trans", Transition);
        Engine.AddScene("Game", Battle);
    }

    static void StartMenu()
    {
        var root = Make("StartScene");
        var menu = root.AddComponent<StartScene>();
        var show = root.AddComponent<DialoagueStartShow>();
        menu.backGround = Make("Background");
        Paint(menu.backGround, "Title");
        var ui = Make("StartUI");
        ui.AddComponent<StartUI>().MouseEnter = mouse;
        menu.start_button = MakeButton("Start", ui, 0, 0);
        menu.quit_button = MakeButton("Quit", ui, 0, -1.5f);
        show.dialoague = Slides("Intro");
        show.dialoague_texture = SlideRenderer(show.dialoague);
        MakeAudio();
    }

    static void Transition()
    {
        var trans = Make("TransScene").AddComponent<TransScene>();
        trans.be_destory = Make("monster");
        Paint(trans.be_destory, "Monster");
        trans.dialoague = Slides("Story");
        trans.dialoague_texture = SlideRenderer(trans.dialoague);
    }

    static void Battle()
    {
        var manager = Make("BattleManager");
        var battle = manager.AddComponent<BattleManager>();
        Set(battle, "player_prefab", player);
        battle.attack_text = Label("Combo", "", manager, 0, 4.5f);
        battle.health_text = Label("Health", "", manager, -8, 4.5f);
        battle.lv_text = Label("LV", "LV:1 0/10", manager, -8, 4);
        var score = Make("Score", 7, 4.5f, manager);
        score.AddComponent<Text>().text = "Score:0";
        battle.score = score.AddComponent<Score>();
        battle.health_slider = Paint(Make("HealthBar", -6, 4.5f, manager), "Health");
        battle.MP_Slider = Paint(Make("MPBar", -6, 4, manager), "Mana");
        battle.MP_Slider.transform.localScale = new Vector2(0, 1);
        battle.number_list = Enumerable.Range(0, 10).Select(i => Art("Digit" + i)).ToList();
        battle.number = Paint(Make("ComboNumber", 4, 3.5f, manager), "Digit0");
        battle.wepon_array = bubbles;
        battle.moves_wapon = new List<string>();
        battle.playattack = attack;
        battle.card_manager = Make("Number", 0, 0, manager).AddComponent<Number>();
        battle.card_manager.cards = cards;

        var camera = Make("Main Camera", 0, 0, null, "MainCamera");
        camera.transform.localPosition = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        var volume = camera.AddComponent<Volume>();
        volume.profile = ScriptableObject.CreateInstance<VolumeProfile>();
        var bloom = ScriptableObject.CreateInstance<Bloom>();
        bloom.active = false;
        volume.profile.components.Add(bloom);

        var creator = Make("EnemyCreater").AddComponent<EnemyCreater>();
        (creator.Enemy1, creator.Enemy2, creator.Enemy3) = (enemies[0], enemies[1], enemies[2]);
        (creator.Enemy4, creator.Enemy5, creator.Enemy6) = (enemies[3], enemies[4], enemies[5]);
        creator.volume = volume;
        Set(battle, "enemy_creator", creator);

        var bossObject = Make("Boss", 6.5f, 2);
        bossObject.AddComponent<Animator>();
        Paint(bossObject, "Boss");
        var boss = bossObject.AddComponent<Boss>();
        boss.max_boss_hp = 10;
        boss.progress = Paint(Make("BossHp", 0, 1.5f, bossObject), "BossHp");
        boss.slot = Make("BossSlot", 0, 1.5f, bossObject);
        Paint(boss.slot, "BossSlot");
        Set(boss, "enemy_creator", creator);
        Set(boss, "battleManager", battle);

        var cloud = Make("cloud", -6.5f, 1.2f);
        Paint(cloud, "Cloud");
        var bobbing = cloud.AddComponent<Cloud>();
        (bobbing.amplitude, bobbing.frequency) = (0.1f, 2);

        var canvas = Make("Canvas");
        var ui = canvas.AddComponent<UI>();
        ui.MouseEnter = mouse;
        var tips = Make("Tips", 0, 0, canvas);
        tips.AddComponent<Image>().sprite = Art("Tips");
        ui.cancle_tution = MakeButton("Close", tips, 3, -2);
        var settingMenu = Make("Menu", 0, 0, canvas);
        MakeButton("Setting", canvas, 8, 4.5f).gameObject.AddComponent<Setting>().Menu = settingMenu;
        var buttons = settingMenu.AddComponent<ButtonScript>();
        buttons.cancle = MakeButton("Cancel", settingMenu, 0, 1);
        buttons.restart = MakeButton("Reload", settingMenu, 0, 0);
        buttons.quit = MakeButton("Quit", settingMenu, 0, -1);
        settingMenu.SetActive(false);

        foreach (var (name, x) in new[] { ("LeftWall", -9.5f), ("RightWall", 9.5f) })
            Make(name, x, 0, null, "Wall").AddComponent<BoxCollider2D>().size = new Vector2(1, 10);

        var piece = Make("Piece", 0, 0, Make("Backdrop"));
        Paint(piece, "Sky");
        var scroll = piece.AddComponent<BackgroundMove>();
        scroll.next = scroll;
        scroll.battleManager = battle;
        MakeAudio();
    }

    static void MakePrefabs()
    {
        player = Make("Player", -6.5f, -1.8f, null, "Player");
        player.AddComponent<BoxCollider2D>();
        var condition = player.AddComponent<PlayerCondition>();
        (condition.MaxHealth, condition.dead) = (5, dead);
        player.AddComponent<PlayerMove>();
        player.AddComponent<PlayerAttack>();
        player.AddComponent<PlayerMaterial>();
        player.AddComponent<Animator>();
        Paint(player, "Player");

        // In the order of BattleManager's combos: QWE, QQR, EWQ, EQW, WEQ, WWQ, PPP.
        bubbles = new[] { "0", "1", "2", "3", "4", "5", "P" }.Select(type =>
        {
            var go = Make("Bubble" + type, 0, 0, null, "Bubble");
            go.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
            go.AddComponent<Rigidbody2D>();
            Paint(go, "Bubble" + type);
            var bubble = go.AddComponent<Bubble>();
            (bubble.speed, bubble.self_name, bubble.Rupture) = (10, type, rupture);
            return go;
        }).ToList();

        var kinds = new[] { typeof(Enemy1), typeof(Enemy2), typeof(Enemy3), typeof(Enemy4), typeof(Enemy5), typeof(Enemy6) };
        enemies = kinds.Select(kind =>
        {
            var go = Make(kind.Name, 4.8f, 0, null, "Enemy");
            go.AddComponent<BoxCollider2D>();
            go.AddComponent<Rigidbody2D>();
            Paint(go, kind.Name);
            var enemy = (Enemy)go.AddComponent(kind);
            (enemy.score, enemy.attack) = (10, 1);
            var burst = Make("Burst", 0, 0, go);
            Paint(burst, "Burst");
            burst.SetActive(false);
            return go;
        }).ToArray();

        cards = "QWER".Select(letter =>
        {
            var go = Make("Card" + letter);
            Paint(go, "Card" + letter);
            go.AddComponent<Card>();
            return go;
        }).ToList();

        var panel = Make("EndPanel");
        panel.AddComponent<Image>();
        Label("Score", "", panel, 0, 1);
        Label("MaxScore", "", panel, 0, 0);
        MakeButton("Exit", panel, -2, -2);
        MakeButton("Restart", panel, 2, -2);
        panel.AddComponent<EndPanel>();
        Engine.AddAsset("EndPanel", panel);
    }

    static void MakeAudio()
    {
        var go = Make("Audio");
        var audio = go.AddComponent<Audio>();
        audio.Player = Make("AttackSound", 0, 0, go).AddComponent<AudioSource>();
        audio.Bubble = Make("BubbleSound", 0, 0, go).AddComponent<AudioSource>();
        audio.MousePlay = Make("HoverSound", 0, 0, go).AddComponent<AudioSource>();
        (audio.PlayerAttack, audio.PlayerDamage, audio.MouseEnter, audio.Rupture) = (attack, damage, mouse, rupture);
    }

    static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.SetParent(parent?.transform, false);
        go.transform.localPosition = new Vector2(x, y);
        return go;
    }

    static Button MakeButton(string name, GameObject parent, float x, float y)
    {
        var go = Make(name, x, y, parent, "Button");
        go.AddComponent<Image>().sprite = Art(name);
        return go.AddComponent<Button>();
    }

    static TextMeshProUGUI Label(string name, string text, GameObject parent, float x, float y)
    {
        var label = Make(name, x, y, parent).AddComponent<TextMeshProUGUI>();
        label.text = text;
        return label;
    }

    static SpriteRenderer Paint(GameObject go, string sprite)
    {
        var renderer = go.AddComponent<SpriteRenderer>();
        renderer.sprite = Art(sprite);
        return renderer;
    }

    static Sprite Art(string name) => new Sprite { name = name };

    static Dialoague Slides(string name)
    {
        var slides = ScriptableObject.CreateInstance<Dialoague>();
        slides.texture2Ds = Enumerable.Range(1, 3).Select(i => Art(name + i)).ToList();
        return slides;
    }

    // Hidden until the slides begin, showing the first slide.
    static SpriteRenderer SlideRenderer(Dialoague slides)
    {
        var slide = Make("Slide");
        slide.SetActive(false);
        var renderer = slide.AddComponent<SpriteRenderer>();
        renderer.sprite = slides.texture2Ds[0];
        return renderer;
    }

    // Fills a private field marked [SerializeField], as the editor does.
    static void Set(object target, string field, object value)
        => target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
}
