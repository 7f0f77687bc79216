using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GimmickTests : GameTest
{
    /// <summary>Fires the bombard's normal shell to the left, at angle 22.5 unless given.</summary>
    void FireLeft(int propellant, string angle = "22.5") =>
        Play("load Hole1_2", "wait 0.1", "mouse", "wait 0.1", "click leftButton", $"slide propellantAmountSlider {propellant}", $"slide AngleSlider {angle}", "click Kettei");

    [Fact]
    public void AmmoItemGivesOneShellOnce()
    {
        FireLeft(1);
        Run("wait 1.5");
        Assert.Equal(5, ParameterMa.ammo);
        Assert.Single(log.ToString().Split('\n'), l => l.StartsWith("sound fp_TOW2hitSE"));
        Assert.False(Child("AmmoItem", "AmmoGra").activeSelf);
        Assert.True(Child("AmmoItem", "ExplosionMobile").activeSelf);
        Assert.False(Get<BoxCollider>("AmmoItem").enabled);
    }

    [Fact]
    public void BoundBlockSpinsAndAHitPlaysItsParticlesAndTheBounceSound()
    {
        FireLeft(2);
        float angle = Object("BoundBlock").transform.eulerAngles.z;
        Run("wait 0.5");
        Assert.Equal(angle + 45, Object("BoundBlock").transform.eulerAngles.z, 2);
        Assert.False(Get<ParticleSystem>("BoundBlock").isPlaying);
        Run("wait 1.5");
        Assert.True(Get<ParticleSystem>("BoundBlock").isPlaying);
        Assert.Contains("sound TyakudannSE/toaster_taira-komori volume 1", log.ToString());
    }

    [Fact]
    public void MoveObjectGoesToItsOffsetAndBack()
    {
        Play("load Hole1_2", "wait 2.02");
        Assert.Equal(new Vector3(-42, 3.5f, 0), Object("MoveObject").transform.position);
        Run("wait 2.02");
        Assert.Equal(0.5, Object("MoveObject").transform.position.y, 2);
    }

    [Fact]
    public void ItemShellSpinsAHundredDegreesASecond()
    {
        Play("load Hole1_2", "wait 0.9");
        Assert.InRange(Object("ItemShell").transform.eulerAngles.y, 88, 90.1f);
    }

    [Fact]
    public void BlockMovedByAHitVanishesWithItsExplosionWhenAimingResumes()
    {
        FireLeft(0);
        Run("wait 1");
        Assert.NotEqual(new Vector3(-9.5f, 0, 0), Object("Block").transform.position);
        Assert.True(Get<MeshRenderer>("Block").enabled);
        Run("wait 2");
        Assert.False(Get<MeshRenderer>("Block").enabled || Get<BoxCollider>("Block").enabled);
        Assert.True(Child("Block", "ExplosionMobile").activeSelf);
    }

    [Fact]
    public void WindPushesTheShellTowardItsVelocity()
    {
        FireLeft(4, "45");
        Run("wait 4");
        // Without the wind this shot lands at x -52.7.
        Assert.InRange(Object("Projectile").transform.position.x, -50, -40);
    }

    [Fact]
    public void DebugTextShowsTheShellsVerticalSpeed()
    {
        FireLeft(1);
        Run("wait 0.5", "click MenuButton");
        Assert.Equal(Get<Rigidbody>("Projectile").velocity.y.ToString(), Get<Text>("DebugText").text);
    }

    [Fact]
    public void GenerateTextureScalesEarlierLayersDownByLaterOnes()
    {
        Run("terrain");
        var lines = log.ToString().Split('\n');
        Assert.Contains("weights at x 0, height 0: base 0.688 top 0 slope 0.312", lines);
        Assert.Contains("weights at x 3, height 7.5: base 0.344 top 0.344 slope 0.312", lines);
        Assert.Contains("weights at x 4, height 10: base 0 top 0.688 slope 0.312", lines);
        Assert.Contains("_Color1 RGBA(0.900, 0.900, 0.900, 1.000)", lines);
        Assert.Null(Terrain.activeTerrain);
    }

    [Fact]
    public void GenerateTextureReadsTheHeightUnderEachTexelWhenTheResolutionsDiffer()
    {
        var data = new TerrainData { heightmapResolution = 5, alphamapResolution = 3, size = new Vector3(40, 10, 40) };
        var heights = new float[5, 5];
        for (int x = 0; x < 5; x++) heights[0, x] = x / 4f;
        data.SetHeights(0, 0, heights);
        new GameObject("Terrain").AddComponent<Terrain>().terrainData = data;
        var curve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
        TerrainTexturing.GenerateTexture(new List<TTexture> { new TTexture { index = 0, heightCurve = curve } });
        Assert.Equal(0.75f, data.GetAlphamaps(0, 0, 3, 3)[0, 2, 0]);
    }
}
