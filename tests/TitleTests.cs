using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TitleTests : GameTest
{
    static readonly Color highlight = new Color(1, 0.8f, 0.44f, 1);

    [Fact]
    public void StartLoadsTheSaveShowsTheScoreAndPlaysTheTitleMusicOnce()
    {
        Play("wait 0.5");
        Assert.True(File.Exists("savedata/save.mudata"));
        Assert.Equal("0", Get<Text>("TotalScore").text);
        Assert.Single(log.ToString().Split('\n'), l => l.StartsWith("music aomido_eikokusoukou"));
        Assert.Equal(80, Get<Slider>("BGMSlider").value);
        Assert.Equal(80, Get<Slider>("SESlider").value);
        Assert.Equal(0.8f, PersistentAudioSettings.MusicVolume);
        Assert.Equal(highlight, Get<Button>("ON").image.color);
        Assert.Equal(Color.white, Get<Button>("OFF").image.color);
    }

    [Fact]
    public void OptionsSetTheVolumesAndTheTutorialAndAreSavedOnClose()
    {
        Play("wait 0.1", "click Option", "slide SESlider 50", "slide BGMSlider 30", "click OFF");
        Assert.EndsWith("sound ButtonSE volume 0.5", log.ToString().Trim());
        Assert.Equal(0.3f, PersistentAudioSettings.MusicVolume);
        Assert.Equal(highlight, Get<Button>("OFF").image.color);
        Assert.Equal(Color.white, Get<Button>("ON").image.color);
        Run("click OptionEnd");
        Assert.False(Object("OptionPanel").activeSelf);
        ParameterMa.optionAr = new int[10];
        Engine.Reset();
        Play("wait 0.1", "click Option");
        Assert.Equal(30, Get<Slider>("BGMSlider").value);
        Assert.Equal(50, Get<Slider>("SESlider").value);
        Assert.Equal(highlight, Get<Button>("OFF").image.color);
    }

    [Fact]
    public void TwitterOpensTheTweetWithTheTotalScoreAndEndQuits()
    {
        ParameterMa.courseAr1[0] = 5;
        SysJWD.Save();
        Play("wait 0.1", "click Twitter");
        var url = log.ToString().Split('\n').Single(l => l.StartsWith("open "));
        Assert.StartsWith("open http://twitter.com/intent/tweet?text=", url);
        Assert.Contains(System.Net.WebUtility.UrlEncode("トータルスコア5点"), url);
        Assert.DoesNotContain(" ", url.Substring(5));
        Run("click End");
        Assert.True(Engine.QuitRequested);
    }
}
