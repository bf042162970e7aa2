/*
 * Checks the Cover scene from a fresh data folder: the files and animations at start, the sound
 * toggle and its persistence across starts, the three links, the move to level select, the exit
 * and rate dialogs, saving on pause, and the layout on two screen shapes. Most checks read the
 * printed log, either from a mark taken just before an action or in order through AssertInOrder.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class CoverTests : GameTest
{
    [Fact]
    public void StartMakesTheFilesAnimatesTheBarsClosesTheOverlayAndLoadsTheAds()
    {
        Start();
        Transform bar = GameObject.Find("Chenar/Bar").transform, loading = GameObject.Find("LoadingBar").transform;
        // The positions are taken at the start, so the checks after 0.3 seconds pass only if both
        // bars moved.
        float barX = bar.localPosition.x, loadingX = loading.localPosition.x;
        Do("wait 0.3");
        Assert.NotEqual(barX, bar.localPosition.x);
        Assert.NotEqual(loadingX, loading.localPosition.x);
        Do("wait 1.7");

        // With no save file in the fresh folder, five default lines are written, along with a
        // settings file that has sound on.
        Assert.Equal(Enumerable.Repeat("-1.1,-1.0,-1.0,-1.0,-1.0", 5), File.ReadAllLines(PlayerFile));
        Assert.Equal("Sound:1", File.ReadAllText(SettingsFile).Trim());
        Assert.False(Shown("TranzitieHolder"));
        Assert.True(Shown("Banner/BannerStrip"));
        AssertInOrder(Output, "banner loaded", "banner shown", "interstitial loaded");
        Assert.True(AdMob.interstitial.IsLoaded());
    }

    [Fact]
    public void SoundOffSilencesTheClipsAndIsReadBackAtTheNextStart()
    {
        Start();
        // With sound off, the PlayBtn tap prints no effect sound, and both audio sources stay at
        // zero volume.
        Do("tap Sound", "tap PlayBtn");
        Assert.Equal("SoundOff", Art("Sound"));
        Assert.Equal(0, AudioManager.instance.BgSoundAudioSource.volume);
        Assert.Equal(0, AudioManager.instance.EffectsAudioSource.volume);
        Assert.DoesNotContain("sound selectlevel", Output);
        // Do returns the result of its last command, so false means the quit stopped the game; the
        // setting must already be on disk.
        Assert.False(Do("quit"));
        Assert.Equal("Sound:0", File.ReadAllText(SettingsFile).Trim());

        // Start resets the statics but keeps the data folder, so the off setting must be read back
        // from the file.
        Start();
        Assert.Equal("SoundOff", Art("Sound"));
        Do("tap Sound");
        Assert.Equal("SoundOn", Art("Sound"));
        Assert.Equal(1, AudioManager.instance.EffectsAudioSource.volume);
    }

    [Fact]
    public void LinksOpenTheGameManagersUrls()
    {
        Start();
        Do("tap Rate", "tap MoreApps", "tap Privacy");
        GameManager game = GameManager.instance;
        AssertInOrder(Output, "open URL " + game.GameUrl, "open URL " + game.MoreAppsUrl, "open URL " + game.PrivacyPolicy);
    }

    [Fact]
    public void PlayHidesTheBannerShowsTheOverlayAndLoadsLevelSelect()
    {
        Start();
        Do("wait 1");
        int mark = Output.Length;
        Do("tap PlayBtn", "wait 0.5");
        Assert.True(Shown("TranzitieHolder"));
        Assert.False(Shown("Banner/BannerStrip"));
        Do("wait 2.5");
        Assert.Equal("LS", SceneManager.GetActiveScene().name);
        Assert.False(Shown("TranzitieHolder"));
        Assert.False(LevelLoader.isLoadingScene);
        AssertInOrder(Since(mark), "banner hidden", "scene LS loaded", "banner shown");
    }

    [Fact]
    public void BackKeyOpensTheExitPanelNoClosesItAndYesQuitsSaving()
    {
        Start();
        Do("wait 1", "key Escape");
        Assert.True(Shown("ExitDialog"));
        Assert.Equal(0.2f, GameObject.Find("ExitBG").GetComponent<Image>().color.a);
        Assert.False(Shown("Banner/BannerStrip"));
        Do("tap no");
        Assert.False(Shown("ExitDialog"));
        Assert.True(Shown("Banner/BannerStrip"));

        // Tapping yes ends the game as quit does, and the sound setting changed just before must
        // be saved on the way out.
        Do("tap Sound", "key Escape");
        Assert.False(Do("tap yes"));
        Assert.Equal("Sound:0", File.ReadAllText(SettingsFile).Trim());
    }

    [Fact]
    public void RatePanelHidesTheBannerRatesAndCloses()
    {
        Start();
        Do("wait 1", "tap RateUs");
        Assert.True(Shown("RateDialog"));
        Assert.False(Shown("Banner/BannerStrip"));
        Do("tap RateNow");
        Assert.Contains("open URL " + GameManager.instance.GameUrl, Output);
        Assert.False(Shown("RateDialog"));
        Assert.True(Shown("Banner/BannerStrip"));

        Do("tap RateUs", "tap CloseRate");
        Assert.False(Shown("RateDialog"));
        Assert.True(Shown("Banner/BannerStrip"));
    }

    [Fact]
    public void PauseWritesBothFilesFromMemory()
    {
        Start();
        Do("tap Sound");
        // Only memory changes here; the expected second line shows pause writing
        // CategoryIndexes[1][1] into the second field of the second line.
        FileManager.CategoryIndexes[1][1] = 2;
        Do("pause");
        Assert.Equal("-1.1,2.0,-1.0,-1.0,-1.0", File.ReadAllLines(PlayerFile)[1]);
        Assert.Equal("Sound:0", File.ReadAllText(SettingsFile).Trim());
    }

    [Fact]
    public void PausePutsTheLoadedBannerBackAtTheBottom()
    {
        Start();
        Do("wait 1");
        int mark = Output.Length;
        Do("pause");
        Assert.Contains("banner at Bottom", Since(mark));
    }

    [Theory]
    [InlineData("1080x2340", CameraResolutionScript.AspectRatios.High)]
    [InlineData("1200x1920", CameraResolutionScript.AspectRatios.Wide)]
    public void ScreenShapesScaleTheCoverPinTheCornersAndShrinkTheMainButtons(string screen, CameraResolutionScript.AspectRatios shape)
    {
        // For 1080x2340 the aspect is about 0.462, and for 1200x1920 it is 0.625. Half the view
        // width is taken as five times that, so Sound sits 0.6 in from the right edge, at 2.525 on
        // the wider screen.
        Start(screen);
        Assert.Equal(shape, CameraResolutionScript.AspectRatio);
        float halfWidth = 5 * Camera.main.aspect;
        Vector3 sound = GameObject.Find("Sound").transform.position;
        Assert.Equal(halfWidth - 0.6f, sound.x, 3);
        Assert.Equal(4.4f, sound.y, 3);

        Do("tap PlayBtn", "wait 3");
        Transform cover = GameObject.Find("BG").transform;
        // On 1200x1920 the width is 6.25, so byWidth is about 0.579 and byHeight about 0.521. The
        // High shape scales both axes by width and sets the cover's Y position to that same value,
        // while the Wide shape fits the height and leaves Y at 0.
        float byWidth = halfWidth * 2 / 10.8f, byHeight = 10 / 19.2f;
        bool high = shape == CameraResolutionScript.AspectRatios.High;
        Assert.Equal(byWidth, cover.localScale.x, 3);
        Assert.Equal(high ? byWidth : byHeight, cover.localScale.y, 3);
        Assert.Equal(high ? byWidth : 0, cover.localPosition.y, 3);

        Do("tap Ivy", "wait 3");
        Transform firstSet = GameObject.Find("FirstSet").transform, secondSet = GameObject.Find("SecondSet").transform;
        // These scales are compared exactly. The High shape shrinks both sets to 0.8 and moves the
        // second set down by 0.6.
        Assert.Equal(high ? 0.8f : 1, firstSet.localScale.x);
        Assert.Equal(high ? 0.8f : 1, secondSet.localScale.x);
        Assert.Equal(high ? -0.6f : 0, secondSet.localPosition.y, 3);
    }
}
