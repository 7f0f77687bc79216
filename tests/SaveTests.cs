using System.IO;
using Xunit;

public class SaveTests : GameTest
{
    [Fact]
    public void SaveThenLoadGivesTheArraysBack()
    {
        ParameterMa.courseAr1[2] = 4;
        ParameterMa.courseAr2[17] = 1;
        ParameterMa.courseArEX[5] = 3;
        ParameterMa.optionAr = new[] { 10, 20, 1, 0, 0, 0, 0, 0, 0, 0 };
        SysJWD.Save();
        ParameterMa.courseAr1 = ParameterMa.courseAr2 = ParameterMa.courseArEX = ParameterMa.optionAr = null;
        SysJWD.Load();
        Assert.Equal(4, ParameterMa.courseAr1[2]);
        Assert.Equal(1, ParameterMa.courseAr2[17]);
        Assert.Equal(3, ParameterMa.courseArEX[5]);
        Assert.Equal(new[] { 10, 20, 1, 0, 0, 0, 0, 0, 0, 0 }, ParameterMa.optionAr);
        Assert.NotNull(SysJWD.saveTime);
    }

    [Fact]
    public void FirstLoadWritesTheDefaultVolumes()
    {
        SysJWD.Load();
        Assert.True(File.Exists("savedata/save.mudata"));
        Assert.Equal(new[] { 80, 80, 0 }, ParameterMa.optionAr[..3]);
        Assert.Equal(new int[18], ParameterMa.courseAr1);
        Assert.Contains("save\nload\n", log.ToString().Replace("\r", ""));
    }
}
