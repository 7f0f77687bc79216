// The host's scenes. Unity keeps them as scene files; here each is built in code when the game loads
// it, with the objects, names and inspector values that the scripts use.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The builder of the named scene, or null where there is none.</summary>
    public static Action Builder(string scene) => scene switch
    {
        "AudioMaster" => AudioMaster,
        "Title" => TitleScene,
        "Course1" or "Course2" or "CourseEX" => () => CourseMenu(scene == "CourseEX"),
        "Slots" => Slots,
        _ => HoleBuilder(scene),
    };

    /// <summary>
    /// Every scene object is made here at (x, y, 0), then parented, then set active or not. The
    /// names given are the ones the host's click, slide and show commands and GameObject.Find look
    /// up.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y, 0);
        if (parent != null) gameObject.transform.parent = parent.transform;
        gameObject.SetActive(active);
        return gameObject;
    }

    static GameObject Label(string name, GameObject parent = null)
    {
        var gameObject = Make(name, parent);
        gameObject.AddComponent<Text>();
        return gameObject;
    }

    static GameObject Press(string name, GameObject parent, UnityAction onClick)
    {
        var gameObject = Make(name, parent);
        gameObject.AddComponent<Image>();
        gameObject.AddComponent<Button>().onClick.AddListener(onClick);
        return gameObject;
    }

    /// <summary>
    /// The range is set before the value, so a start such as 22 is not first clamped to Unity's
    /// default 0 to 1 range.
    /// </summary>
    static GameObject Slide(string name, GameObject parent, float min, float max, float value, UnityAction onChange)
    {
        var gameObject = Make(name, parent);
        var slider = gameObject.AddComponent<Slider>();
        slider.maxValue = max;
        slider.minValue = min;
        slider.value = value;
        // The new value is dropped, since the callbacks take no argument.
        slider.onValueChanged.AddListener(_ => onChange());
        return gameObject;
    }

    /// <summary>Every scene but AudioMaster has these.</summary>
    static void Common()
    {
        var camera = Make("Main Camera", null, 0, 5);
        // Tagged MainCamera, which is the tag Unity's Camera.main looks for.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        // AudioMaster does not call Common, so loading it adds no second camera or loader.
        Make("LoadAuidoMasterScene").AddComponent<LoadAuidoMasterScene>();
    }

    static void AudioMaster()
    {
        Make("MasterAudio").AddComponent<MasterAudio>();
        // The name PlaylistController must stay, because MasterAudio.TriggerPlaylistClip finds
        // this object by that name with GameObject.Find.
        Make("PlaylistController").AddComponent<PlaylistController>();
    }

    static void TitleScene()
    {
        Common();
        var title = Make("Title").AddComponent<Title>();
        title.TotalScore = Label("TotalScore");
        // Each pass gets its own course variable, so each button passes its own name to
        // CourseSelectButton.
        foreach (var course in new[] { "Course1", "Course2", "CourseEX" })
            Press(course, null, () => title.CourseSelectButton(course));
        Press("Option", null, title.OptionButton);
        Press("End", null, title.EndButton);
        Press("Twitter", null, title.TwitterButton);
        var panel = title.OptionPanel = Make("OptionPanel", active: false);
        // Both volume sliders go from 0 to 100 and start at 0.
        title.BGMSlider = Slide("BGMSlider", panel, 0, 100, 0, title.BGMVolume);
        title.SESlider = Slide("SESlider", panel, 0, 100, 0, title.SEVolume);
        // ON passes 0 and OFF passes 1 to Tutorial.
        title.ON = Press("ON", panel, () => title.Tutorial(0));
        title.OFF = Press("OFF", panel, () => title.Tutorial(1));
        Press("OptionEnd", panel, title.OptionEnd);
    }

    /// <summary>The trophy-count label and icon show on the EX menu only.</summary>
    static void CourseMenu(bool ex)
    {
        Common();
        // Back calls BackButton on the HoleSelectMa of its own object.
        Press("Back", null, Make("HoleSelectMa").AddComponent<HoleSelectMa>().BackButton);
        for (int number = 1; number <= 18; number++)
        {
            HoleSelectUI hole = null;
            // hole is declared first so the listener can capture it, and it is set once the button
            // exists. The listener runs only on a click, which comes after that. The buttons are
            // named "1" to "18".
            var button = Press(number.ToString(), null, () => hole.HoleButton());
            hole = button.AddComponent<HoleSelectUI>();
            Label("HoleNumText", button);
            Label("ScoreText", button);
            // The need label and icon show only when ex is true. The four trophy icons start
            // hidden on every menu.
            Label("NeedText", button).SetActive(ex);
            Make("TrophyNeed", button, active: ex).AddComponent<Image>();
            for (int tier = 1; tier <= 4; tier++)
                Make("Trophy" + tier, button, active: false).AddComponent<Image>();
        }
    }

    /// <summary>The screen of the two save-slot scripts, which no other scene uses.</summary>
    static void Slots()
    {
        Common();
        for (int fileNum = 1; fileNum <= 2; fileNum++)
        {
            // Each slot number, 1 or 2, goes to a LoadSlotSetInfo on a button and to a
            // SaveSlotSetInfo on a plain object.
            var slot = Press("Slot" + fileNum, null, null);
            slot.AddComponent<LoadSlotSetInfo>().fileNum = fileNum;
            var saveSlot = Make("SaveSlot" + fileNum);
            saveSlot.AddComponent<SaveSlotSetInfo>().fileNum = fileNum;
            // Both objects get the same two label names, so each label is told apart only by its
            // parent.
            foreach (var parent in new[] { slot, saveSlot })
            {
                Label("SaveTimeText", parent);
                Label("DayText", parent);
            }
        }
    }
}
