/*
 * Drives the in-game UI for one shot-based stage. Start reads the scene's StageSetting object to
 * lock unavailable cannon and shell buttons and to pick the starting selections. Update refreshes
 * the coordinate and ammo texts and steps through SysJWD.MainPhase. Button handlers write the
 * chosen cannon, shell, direction, angle and propellant into the static ParameterMa fields, which
 * the rest of the game reads. They then re-sync the slider range, the projectile's rotation, the
 * visible models and the highlighted buttons. Kettei spends one ammo, sets the projectile's
 * physics for the chosen shell and moves the phase to 4.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMa : MonoBehaviour {

    /// <summary>
    /// Only its yaw is ever set here: 0 when facing right, 180 when facing left; the elevation goes
    /// on the projectile instead.
    /// </summary>
    public GameObject barrelAndPlatform;
    /// <summary>
    /// Its rotation carries the aim (yaw plus elevation on z), its position feeds the XY text and
    /// camera move, and Kettei rewrites its Rigidbody and collider material per shell type.
    /// </summary>
    public GameObject projectile;

    public GameObject dainanndame;
    public GameObject Dainanndame2;
    public GameObject Goal;
    public GameObject MenuPanel;
    public GameObject Chara_idl;
    public GameObject Chara_look;
    public GameObject buttonOya;
    public GameObject MenuButton;
    public GameObject propellantAmountSlider;
    public GameObject AngleSlider;
    public GameObject AngleText;
    public GameObject bombard;
    public GameObject howitzer;
    public GameObject mortar;
    public GameObject antitankGun;
    public GameObject normalA;
    public GameObject gomA;
    public GameObject aPA;
    public GameObject roketA;
    public GameObject leftButton;
    public GameObject rightButton;
    public GameObject speed1;
    public GameObject speed2;
    public GameObject speed3;
    public GameObject HowitzerBarrel;
    public GameObject BombardBarrel;
    public GameObject PAKBarrel;
    public GameObject MortarBarrel;
    public GameObject HowitzerPlatform;
    public GameObject BombardPlatform;
    public GameObject PAKPlatform;
    public GameObject MortarPlatform;
    public GameObject NormalGra;
    public GameObject GumGra;
    public GameObject APGra;
    public GameObject RoketGra;
    public GameObject XYText;
    public GameObject AmmoText;

    /// <summary>
    /// Cached angle slider; CannonNewRotation rewrites its min, max and value whenever the cannon
    /// type or direction changes.
    /// </summary>
    Slider angleSlider2;
    Text dainanndameText;
    Text dainanndameText2;
    Text xYText;
    Text ammoText;

    float timer;
    /// <summary>
    /// Holds the time scale saved by OpenMenu, so Resume and Retry can restore the speed that the
    /// menu's pause set to 0.
    /// </summary>
    float gameSpeedHozon;
    Animator dainanndameAnime;

    //ステージセッティング
    GameObject StageSetting;
    /// <summary>
    /// Flags on this component say which cannons and shells the stage allows, and which BGM track
    /// it plays.
    /// </summary>
    StageSetting stageSetting;

	// Use this for initialization
	void Start () {
        // Seeds the shared parameters from the sliders' starting values, so they match the UI
        // before any slider event fires.
        ParameterMa.propellantAmount = (int)propellantAmountSlider.GetComponent<Slider>().value;
        ParameterMa.angle = (int)AngleSlider.GetComponent<Slider>().value;

        angleSlider2 = AngleSlider.GetComponent<Slider>();

        dainanndameText = dainanndame.GetComponent<Text>();
        dainanndameAnime = dainanndame.GetComponent<Animator>();

        dainanndameText2 = Dainanndame2.GetComponent<Text>();

        xYText = XYText.GetComponent<Text>();

        ammoText = AmmoText.GetComponent<Text>();

        //ステージセッティング
        StageSetting = GameObject.Find("StageSetting");
        stageSetting = StageSetting.GetComponent<StageSetting>();

        // Disallowed choices stay visible but cannot be clicked; ButtonImageColorChange still
        // recolours them.
        if (!stageSetting.bombard)
            bombard.GetComponent<Button>().interactable = false;
        if (!stageSetting.howitzer)
            howitzer.GetComponent<Button>().interactable = false;
        if (!stageSetting.mortar)
            mortar.GetComponent<Button>().interactable = false;
        if (!stageSetting.PAK)
            antitankGun.GetComponent<Button>().interactable = false;

        if (!stageSetting.normal)
            normalA.GetComponent<Button>().interactable = false;
        if (!stageSetting.gum)
            gomA.GetComponent<Button>().interactable = false;
        if (!stageSetting.AP)
            aPA.GetComponent<Button>().interactable = false;
        if (!stageSetting.roket)
            roketA.GetComponent<Button>().interactable = false;

        // The checks run from the highest type down to 0, so the lowest allowed type wins: with
        // mortar and PAK both allowed, cannonType ends as 2. If none is allowed, cannonType keeps
        // whatever value it already had.
        if (stageSetting.PAK)
            ParameterMa.cannonType = 3;
        if (stageSetting.mortar)
            ParameterMa.cannonType = 2;
        if (stageSetting.howitzer)
            ParameterMa.cannonType = 1;
        if (stageSetting.bombard)
            ParameterMa.cannonType = 0;

        // Same lowest-allowed-wins order as the cannon choice: with AP and rocket allowed,
        // shellType ends as 2.
        if (stageSetting.roket)
            ParameterMa.shellType = 3;
        if (stageSetting.AP)
            ParameterMa.shellType = 2;
        if (stageSetting.gum)
            ParameterMa.shellType = 1;
        if (stageSetting.normal)
            ParameterMa.shellType = 0;

        // Types 0 and 3 show the looking pose and the others the idle pose, the same mapping
        // CannonGraChange applies on later changes.
        if (ParameterMa.cannonType == 0 || ParameterMa.cannonType == 3)
        {
            Chara_idl.SetActive(false);
            Chara_look.SetActive(true);
        }
        else 
        {
            Chara_idl.SetActive(true);
            Chara_look.SetActive(false);
        }
    }

    void Update()
    {
        // The int cast truncates toward zero, so a position of -2.7 shows as -2.
        int x = (int)projectile.transform.position.x;
        int y = (int)projectile.transform.position.y;
        xYText.text = "X" + x.ToString() + "  Y" + y.ToString();

        ammoText.text = "弾数" + ParameterMa.ammo;
        // The count turns red once only one shot or none remains; otherwise it is dark grey.
        if(ParameterMa.ammo <= 1)
        {
            ammoText.color = Color.red;
        }
        else {
            ammoText.color = new Color(0.2f, 0.2f, 0.2f, 1.0f);
        }

        //開始位置の処理
        if (SysJWD.MainPhase == 1)
        {
            // This runs every frame while the phase stays 1, so the UI keeps following
            // ParameterMa, and CannonNewRotation(true) also re-centres the angle slider on each of
            // those frames.
            ButtonImageColorChange();
            CannonGraChange();
            ShellGraChange();
            //砲種に応じて砲身角度を初期化（角度のmin,maxを切り替え）
            CannonNewRotation();
        }

        //決定ボタンを押した直後の処理
        if (SysJWD.MainPhase == 2)
        {
            // The phase becomes 3 before the phase-3 check below, so in this same frame the else
            // branch does not hide the freshly shown buttons.
            SysJWD.MainPhase = 3;
            buttonOya.SetActive(true);
            MenuButton.SetActive(true);
            // A different BGM track plays when exactly one shot remains; otherwise the stage's own
            // track from StageSetting plays.
            if (ParameterMa.ammo == 1)
            {
                SysJWD.BGMPlay("radioactive_m");
            }
            else
            {
                SysJWD.BGMPlay(stageSetting.BGMName);
            }
        }

        //発射から停止までの間
        if (SysJWD.MainPhase == 3)
        {
            
        }
        //発射から停止までの間以外
        else
        {
            //ボタン消去
            buttonOya.SetActive(false);
        }

        //クリア
        if (SysJWD.MainPhase >= 6)
        {
            // Phases 6 and above hide the menu button on every frame.
            MenuButton.SetActive(false);
        }
    }

    /// <summary>
    /// Handler for the cannon buttons; type is 0 to 3 in the same order used by Start and
    /// CannonNewRotation.
    /// </summary>
    public void Taihou(int type)
    {
        MasterAudio.PlaySound("ButtonSE");
        ParameterMa.cannonType = type;
        // Ends any iTween running on the projectile before its rotation is reset by
        // CannonNewRotation.
        iTween.Stop(projectile);
        CannonNewRotation();
        CannonGraChange();
        ButtonImageColorChange();
    }

    /// <summary>
    /// Handler for the shell buttons; type 0 to 3 selects which shell model ShellGraChange shows
    /// and which physics Kettei applies.
    /// </summary>
    public void Tama(int type)
    {
        MasterAudio.PlaySound("ButtonSE");
        ParameterMa.shellType = type;
        ShellGraChange();
        ButtonImageColorChange();
    }

    /// <summary>
    /// Slider handler; the value is truncated to int before it is stored.
    /// </summary>
    public void PropellantAmountSlider()
    {
        ParameterMa.propellantAmount = (int)propellantAmountSlider.GetComponent<Slider>().value;
    }

    /// <summary>
    /// Direction 1 means left and 0 means right; both handlers keep the current elevation and only
    /// flip the yaw.
    /// </summary>
    public void Muki_Hidari()
    {
        MasterAudio.PlaySound("ButtonSE");
        ParameterMa.direction = 1;
        // Sets the yaw first, and then CannonNewRotation(false) reapplies the elevation on top of
        // the 180 yaw without re-centring the slider.
        barrelAndPlatform.transform.rotation = Quaternion.Euler(0, 180, 0);
        projectile.transform.rotation = Quaternion.Euler(0, 180, 0);
        CannonNewRotation(false);
        ButtonImageColorChange();
    }
    public void Muki_Migi()
    {
        MasterAudio.PlaySound("ButtonSE");
        ParameterMa.direction = 0;
        barrelAndPlatform.transform.rotation = Quaternion.Euler(0, 0, 0);
        projectile.transform.rotation = Quaternion.Euler(0, 0, 0);
        CannonNewRotation(false);
        ButtonImageColorChange();
    }

    /// <summary>
    /// Angle slider handler: stores the truncated angle, labels it with a degree sign, and re-aims
    /// the projectile about z on the side given by direction.
    /// </summary>
    public void AngleChange()
    {
        ParameterMa.angle = (int)AngleSlider.GetComponent<Slider>().value;
        AngleText.GetComponent<Text>().text = AngleSlider.GetComponent<Slider>().value.ToString() + "°";
        if (ParameterMa.direction == 0)
        {
            barrelAndPlatform.transform.rotation = Quaternion.Euler(0, 0, 0);
            // Right-facing rotation is (0, 0, angle); the left branch uses (0, 180, angle), so the
            // same slider value aims up on either side.
            projectile.transform.rotation = Quaternion.Euler(0, 0, ParameterMa.angle);
        }
        else
        {
            barrelAndPlatform.transform.rotation = Quaternion.Euler(0, 180, 0);
            projectile.transform.rotation = Quaternion.Euler(0, 180, ParameterMa.angle);
        }

    }
    /// <summary>
    /// Applies any speed directly, but ButtonImageColorChange only highlights a button for exactly
    /// 1, 2 or 4.
    /// </summary>
    public void GameSpeed(float f)
    {
        MasterAudio.PlaySound("ButtonSE");
        Time.timeScale = f;
        ButtonImageColorChange();
    }

    /// <summary>
    /// Tweens the main camera over one second to 5 units above the projectile, at z = -40.
    /// </summary>
    public void CameraMove()
    {
        MasterAudio.PlaySound("ButtonSE");
        iTween.MoveTo(Camera.main.gameObject, iTween.Hash("x", projectile.transform.position.x, "y", projectile.transform.position.y + 5.0f, "z", -40, "time", 1.0f, "easetype", iTween.EaseType.easeInSine));

    }

    /// <summary>
    /// Same camera move as CameraMove, but centred on the goal object.
    /// </summary>
    public void CameraMove2()
    {
        MasterAudio.PlaySound("ButtonSE");
        iTween.MoveTo(Camera.main.gameObject, iTween.Hash("x", Goal.transform.position.x, "y", Goal.transform.position.y + 5.0f, "z", -40, "time", 1.0f, "easetype", iTween.EaseType.easeInSine));
    }

    /// <summary>
    /// Fire handler: spends one ammo, plays a firing sound, sets the projectile's physics for the
    /// current shell, then sets phase 4.
    /// </summary>
    public void Kettei()
    {
        ParameterMa.ammo -= 1;

        // A rocket shell (type 3) plays its own firing sound whatever the cannon; otherwise the
        // sound variation follows the cannon type.
        if (ParameterMa.shellType == 3)
            MasterAudio.PlaySound("FireSE", 1f, null, 0f, "fp_TOW2");
        else
        {
            if (ParameterMa.cannonType == 0) MasterAudio.PlaySound("FireSE", 1f, null, 0f, "fp_bombard1");
            if (ParameterMa.cannonType == 1) MasterAudio.PlaySound("FireSE", 1f, null, 0f, "JT_howitzer");
            if (ParameterMa.cannonType == 2) MasterAudio.PlaySound("FireSE", 1f, null, 0f, "fp_mortar");
            if (ParameterMa.cannonType == 3) MasterAudio.PlaySound("FireSE", 1f, null, 0f, "JT_AT");
        }

        /*マテリアルの切り替え*/
        if (ParameterMa.shellType == 0){
        // Normal and gum shells differ only in collider material: mass 2, angular drag 0.1.
        projectile.GetComponent<Rigidbody>().mass = 2;
        projectile.GetComponent<Rigidbody>().angularDrag = 0.1f;
        projectile.GetComponent<Collider>().material = (PhysicMaterial)Resources.Load("PhysicMaterials/NormalBall Physic Material");
        }

        if (ParameterMa.shellType == 1){
            projectile.GetComponent<Rigidbody>().mass = 2;
            projectile.GetComponent<Rigidbody>().angularDrag = 0.1f;
            projectile.GetComponent<Collider>().material = (PhysicMaterial)Resources.Load("PhysicMaterials/GumBall Physic Material");
        }

        if (ParameterMa.shellType == 2){
            // The AP shell is 100 times heavier than the others, with angular drag 1000.
            projectile.GetComponent<Rigidbody>().mass =200;
            projectile.GetComponent<Rigidbody>().angularDrag = 1000;
            projectile.GetComponent<Collider>().material = (PhysicMaterial)Resources.Load("PhysicMaterials/APBall Physic Material");
        }

        if (ParameterMa.shellType == 3){
            projectile.GetComponent<Rigidbody>().mass = 2;
            projectile.GetComponent<Rigidbody>().angularDrag = 1000;
            projectile.GetComponent<Collider>().material = (PhysicMaterial)Resources.Load("PhysicMaterials/RoketBall Physic Material");
        }
        // Phase 4 comes after the physics setup, so whatever reacts to that phase sees the
        // projectile already configured.
        SysJWD.MainPhase = 4;

    }
    /// <summary>
    /// Pauses by setting timeScale to 0 after saving the current speed, so Resume can restore 1, 2
    /// or 4.
    /// </summary>
    public void OpenMenu()
    {
        MasterAudio.PlaySound("ButtonSE");
        MenuPanel.SetActive(true);
        gameSpeedHozon = Time.timeScale;
        Time.timeScale =0;

    }
    public void Resume()
    {
        MasterAudio.PlaySound("ButtonSE");
        MenuPanel.SetActive(false);
        Time.timeScale = gameSpeedHozon;

    }
    public void Retry()
    {
        MasterAudio.PlaySound("ButtonSE");
        // The saved speed is restored before reloading, because Time.timeScale is not reset by a
        // scene load.
        Time.timeScale = gameSpeedHozon;
        Application.LoadLevel(Application.loadedLevelName);

    }
    /// <summary>
    /// Resets speed to normal and loads the course scene that matches the current hole scene's
    /// name.
    /// </summary>
    public void ToTitle()
    {
        MasterAudio.PlaySound("ButtonSE");
        Time.timeScale = 1;

        // The checks are by substring; a scene name that matches none of the three loads nothing
        // and leaves the game running at speed 1.
        if(Application.loadedLevelName.Contains("Hole1")){
            Application.LoadLevel("Course1");
        }
        if(Application.loadedLevelName.Contains("Hole2")){
            Application.LoadLevel("Course2");
        }
        if (Application.loadedLevelName.Contains("HoleEX"))
        {
            Application.LoadLevel("CourseEX");
        }
    }
    public void EndButton()
    {
        Application.Quit();

    }

    /// <summary>
    /// Hides only the Text component fetched in Start; the GameObject and its Animator stay active.
    /// </summary>
    void DainanndameTextHizyouzi()
    {
        dainanndameText.enabled = false;
    }

    ///<param name="kakudoHennkou">trueなら角度をスライダー範囲の中央に初期化する（falseなら現在の角度を保つ）</param>
    public void CannonNewRotation(bool kakudoHennkou = true)
    {
        // Each cannon type has its own elevation range: 0 is 0 to 45, 1 is 25 to 65, 2 is 60 to
        // 90, and 3 is -10 to 25. The two direction branches differ only in the yaw of 0 or 180.
        if (ParameterMa.direction == 0)
        {
            if (ParameterMa.cannonType == 0)
            {
                // Unity's Slider clamps its current value when min or max changes, so with
                // kakudoHennkou false an out-of-range angle is pulled to the nearest bound.
                angleSlider2.minValue = 0;
                angleSlider2.maxValue = 45;
                // Midpoint here is (0 + 45) / 2 = 22.5; the int cast below stores 22 in
                // ParameterMa.angle unless the slider rounds the value itself.
                if (kakudoHennkou) angleSlider2.value = (angleSlider2.minValue + angleSlider2.maxValue) / 2f;
                // Storing the slider's value keeps ParameterMa.angle equal to what the slider
                // shows after any clamp or reset.
                ParameterMa.angle = (int)angleSlider2.value;
                projectile.transform.rotation = Quaternion.Euler(0, 0, angleSlider2.value);
            }

            if (ParameterMa.cannonType == 1)
            {
                angleSlider2.minValue = 25;
                angleSlider2.maxValue = 65;
                if (kakudoHennkou) angleSlider2.value = (angleSlider2.minValue + angleSlider2.maxValue) / 2f;
                ParameterMa.angle = (int)angleSlider2.value;
                projectile.transform.rotation = Quaternion.Euler(0, 0, angleSlider2.value);
            }

            if (ParameterMa.cannonType == 2)
            {
                angleSlider2.minValue = 60;
                angleSlider2.maxValue = 90;
                if (kakudoHennkou) angleSlider2.value = (angleSlider2.minValue + angleSlider2.maxValue) / 2f;
                ParameterMa.angle = (int)angleSlider2.value;
                projectile.transform.rotation = Quaternion.Euler(0, 0, angleSlider2.value);
            }

            if (ParameterMa.cannonType == 3)
            {
                // The only range that goes below 0; its midpoint is (-10 + 25) / 2 = 7.5, stored
                // as 7.
                angleSlider2.minValue = -10;
                angleSlider2.maxValue = 25;
                if (kakudoHennkou) angleSlider2.value = (angleSlider2.minValue + angleSlider2.maxValue) / 2f;
                ParameterMa.angle = (int)angleSlider2.value;
                projectile.transform.rotation = Quaternion.Euler(0, 0, angleSlider2.value);
            }
        }

        else
        {
            // Left-facing branch: same ranges as above, with the rotation built as (0, 180,
            // angle).
            if (ParameterMa.cannonType == 0)
            {
                angleSlider2.minValue = 0;
                angleSlider2.maxValue = 45;
                if (kakudoHennkou) angleSlider2.value = (angleSlider2.minValue + angleSlider2.maxValue) / 2f;
                ParameterMa.angle = (int)angleSlider2.value;
                projectile.transform.rotation = Quaternion.Euler(0, 180, angleSlider2.value);
            }

            if (ParameterMa.cannonType == 1)
            {
                angleSlider2.minValue = 25;
                angleSlider2.maxValue = 65;
                if (kakudoHennkou) angleSlider2.value = (angleSlider2.minValue + angleSlider2.maxValue) / 2f;
                ParameterMa.angle = (int)angleSlider2.value;
                projectile.transform.rotation = Quaternion.Euler(0, 180, angleSlider2.value);
            }

            if (ParameterMa.cannonType == 2)
            {
                angleSlider2.minValue = 60;
                angleSlider2.maxValue = 90;
                if (kakudoHennkou) angleSlider2.value = (angleSlider2.minValue + angleSlider2.maxValue) / 2f;
                ParameterMa.angle = (int)angleSlider2.value;
                projectile.transform.rotation = Quaternion.Euler(0, 180, angleSlider2.value);
            }

            if (ParameterMa.cannonType == 3)
            {
                angleSlider2.minValue = -10;
                angleSlider2.maxValue = 25;
                if (kakudoHennkou) angleSlider2.value = (angleSlider2.minValue + angleSlider2.maxValue) / 2f;
                ParameterMa.angle = (int)angleSlider2.value;
                projectile.transform.rotation = Quaternion.Euler(0, 180, angleSlider2.value);
            }
        }
    }

    /*ボタン画像の色を切り替え*/
    void ButtonImageColorChange()
    {
        // Every cannon button is reset to white first, so only the current selection keeps the
        // orange highlight (1, 0.8, 0.44).
        bombard.GetComponent<Button>().image.color = new Color(1, 1, 1, 1);
        howitzer.GetComponent<Button>().image.color = new Color(1, 1, 1, 1);
        mortar.GetComponent<Button>().image.color = new Color(1, 1, 1, 1);
        antitankGun.GetComponent<Button>().image.color = new Color(1, 1, 1, 1);

        // Cannon buttons are tinted through Button.image; the shell, direction and speed buttons
        // use their own Image component.
        if (ParameterMa.cannonType == 0) bombard.GetComponent<Button>().image.color = new Color (1, 0.8f, 0.44f, 1);
        if (ParameterMa.cannonType == 1) howitzer.GetComponent<Button>().image.color = new Color (1, 0.8f, 0.44f, 1);
        if (ParameterMa.cannonType == 2) mortar.GetComponent<Button>().image.color = new Color (1, 0.8f, 0.44f, 1);
        if (ParameterMa.cannonType == 3) antitankGun.GetComponent<Button>().image.color = new Color (1, 0.8f, 0.44f, 1);

        normalA.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        gomA.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        aPA.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        roketA.GetComponent<Image>().color = new Color(1, 1, 1, 1);

        if (ParameterMa.shellType == 0) normalA.GetComponent<Image>().color = new Color(1, 0.8f, 0.44f, 1);
        if (ParameterMa.shellType == 1) gomA.GetComponent<Image>().color = new Color(1, 0.8f, 0.44f, 1);
        if (ParameterMa.shellType == 2) aPA.GetComponent<Image>().color = new Color(1, 0.8f, 0.44f, 1);
        if (ParameterMa.shellType == 3) roketA.GetComponent<Image>().color = new Color(1, 0.8f, 0.44f, 1);

        leftButton.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        rightButton.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        if (ParameterMa.direction == 1) leftButton.GetComponent<Image>().color = new Color(1, 0.8f, 0.44f, 1);
        if (ParameterMa.direction == 0) rightButton.GetComponent<Image>().color = new Color(1, 0.8f, 0.44f, 1);

        speed1.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        speed2.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        speed3.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        // These are exact float comparisons; a time scale such as 0 (menu open) or 3 leaves all
        // three speed buttons white.
        if (Time.timeScale == 1) speed1.GetComponent<Image>().color = new Color(1, 0.8f, 0.44f, 1);
        if (Time.timeScale == 2) speed2.GetComponent<Image>().color = new Color(1, 0.8f, 0.44f, 1);
        if (Time.timeScale == 4) speed3.GetComponent<Image>().color = new Color(1, 0.8f, 0.44f, 1);
    }

    /*大砲グラフィックのチェンジ*/
    void CannonGraChange()
    {
        // Hides all four barrel and platform pairs first, so only the pair for the current type is
        // shown after the checks below.
        BombardBarrel.SetActive(false);
        BombardPlatform.SetActive(false);
        HowitzerBarrel.SetActive(false);
        HowitzerPlatform.SetActive(false);
        MortarBarrel.SetActive(false);
        MortarPlatform.SetActive(false);
        PAKBarrel.SetActive(false);
        PAKPlatform.SetActive(false);

        // Each pair is shown together with a pose: bombard (0) and PAK (3) use the looking pose,
        // howitzer (1) and mortar (2) use the idle pose.
        if (ParameterMa.cannonType == 0)
        {
            BombardBarrel.SetActive(true);
            BombardPlatform.SetActive(true);

            Chara_idl.SetActive(false);
            Chara_look.SetActive(true);
        }
        if (ParameterMa.cannonType == 1)
        {
            HowitzerBarrel.SetActive(true);
            HowitzerPlatform.SetActive(true);

            Chara_idl.SetActive(true);
            Chara_look.SetActive(false);
        }
        if (ParameterMa.cannonType == 2)
        {
            MortarBarrel.SetActive(true);
            MortarPlatform.SetActive(true);

            Chara_idl.SetActive(true);
            Chara_look.SetActive(false);
        }
        if (ParameterMa.cannonType == 3)
        {
            PAKBarrel.SetActive(true);
            PAKPlatform.SetActive(true);

            Chara_idl.SetActive(false);
            Chara_look.SetActive(true);
        }
    }

    /*弾種グラフィックのチェンジ*/
    void ShellGraChange()
    {
        // Hides all four shell models, then shows the one for the current shellType; an
        // out-of-range value leaves none visible.
        NormalGra.SetActive(false);
        GumGra.SetActive(false);
        APGra.SetActive(false);
        RoketGra.SetActive(false);

        if (ParameterMa.shellType == 0) NormalGra.SetActive(true);
        if (ParameterMa.shellType == 1) GumGra.SetActive(true);
        if (ParameterMa.shellType == 2) APGra.SetActive(true);
        if (ParameterMa.shellType == 3) RoketGra.SetActive(true);
    }
}
