/*
 * Checks the AllGirls scene: each test opens it from the cover, sometimes over a saved outfit
 * file, then checks sprites, the ring's rotation and the printed log. A log mark taken before an
 * action lets later assertions see only what that action printed.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class AllGirlsTests : GameTest
{
    /// <summary>
    /// Unity reports this angle in the 0 to 360 range, so a ring back at its start can read near
    /// 360 rather than 0.
    /// </summary>
    static float RingAngle => GameObject.Find("Girls").transform.eulerAngles.y;

    /// <summary>
    /// The final wait is a parameter so a test can look at the scene before its overlay closes.
    /// </summary>
    void OpenAllGirls(string wait = "wait 3")
    {
        Start();
        Do("tap PlayBtn", "wait 3", "tap AllGirls", wait);
    }

    [Fact]
    public void AllGirlsShowsTheSavedOutfitsTurnsTheRingAndBlinks()
    {
        Save("-1.1,-1.0,-1.0,-1.0,-1.0", "-1.1,-1.0,-1.0,-1.0,-1.0", "-1.1,2.0,-1.0,-1.0,-1.0", "-1.1,-1.0,-1.0,-1.0,-1.0", "-1.1,-1.0,-1.0,-1.0,3.0");
        // The overlay must still be up after 1.8 seconds, and gone after the further 1.2 seconds
        // below, three in all.
        OpenAllGirls("wait 1.8");
        Assert.Equal("AllGirls", SceneManager.GetActiveScene().name);
        Assert.True(Shown("TranzitieHolder"));
        Do("wait 1.2");
        Assert.False(Shown("TranzitieHolder"));
        Assert.Contains("interstitial shown", Output);
        Assert.Equal("E-dress2", Art("Daisy/dress"));
        Assert.Equal("E-trousers3", Art("Bella/trousers"));
        Assert.Equal("Fata4-hair0", Art("Addie/hair"));
        // Art gives null instead of throwing when the renderer has no sprite.
        Assert.Null(Art("Aurora/Hand"));
        Assert.Equal("Fata2-mana0", Art("Ivy/Hand"));

        Do("drag GirlsCollider -1 0", "wait 2");
        Assert.InRange(RingAngle, 85, 95);
        Assert.Contains("sound slide", Output);
        Transform ivy = GameObject.Find("Ivy").transform;
        Vector3 facing = ivy.rotation * new Vector3(0, 0, 1), toCamera = Camera.main.transform.position - ivy.position;
        // The forward vector is unit length, so this dot product is the camera distance times the
        // cosine of the angle between them; needing 0.999 of the distance keeps Ivy facing the
        // camera within about 2.6 degrees.
        Assert.InRange(facing.x * toCamera.x + facing.y * toCamera.y + facing.z * toCamera.z, toCamera.magnitude * 0.999f, toCamera.magnitude * 1.001f);

        bool blinked = false;
        // Polls every 0.05 seconds for up to 220 rounds, eleven seconds of game time, and stops
        // once the eye is found.
        for (int i = 0; i < 220 && !blinked; i++)
        {
            Do("wait 0.05");
            blinked = Shown("Aurora/Eye");
        }
        Assert.True(blinked);
    }

    [Theory]
    [InlineData(-0.3f, 0, false)]
    [InlineData(-1.9f, 180, true)]
    [InlineData(-2.7f, 270, true)]
    [InlineData(-3.4f, 0, false)]
    public void TheRingSettlesAtTheNearestQuarterTurn(float drag, float settled, bool slides)
    {
        OpenAllGirls();
        int mark = Output.Length;
        Do("drag GirlsCollider " + drag.ToString(System.Globalization.CultureInfo.InvariantCulture) + " 0", "wait 2");
        // Distance on the circle: a ring at 358 against 0 gives off 358, then 360 minus that is 2,
        // which passes.
        float off = Math.Abs(RingAngle - settled);
        Assert.True(Math.Min(off, 360 - off) < 5, "ring at " + RingAngle);
        // Only the cases that settle away from the starting angle expect the slide sound.
        Assert.Equal(slides, Since(mark).Contains("sound slide"));
    }

    [Fact]
    public void SnapShotSavesTheSceneWithoutTheButtonsAndBanner()
    {
        OpenAllGirls();
        int mark = Output.Length;
        Do("tap SnapShot", "wait 1");
        // Single fails unless the album folder holds exactly one file.
        string capture = File.ReadAllText(Directory.GetFiles(Path.Combine(Data, "album")).Single());
        Assert.Contains("AllGirls/Girls/Aurora/Body: Fata1-corp0", capture);
        foreach (string hidden in new[] { "SnapShot", "ResetBtn", "Done", "Sound", "BannerStrip" })
            Assert.DoesNotContain(hidden + ":", capture);
        AssertInOrder(Since(mark), "sound snapshot", "banner hidden", "saved", "banner shown");
        Assert.True(Shown("SnapShot"));
        Assert.True(Shown("Banner/BannerStrip"));
    }

    [Fact]
    public void ResetRewritesTheSaveDestroysTheBannerAndRestartsAtCover()
    {
        Save("1.1,1.0,1.0,1.0,1.0", "-1.1,-1.0,-1.0,-1.0,-1.0", "-1.1,-1.0,-1.0,-1.0,-1.0", "-1.1,-1.0,-1.0,-1.0,-1.0", "-1.1,-1.0,-1.0,-1.0,-1.0");
        OpenAllGirls();
        FileManager before = FileManager.instance;
        int mark = Output.Length;
        Do("tap ResetBtn", "wait 3");
        // The first line was saved with other values and must come back to the default as well.
        Assert.Equal(Enumerable.Repeat("-1.1,-1.0,-1.0,-1.0,-1.0", 5), File.ReadAllLines(PlayerFile));
        Assert.Equal("Cover", SceneManager.GetActiveScene().name);
        Assert.NotSame(before, FileManager.instance);
        Assert.Equal(-1, FileManager.CategoryIndexes[0][1]);
        AssertInOrder(Since(mark), "banner hidden", "banner destroyed", "scene Cover loaded", "banner loaded", "banner shown");
    }
}
