using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HoleTests : GameTest
{
    static readonly Color highlight = new Color(1, 0.8f, 0.44f, 1);

    /// <summary>Loads the hole, skips its camera pan with a click, and leaves it aiming.</summary>
    void Aim(string scene = "Hole1_2") => Play("load " + scene, "wait 0.1", "mouse", "wait 0.1");

    static Vector3 Position(string name) => Object(name).transform.position;

    static void Near(float expected, float actual) => Assert.InRange(actual, expected - 0.05f, expected + 0.05f);

    [Fact]
    public void HoleStartsWithItsSettingsAPanToTheGoalAndBackThenAiming()
    {
        Play("load Hole1_1", "wait 3.3");
        Assert.Equal(5, ParameterMa.ammo);
        Assert.False(Get<Button>("howitzer").interactable || Get<Button>("gomA").interactable);
        Assert.True(Get<Button>("bombard").interactable && Get<Button>("normalA").interactable);
        Near(32.5f, Position("Main Camera").x);
        Assert.False(Object("buttonOya").activeSelf);
        Run("wait 3.3");
        Near(0, Position("Main Camera").x);
        Assert.True(Object("buttonOya").activeSelf);
        Assert.Contains("music stage_bgm1 volume 1", log.ToString());
        Run("load Hole1_1", "wait 0.1", "mouse", "wait 0.1");
        Assert.True(Object("buttonOya").activeSelf);
        Near(0, Position("Main Camera").x);
    }

    [Fact]
    public void AimControlsSetTheCannonShellFacingPropellantAndAngle()
    {
        Aim();
        Run("click howitzer", "click gomA", "click leftButton", "slide propellantAmountSlider 3.4", "slide AngleSlider 30");
        Assert.Equal((1, 1, 1, 3, 30), (ParameterMa.cannonType, ParameterMa.shellType, ParameterMa.direction, ParameterMa.propellantAmount, ParameterMa.angle));
        Assert.Equal(highlight, Get<Button>("howitzer").image.color);
        Assert.Equal(Color.white, Get<Button>("bombard").image.color);
        Assert.Equal(highlight, Get<Image>("leftButton").color);
        Assert.True(Object("HowitzerBarrel").activeSelf && Object("GumGra").activeSelf && Object("Chara_idl").activeSelf);
        Assert.False(Object("BombardBarrel").activeSelf || Object("NormalGra").activeSelf);
        var angle = Get<Slider>("AngleSlider");
        Assert.Equal((25f, 65f, 30f), (angle.minValue, angle.maxValue, angle.value));
        Assert.Equal("30°", Get<Text>("AngleText").text);
        Assert.Equal(new Vector3(0, 180, 30), Object("Projectile").transform.eulerAngles);
        Assert.Equal(new Vector3(0, 180, 30), Object("Barrel").transform.eulerAngles);
    }

    [Fact]
    public void SpeedCameraAndSwingButtons()
    {
        Aim();
        Run("click speed2");
        Assert.Equal(2, Time.timeScale);
        Assert.Equal(highlight, Get<Image>("speed2").color);
        Run("click CameraMove2", "wait 1");
        Assert.Equal(new Vector3(32.5f, 6, -40), Position("Main Camera"));
        Run("click CameraMove", "wait 1");
        Assert.Equal(new Vector3(0, 6.8f, -40), Position("Main Camera"));
        Run("click CannonRotation", "wait 2");
        Near(45, Object("Projectile").transform.eulerAngles.z);
        Run("wait 2");
        Near(22.5f, Object("Projectile").transform.eulerAngles.z);
    }

    [Fact]
    public void KetteiSpendsAShellSetsItUpAndFiresItAtTheAimedVelocity()
    {
        Aim();
        Run("click mortar", "click roketA", "click Kettei");
        Assert.Equal(4, ParameterMa.ammo);
        Assert.EndsWith("sound FireSE/fp_TOW2 volume 1", log.ToString().Trim());
        var body = Get<Rigidbody>("Projectile");
        Assert.Equal((2f, 1000f, "RoketBall Physic Material"), (body.mass, body.angularDrag, Get<Collider>("Projectile").material.name));
        Run("wait 0.1");
        float speed = MathF.Sqrt(500) * MathF.Sqrt(2);
        Near(speed * MathF.Cos(75 * MathF.PI / 180), body.velocity.x);
        Assert.False(Object("buttonOya").activeSelf);
        Assert.True(Object("GunCamera").activeSelf);
        Assert.Equal("弾数4", Get<Text>("AmmoText").text);
        Run("click MenuButton");
        var shell = Position("Projectile");
        Assert.Equal($"X{(int)shell.x}  Y{(int)shell.y}", Get<Text>("XYText").text);
        Assert.Equal(shell.x - 2, Position("GunCamera").x);
    }

    [Fact]
    public void LandingsSoundTheSurfaceThenTheCannonMovesToTheShell()
    {
        Aim();
        Run("slide propellantAmountSlider 0", "click Kettei", "wait 1.2");
        Assert.EndsWith("sound TyakudannSE/putting_a_minibottle_taira-komori1 volume 1", log.ToString().Trim());
        Near(10.16f, Position("Projectile").x);
        Run("wait 0.3");
        Assert.Equal(1f, Fader.Instance.darkness);
        Run("wait 1.5");
        // The raised block 1.84 to the right pushes the cannon back twice by 2.
        Near(6.16f, Position("barrelAndPlatform").x);
        Near(6.16f, Position("Projectile").x);
        Assert.True(Object("buttonOya").activeSelf);
        Run("slide propellantAmountSlider 1", "click Kettei", "wait 2");
        Assert.Contains("water-throw-stone2_soundeffect-lab", log.ToString());
    }

    [Fact]
    public void SandStopsTheShellWithItsDust()
    {
        Aim();
        Run("slide propellantAmountSlider 1", "click Kettei", "wait 2");
        Assert.Contains("sound TyakudannSE/putting_a_large_bag2_taira-komori volume 1", log.ToString());
        Assert.True(Object("SandDust").activeSelf);
        Near(17.42f, Position("Projectile").x);
    }

    [Fact]
    public void OutOfBoundsPutsTheShellBackUnderTheOldBarrel()
    {
        Aim();
        Run("click howitzer", "slide propellantAmountSlider 4", "click Kettei", "wait 5");
        Near(100.25f, Position("Projectile").x);
        Run("wait 2");
        Assert.Equal(new Vector3(0, 1.87f, 0), Position("Projectile"));
        Assert.True(Object("buttonOya").activeSelf);
        Assert.Equal(4, ParameterMa.ammo);
    }

    [Fact]
    public void GoalShowsTheScoreSavesItAndOpensTheNextHole()
    {
        Aim("Hole1_1");
        Run("slide propellantAmountSlider 3", "click Kettei", "wait 3");
        Assert.Equal("Score 5", Get<Text>("EndText").text);
        Assert.True(Object("CharaGold").activeSelf && Object("EndPanel").activeSelf);
        Assert.False(Object("InputCanvas").activeSelf || Object("CharaSil").activeSelf);
        Assert.Contains("sound bomb3_fp_SE volume 1\nmusic sf_rub,shake,crush volume 1\nsave", log.ToString().Replace("\r", ""));
        ParameterMa.courseAr1[0] = 0;
        SysJWD.Load();
        Assert.Equal(5, ParameterMa.courseAr1[0]);
        Run("mouse", "wait 0.1");
        Assert.Equal("Course1", Application.loadedLevelName);
        Assert.Equal("Score5", Child("1", "ScoreText").GetComponent<Text>().text);
        Assert.True(Child("1", "Trophy1").activeSelf);
        Assert.True(Get<Button>("2").interactable);
    }

    [Fact]
    public void AGoalNeverLowersTheBestScore()
    {
        ParameterMa.courseArEX[0] = 5;
        SysJWD.Save();
        Aim("HoleEX_1");
        // A miss moves the cannon to 6.16, from where propellant 2 reaches the goal.
        Run("slide propellantAmountSlider 0", "click Kettei", "wait 4", "slide propellantAmountSlider 2", "click Kettei", "wait 3");
        Assert.Equal("Score 4", Get<Text>("EndText").text);
        Assert.True(Object("CharaSil").activeSelf);
        SysJWD.Load();
        Assert.Equal(5, ParameterMa.courseArEX[0]);
    }

    [Fact]
    public void LastShellAtRestOutsideTheGoalIsGameOver()
    {
        Aim("Hole2_1");
        // Shots to the right and to the left in turn land at 6.16 and -4, short of the goal.
        for (int shot = 1; shot <= 5; shot++)
        {
            Run(shot % 2 == 1 ? "click rightButton" : "click leftButton", "slide propellantAmountSlider 0", "click Kettei", "wait 4");
            Assert.Equal(shot == 4, log.ToString().TrimEnd().EndsWith("music radioactive_m volume 1"));
        }
        Assert.Equal("Game Over", Get<Text>("EndText").text);
        Assert.True(Object("CharaGameOver").activeSelf);
        Assert.Contains("music poreyukio_end", log.ToString());
        Assert.Equal(new int[18], ParameterMa.courseAr2);
        Run("mouse", "wait 0.1");
        Assert.Equal("Course2", Application.loadedLevelName);
    }

    [Fact]
    public void MenuPausesResumesRetriesAndLeaves()
    {
        Aim("HoleEX_4");
        Run("click speed2", "click MenuButton");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Object("MenuPanel").activeSelf);
        Run("click Resume");
        Assert.Equal(2, Time.timeScale);
        Run("click Kettei", "wait 0.2", "click MenuButton", "click Retry", "wait 0.1");
        Assert.Equal((5, 2f), (ParameterMa.ammo, Time.timeScale));
        Assert.Equal("HoleEX_4", Application.loadedLevelName);
        Run("mouse", "wait 0.1", "click MenuButton", "click ToTitle", "wait 0.1");
        Assert.Equal(("CourseEX", 1f), (Application.loadedLevelName, Time.timeScale));
        Aim();
        Run("click MenuButton", "click EndButton");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void TutorialShowsUntilDismissedAndHidesWhenTheOptionIsOff()
    {
        Aim();
        Run("click EndTutorial");
        Assert.False(Object("TutorialCanvas").activeSelf);
        ParameterMa.optionAr[2] = 1;
        SysJWD.Save();
        Aim();
        Assert.False(Object("TutorialCanvas").activeSelf);
    }
}
