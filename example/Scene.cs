// The host's part of a scene load: builds in code the objects that the scripts expect, with the values
// a scene would hold. Missing art is an empty Sprite with a name.
using System;
using DG.Tweening;
using PathCreation;
using UnityEngine;
using UnityEngine.UI;

public class Scene
{
    /// <summary>
    /// Handles that Program reads and drives; Build fills them all.
    /// </summary>
    public GameObject Player, Camera, PathHelper, Mover, Rotator, Rewinder, Hammer, Revive, Obstacle, Faded;
    public SkinItemManage Shop;
    public Button AdBtn;

    /// <summary>
    /// The object is switched on or off before it gets a parent. Parenting wakes nothing, so
    /// scripts added later wake only if the whole chain is active.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.SetActive(active);
        go.transform.parent = parent;
        return go;
    }

    /// <summary>
    /// The new child is active, so a MonoBehaviour added here has Awake run inside AddComponent if
    /// every parent is active, and only on a later activation otherwise.
    /// </summary>
    static T Add<T>(string name, Transform parent) where T : Component, new() => Make(name, parent).AddComponent<T>();

    /// <summary>
    /// A new instance on each call, so no two renderers share one material.
    /// </summary>
    static Material White() => new Material { name = "White", color = new Color(1, 1, 1, 1) };

    /// <summary>Objects whose Awake reads fields are built inactive and switched on once filled.</summary>
    static T Script<T>(string name, Action<T> fill) where T : MonoBehaviour, new()
    {
        // While the object is inactive, AddComponent does not wake the script, and children made
        // during fill stay asleep under it. SetActive(true) then wakes the object's own scripts
        // first and its active children after, all with their fields filled.
        var go = Make(name, null, false);
        var script = go.AddComponent<T>();
        fill(script);
        go.SetActive(true);
        return script;
    }

    public static Scene Build()
    {
        var s = new Scene();
        s.Player = Make("Player");
        // The tag lets tag lookups reach the player, and the player's renderer starts on a fresh
        // White material.
        s.Player.tag = "Player";
        s.Player.AddComponent<Renderer>().sharedMaterial = White();
        s.Player.AddComponent<CharacterSkin>();
        // MainPlayers is set before GameManager's Awake runs.
        Script<GameManager>("GameManager", g => g.MainPlayers = s.Player);
        // The object is active, so ClodeMessageInit's Awake, which reads the WaterParkMessage
        // resource, runs inside this AddComponent call.
        Make("ClodeMessage").AddComponent<ClodeMessageInit>();
        Script<StartPanel>("StartPanel", p => p.RedPoint = Add<Image>("RedPoint", p.transform));

        var panel = Script<SkinPanel>("SkinPanel", p =>
        {
            p.Blue = new Sprite { name = "Blue" };
            p.Green = new Sprite { name = "Green" };
            p.Purple = new Sprite { name = "Purple" };
            p.Red = new Sprite { name = "Red" };
            p.Yellow = new Sprite { name = "Yellow" };
            // The preview model is a child of the panel and gets its own White material and
            // CharacterSkin, like the player.
            p.SkinPlayerModel = Make("SkinPlayerModel", p.transform);
            p.SkinPlayerModel.AddComponent<Renderer>().sharedMaterial = White();
            p.SkinPlayerModel.AddComponent<CharacterSkin>();
        });
        // AdBtn hangs directly under SkinPanel and is also handed to the shop, so the shop's
        // scripts and Program act on the same button.
        s.AdBtn = Add<Button>("AdBtn", panel.transform);
        // Content stays inactive until every cell is built. When it is switched on, SkinItemManage
        // wakes before any SkinItem, and the cells wake in build order.
        s.Shop = Script<SkinItemManage>("Content", shop =>
        {
            // Setting the parent inside fill places Content under SkinPanel before activation, so
            // its activeInHierarchy follows the already active panel.
            shop.transform.parent = panel.transform;
            shop.AdBtn = s.AdBtn;
            // One cell for each file in Resources/Skins: five files give SkinItem0 to SkinItem4.
            // Child order matches these indexes, which Cell and Program rely on.
            int skinCount = Resources.LoadAll("Skins").Length;
            for (int i = 0; i < skinCount; i++)
            {
                var cell = Add<SkinItem>("SkinItem" + i, shop.transform);
                // Locked holds the buy controls and Unlock the choose controls, so Scene.Tap
                // reaches a buy button only while Locked is active, and a choose button only while
                // Unlock is.
                cell.Locked = Make("Locked", cell.transform);
                cell.BtnGetSkin = Add<Button>("BtnGetSkin", cell.Locked.transform);
                cell.TextPriceGold = Add<Text>("TextPriceGold", cell.Locked.transform);
                cell.GoldImage = Add<Image>("GoldImage", cell.Locked.transform);
                cell.UnlockSkinImage = Add<Image>("UnlockSkinImage", cell.Locked.transform);
                cell.Unlock = Make("Unlock", cell.transform);
                cell.BtnChooseSkin = Add<Button>("BtnChooseSkin", cell.Unlock.transform);
                cell.SkinStateText = Add<Text>("SkinStateText", cell.Unlock.transform);
                cell.LockSkinImage = Add<Image>("LockSkinImage", cell.Unlock.transform);
                cell.SelectImage = Make("SelectImage", cell.transform);
                cell.RedPointImage = Add<Image>("RedPointImage", cell.transform);
                cell.SkinImage = Add<Image>("SkinImage", cell.transform);
            }
        });

        s.Camera = Make("Main Camera");
        // The follow offset sits 8 up and 6 behind.
        s.Camera.AddComponent<CameraFollow>().offset = new Vector3(0, 8, -6);
        var path = Add<PathCreator>("Path", null);
        // Two straight segments, 10 long and about 14.14 long (10 across, 10 forward).
        path.path = new VertexPath(new Vector3(0, 0, 0), new Vector3(0, 0, 10), new Vector3(10, 0, 20));
        s.PathHelper = Make("CamerFollowHelp");
        s.PathHelper.AddComponent<CamerFollowHelp>().pathCreator = path;

        // The tween values are set before the script's Awake or OnEnable runs.
        s.Mover = Script<TweenPosition>("Mover", t =>
        {
            t.CanUseFirst = t.CanUseSecond = true;
            t.FirstMovePosiotionDelayRunTime = 0.5f;
            t.FirstTweenEase = Ease.InOutSine;
            t.FirstPosiotionVector = new Vector3(0, 2, 0);
            t.FirstPosiotionReachTime = 1;
            t.SecondTweenEase = Ease.Linear;
            t.SecondPosiotionVector = new Vector3(2, 2, 0);
            t.SecondPosiotionReachTime = 1;
        }).gameObject;
        s.Rotator = Script<TweenRotate>("Rotator", t =>
        {
            t.CanUseFirst = t.CanUseSecond = true;
            t.FirstTweenEase = Ease.Linear;
            t.FirstRotateVector = new Vector3(0, 270, 0);
            t.FirstRotateReachTime = 1;
            t.SecondRotateDelayRunTime = 0.5f;
            t.SecondTweenEase = Ease.InOutSine;
            t.SecondRotateVector = new Vector3(0, 0, 0);
            t.SecondRotateReachTime = 1;
        }).gameObject;
        s.Rewinder = Script<TweenRewindLoop>("Rewinder", t =>
        {
            t.CanUseFirst = true;
            t.FirstRotateDelayRunTime = 0.2f;
            t.FirstTweenEase = Ease.Linear;
            t.FirstRotateVector = new Vector3(90, 0, 0);
            t.FirstRotateReachTime = 1;
        }).gameObject;

        s.Hammer = Make("Hammer");
        // The animator starts disabled; Show prints whether a script has enabled it.
        s.Hammer.AddComponent<Animator>().enabled = false;
        s.Hammer.AddComponent<HammerTriger>();
        // The parent is built inactive, so its three children, at z 0, 20 and 40, exist before
        // RevivePositionControl wakes on SetActive(true).
        s.Revive = Make("RevivePoints", null, false);
        for (int i = 0; i < 3; i++) Make("Revive" + i, s.Revive.transform).transform.position = new Vector3(0, 0, 20 * i);
        s.Revive.AddComponent<RevivePositionControl>();
        s.Revive.SetActive(true);
        s.Obstacle = Make("Obstacle");
        // Obstacle and Faded each get their own White material with alpha 1, which Show prints.
        s.Obstacle.AddComponent<Renderer>().sharedMaterial = White();
        s.Obstacle.AddComponent<ChangeAlpha>();
        s.Faded = Make("Faded");
        s.Faded.AddComponent<Renderer>().sharedMaterial = White();
        s.Faded.AddComponent<testalpha>();
        return s;
    }

    /// <summary>
    /// The index is the child position under Content; an index past the last child throws, which is
    /// why Program checks the range first.
    /// </summary>
    public SkinItem Cell(int index) => Shop.transform.GetChild(index).GetComponent<SkinItem>();

    /// <summary>A tap reaches a button only while it is shown.</summary>
    public static bool Tap(Button button)
    {
        // A button inside an inactive group, such as a hidden Locked or Unlock, is not pressed and
        // gives false.
        if (!button.gameObject.activeInHierarchy) return false;
        button.onClick.Invoke();
        return true;
    }

    /// <summary>A collider with that tag enters the hammer's trigger.</summary>
    public void Hit(string tag)
    {
        // Each call adds one more active tagged object to the scene and leaves it there.
        var other = Make("Other");
        other.tag = tag;
        // Every component of the hammer that has an OnTriggerEnter method receives the new
        // collider.
        Hammer.SendMessage("OnTriggerEnter", other.AddComponent<Collider>());
    }
}
