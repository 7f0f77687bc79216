// The host's hole scenes, "Hole1_N", "Hole2_N" and "HoleEX_N": one layout for all 18 holes of each
// course. The cannon stands at x 0 facing right; along the way lie a raised block on the layer
// "Platform", sand, water and the goal, with out-of-bounds walls at both ends, and to its left the
// gimmicks.
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Turns a scene name into its hole builder, or null. "HoleEX_7" matches with course "EX" and
    /// hole 7 and gives a call to Hole("EX", 7). "Hole1_19" parses to 19, fails the range check and
    /// gives null. "Hole3_1" does not match at all, so it also gives null.
    /// </summary>
    static Action HoleBuilder(string scene)
    {
        var match = Regex.Match(scene, @"^Hole(1|2|EX)_(\d+)$");
        // A failed match leaves hole at 0, which the range check below rejects, so no group of a
        // failed match is ever read.
        int hole = match.Success ? int.Parse(match.Groups[2].Value) : 0;
        // Scenes.Builder passes this null on for unknown names, which is how Host's load command
        // refuses them.
        return hole >= 1 && hole <= 18 ? () => Hole(match.Groups[1].Value, hole) : null;
    }

    /// <summary>
    /// Makes a named, tagged object at (x, y) with a box collider centred on it. Width and height
    /// are the collider's full size, so a box spans from x minus half its width to x plus half. The
    /// object is returned so callers can add components or set its layer.
    /// </summary>
    static GameObject Box(string name, float x, float y, float width, float height, string tag = "Untagged", bool trigger = false)
    {
        var gameObject = Make(name, null, x, y);
        gameObject.tag = tag;
        var box = gameObject.AddComponent<BoxCollider>();
        // A depth of 10 along z puts the z 0 plane, where every object here is placed, well inside
        // the collider.
        box.size = new Vector3(width, height, 10);
        box.isTrigger = trigger;
        return gameObject;
    }

    /// <summary>
    /// Builds one hole. course is "1", "2" or "EX" from HoleBuilder, and hole is 1 to 18. Most
    /// objects reach the scripts through the fields set here.
    /// </summary>
    static void Hole(string course, int hole)
    {
        Common();
        var scriptMa = Make("ScriptMa");
        scriptMa.AddComponent<ParameterMa>();
        var ui = scriptMa.AddComponent<UIMa>();
        var end = scriptMa.AddComponent<EndHole>();
        // EndHole, StageSetting, Fire and GunCameraMove all point at this one ScriptMa object,
        // which carries ParameterMa and UIMa.
        end.scriptMa = scriptMa;

        // Hole 1 of each course is played with the bombard and the normal shell alone.
        var stage = Make("StageSetting").AddComponent<StageSetting>();
        stage.startAmmo = 5;
        stage.ScriptMa = scriptMa;
        // Gives "stage_bgm1", "stage_bgm2" or "stage_bgmEX".
        stage.BGMName = "stage_bgm" + course;
        stage.bombard = stage.normal = true;
        // All six flags are false on hole 1 and true from hole 2 on.
        stage.howitzer = stage.mortar = stage.PAK = stage.gum = stage.AP = stage.roket = hole > 1;

        // The course: ground with its top at y 0, and what the shells land on.
        Box("Ground", 20, -5, 160, 10);
        // The ground spans x -60 to 100 and y -10 to 0. These walls, 2 wide, stand just outside
        // its ends (x -62 to -60 and 100 to 102) and reach from y -10 to 190.
        Box("OBLeft", -61, 90, 2, 200, "OB");
        Box("OBRight", 101, 90, 2, 200, "OB");
        // This block spans x 12 to 14 and y -1 to 1.5, so it stands 1.5 above the ground. It is
        // marked by its layer rather than by a tag.
        Box("Platform", 13, 0.25f, 2, 2.5f).layer = LayerMask.NameToLayer("Platform");
        // Sand spans x 16 to 20, with its top 0.3 above the ground.
        Box("Sand", 18, -0.35f, 4, 1.3f, "Sand");
        // The water is a trigger from x 23 to 28 and y -0.5 to 1.
        Box("Water", 25.5f, 0.25f, 5, 1.5f, "Water", true);
        // The goal is a trigger from x 31 to 34 and y 0 to 2. UIMa and Fire share it, and
        // GoalPosition marks the ground under its centre.
        var goal = ui.Goal = Box("Goal", 32.5f, 1, 3, 2, "Goal", true);
        goal.AddComponent<MeshRenderer>();
        Make("GoalPosition", null, 32.5f, 0);
        Make("GoalText3D");
        Make("CannonPosition", null, 0, 0.2f);
        Make("CannonOya");

        // The shell starts at (0, 1.8), above the cannon at (0, 0.8). UIMa, BarrelRotation and
        // GunCameraMove all refer to this one object, which also carries Fire.
        var projectile = ui.projectile = Make("Projectile", null, 0, 1.8f);
        projectile.tag = "Projectile";
        var fire = projectile.AddComponent<Fire>();
        projectile.AddComponent<Rigidbody>();
        projectile.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.5f);
        projectile.AddComponent<TrajectoryPredictor>();
        projectile.AddComponent<LineRenderer>();
        fire.scriptMa = scriptMa;
        fire.goal = goal;
        // The four shell graphics sit under shellOya, which starts inactive, so none of them shows
        // until it is turned on. Only NormalGra is active among them, matching the normal shell
        // that every hole enables.
        fire.shellOya = Make("shellOya", projectile, active: false);
        ui.NormalGra = Make("NormalGra", fire.shellOya);
        ui.GumGra = Make("GumGra", fire.shellOya, active: false);
        ui.APGra = Make("APGra", fire.shellOya, active: false);
        ui.RoketGra = Make("RoketGra", fire.shellOya, active: false);
        // TR, the explosions and the sand dust have no parent, so they stay put when the shell
        // moves. The Afterburner is a child of the shell and moves with it.
        fire.TR = Make("TR");
        fire.TR.AddComponent<TrailRenderer>();
        fire.fireExplosion = Make("fireExplosion", active: false);
        fire.SandDust = Make("SandDust", active: false);
        fire.GoalExploson = Make("GoalExploson", active: false);
        fire.Afterburner = Make("Afterburner", projectile, active: false);

        // The cannons: BarrelRotation turns the barrels with the shell's aim.
        var cannon = fire.barrelAndPlatform = ui.barrelAndPlatform = Make("barrelAndPlatform", null, 0, 0.8f);
        var rotation = cannon.AddComponent<BarrelRotation>();
        rotation.projectile = projectile;
        rotation.barrel = Make("Barrel", cannon, 0, 0.8f);
        // Only the bombard's barrel and platform start active, matching StageSetting, which
        // enables the bombard on every hole.
        ui.BombardBarrel = Make("BombardBarrel", rotation.barrel);
        ui.HowitzerBarrel = Make("HowitzerBarrel", rotation.barrel, active: false);
        ui.MortarBarrel = Make("MortarBarrel", rotation.barrel, active: false);
        ui.PAKBarrel = Make("PAKBarrel", rotation.barrel, active: false);
        ui.BombardPlatform = Make("BombardPlatform", cannon);
        ui.HowitzerPlatform = Make("HowitzerPlatform", cannon, active: false);
        ui.MortarPlatform = Make("MortarPlatform", cannon, active: false);
        ui.PAKPlatform = Make("PAKPlatform", cannon, active: false);
        ui.Chara_idl = Make("Chara_idl", active: false);
        ui.Chara_look = Make("Chara_look");

        var gunCamera = fire.gunCamera = Make("GunCamera", active: false);
        gunCamera.AddComponent<Camera>();
        var gunCameraMove = gunCamera.AddComponent<GunCameraMove>();
        gunCameraMove.projectile = projectile;
        gunCameraMove.scriptMa = scriptMa;
        fire.subCamera = Make("SubCamera");
        fire.subCamera.AddComponent<Camera>();
        fire.subCamera.AddComponent<SubCameraMove>().projectile = projectile;
        fire.subCameraWaku = Make("subCameraWaku");
        fire.subCameraWaku.AddComponent<Image>();

        // The controls: buttonOya shows while aiming.
        var canvas = end.InputCanvas = Make("InputCanvas");
        // buttonOya starts inactive, and Fire and UIMa share it. The speed buttons, the menu
        // button and the text labels sit straight under the canvas, outside it.
        var controls = fire.buttonOya = ui.buttonOya = Make("buttonOya", canvas, active: false);
        // Taihou takes the cannon by index (0 bombard, 1 howitzer, 2 mortar, 3 antitank gun). Tama
        // takes the shell (0 normal, 1 gum, 2 AP, 3 rocket).
        ui.bombard = Press("bombard", controls, () => ui.Taihou(0));
        ui.howitzer = Press("howitzer", controls, () => ui.Taihou(1));
        ui.mortar = Press("mortar", controls, () => ui.Taihou(2));
        ui.antitankGun = Press("antitankGun", controls, () => ui.Taihou(3));
        ui.normalA = Press("normalA", controls, () => ui.Tama(0));
        ui.gomA = Press("gomA", controls, () => ui.Tama(1));
        ui.aPA = Press("aPA", controls, () => ui.Tama(2));
        ui.roketA = Press("roketA", controls, () => ui.Tama(3));
        ui.leftButton = Press("leftButton", controls, ui.Muki_Hidari);
        ui.rightButton = Press("rightButton", controls, ui.Muki_Migi);
        // Propellant goes from 0 to 4 in whole steps and starts at 2. The angle slider is not set
        // to whole numbers, so the 22.5 of the gimmick paths can be set, as "slide AngleSlider
        // 22.5".
        ui.propellantAmountSlider = Slide("propellantAmountSlider", controls, 0, 4, 2, ui.PropellantAmountSlider);
        ui.propellantAmountSlider.GetComponent<Slider>().wholeNumbers = true;
        ui.AngleSlider = Slide("AngleSlider", controls, 0, 45, 22, ui.AngleChange);
        Press("Kettei", controls, ui.Kettei);
        Press("CannonRotation", controls, fire.CannonRotation);
        Press("CameraMove", controls, ui.CameraMove);
        Press("CameraMove2", controls, ui.CameraMove2);
        // The three speed buttons pass 1, 2 and 4 to GameSpeed.
        ui.speed1 = Press("speed1", canvas, () => ui.GameSpeed(1));
        ui.speed2 = Press("speed2", canvas, () => ui.GameSpeed(2));
        ui.speed3 = Press("speed3", canvas, () => ui.GameSpeed(4));
        ui.MenuButton = Press("MenuButton", canvas, ui.OpenMenu);
        ui.MenuButton.SetActive(false);
        ui.XYText = Label("XYText", canvas);
        ui.AmmoText = Label("AmmoText", canvas);
        ui.AngleText = Label("AngleText", canvas);
        ui.dainanndame = Label("dainanndame", canvas);
        ui.dainanndame.AddComponent<Animator>();
        ui.Dainanndame2 = Label("Dainanndame2", canvas);

        var menu = ui.MenuPanel = Make("MenuPanel", active: false);
        Press("Resume", menu, ui.Resume);
        Press("Retry", menu, ui.Retry);
        Press("ToTitle", menu, ui.ToTitle);
        Press("EndButton", menu, ui.EndButton);
        // The end panel and its four result characters all start inactive, and EndHole is given
        // every one of them.
        var panel = end.EndPanel = Make("EndPanel", active: false);
        end.EndText = Label("EndText", panel);
        end.CharaGold = Make("CharaGold", panel, active: false);
        end.CharaSil = Make("CharaSil", panel, active: false);
        end.CharaBro = Make("CharaBro", panel, active: false);
        end.CharaGameOver = Make("CharaGameOver", panel, active: false);
        var tutorial = Make("TutorialCanvas");
        // The Tutorial is added while the arguments are evaluated, before the button is made, and
        // its EndTutorial becomes the button's listener.
        Press("EndTutorial", tutorial, tutorial.AddComponent<Tutorial>().EndTutorial);
        Gimmicks(scriptMa, projectile);
    }

    /// <summary>
    /// To the left of the cannon, on the paths of the bombard's normal shell at angle 22.5: the block
    /// with propellant 0, the ammo item with 1, the bounce block with 2; the wind at angle 45 with 4.
    /// </summary>
    static void Gimmicks(GameObject scriptMa, GameObject projectile)
    {
        // A 1.5 square trigger at (-13, 2.2) carrying AmmoPlus. Its graphic and an inactive
        // explosion are children at the same place.
        var ammoItem = Box("AmmoItem", -13, 2.2f, 1.5f, 1.5f, trigger: true);
        ammoItem.AddComponent<AmmoPlus>().scriptMa = scriptMa;
        Make("AmmoGra", ammoItem, -13, 2.2f);
        Make("ExplosionMobile", ammoItem, -13, 2.2f, false);

        // Tagged "Bounce Block", centred at (-22, 1.1), with a rotateSpeed of 90.
        var boundBlock = Box("BoundBlock", -22, 1.1f, 2, 2, "Bounce Block");
        boundBlock.AddComponent<BoundBlock>().rotateSpeed = 90;
        boundBlock.AddComponent<ParticleSystem>();

        // The block spans x -10.5 to -8.5 and y -1 to 1, so half of it lies below the ground's
        // top.
        var block = Box("Block", -9.5f, 0, 2, 2);
        block.AddComponent<RigidbodyBlockDestroy>();
        block.AddComponent<Rigidbody>();
        block.AddComponent<MeshRenderer>();
        Make("ExplosionMobile", block, -9.5f, 0, false);

        // The wind region is a trigger from x -34 to -18 and y 8 to 20. Its velocity of 10 points
        // along +x, toward the cannon.
        var wind = Box("Wind", -26, 14, 16, 12, trigger: true).AddComponent<Wind>();
        wind.velocity = new Vector3(10, 0, 0);
        wind.coefficient = 0.5f;

        // MoveObject sits at (-42, 0.5) with y 3 and time 2. The item shell floats at (-6, 6).
        var moving = Box("MoveObject", -42, 0.5f, 2, 2).AddComponent<MoveObject>();
        moving.y = 3;
        moving.time = 2;
        Make("ItemShell", null, -6, 6).AddComponent<ItemShellRotation>();

        // MuDebug is given its own label as DebugText and the shell as Porjectile.
        var debug = Label("DebugText").AddComponent<MuDebug>();
        debug.DebugText = debug.gameObject;
        debug.Porjectile = projectile;
    }
}
