using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class DressupTests : GameTest
{
    /// <summary>
    /// Scenes count from 1, so scene 2 reads row 1 of the table; -1 in a slot means nothing is
    /// chosen there.
    /// </summary>
    static int Chosen(int category) => FileManager.CategoryIndexes[DressupManager.instance.CurrentScene - 1][category];

    [Theory]
    [InlineData("Aurora", 1)]
    [InlineData("Ivy", 2)]
    [InlineData("Daisy", 3)]
    [InlineData("Addie", 4)]
    [InlineData("Bella", 5)]
    public void PickingACharacterShowsTheInterstitialAndOpensHerDressup(string girl, int scene)
    {
        // Start sets Clicks to 5, so picking a girl here is expected to show the interstitial.
        Start();
        Do("tap PlayBtn", "wait 3");
        // The -1 starting values make the assertion fail if either ad event never fires.
        float blackOpen = -1, blackClosed = -1;
        AdMob.interstitial.OnAdOpening += (sender, args) => blackOpen = GameObject.Find("Black").GetComponent<SpriteRenderer>().color.a;
        AdMob.interstitial.OnAdClosed += (sender, args) => blackClosed = GameObject.Find("Black").GetComponent<SpriteRenderer>().color.a;
        Do("tap " + girl, "wait 3");

        Assert.Equal((1f, 0f), (blackOpen, blackClosed));
        AssertInOrder(Output, "interstitial shown", "interstitial destroyed", "interstitial loaded");
        Assert.True(AdMob.interstitial.IsLoaded());
        // Showing the interstitial resets the click count to 0.
        Assert.Equal(0, GameManager.Clicks);
        Assert.Equal("Dressup", SceneManager.GetActiveScene().name);
        Assert.Equal(scene, DressupManager.instance.CurrentScene);
        Assert.Equal("bg" + scene, Art("BG"));
        Assert.Equal("Fata" + scene + "-corp0", Art("Girl/Body"));
        // Scene 1 is expected to have no hand sprite, so Art returns null there.
        Assert.Equal(scene == 1 ? null : "Fata" + scene + "-mana0", Art("Girl/Hand"));
    }

    [Fact]
    public void FewerThanFiveClicksLoadWithoutAnInterstitial()
    {
        OpenDressup();
        // The mark skips the interstitial logged while OpenDressup reached the dressup.
        int mark = Output.Length;
        Do("tap Done", "wait 3", "tap Daisy", "wait 3");
        Assert.Equal(3, DressupManager.instance.CurrentScene);
        Assert.DoesNotContain("interstitial shown", Since(mark));
    }

    [Fact]
    public void DressupShowsTheSavedOutfitAndTheDefaultArt()
    {
        // One line per girl; Ivy's line has 2.0 in slot 1, which should show as dress E-dress2
        // while the -1 slots keep default or empty art.
        Save("-1.1,-1.0,-1.0,-1.0,-1.0", "-1.1,2.0,-1.0,-1.0,-1.0", "-1.1,-1.0,-1.0,-1.0,-1.0", "-1.1,-1.0,-1.0,-1.0,-1.0", "-1.1,-1.0,-1.0,-1.0,-1.0");
        OpenDressup();
        Assert.Equal("Fata2-hair0", Art("Girl/hair"));
        Assert.Equal("E-dress2", Art("Girl/dress"));
        Assert.Null(Art("Girl/top"));
        Assert.False(Shown("Girl/Eye"));
        Assert.True(DressupManager.FinishedInitializing);
    }

    [Fact]
    public void CategoryTurnsItsButtonOnLaysOutItsItemsAndGlowsTheChosenOne()
    {
        OpenDressup();
        Do("tap FirstSet/1", "wait 1");
        Assert.Equal("dress-on", Art("FirstSet/1"));
        Assert.Equal("B-dress1", Art("Content/1"));
        // The dress category lays out its items 0.8 higher than the hair category, which is
        // checked as 0 below.
        Assert.Equal(0.8f, GameObject.Find("Content/2").transform.localPosition.y, 3);
        Do("tap Content/3", "wait 1", "tap FirstSet/0", "wait 1");
        Assert.Equal("dress-off", Art("FirstSet/1"));
        Assert.Equal("hair-on", Art("FirstSet/0"));
        Assert.Equal("B-hair1", Art("Content/1"));
        Assert.Equal(0, GameObject.Find("Content/2").transform.localPosition.y, 3);
        AssertInOrder(Output, "SecondaryButtons plays AnimateMaskOn", "SecondaryButtons plays AnimateContentOn", "SecondaryButtons plays AnimateContentOff");

        Do("tap FirstSet/1", "wait 1");
        // Item 3 was chosen before switching away, so its glow is gold when the dress category
        // reopens while unchosen items stay transparent.
        Assert.Equal(ContentManager.instance.GoldColor, GameObject.Find("Glow3").GetComponent<SpriteRenderer>().color);
        Assert.Equal(0, GameObject.Find("Glow2").GetComponent<SpriteRenderer>().color.a);
    }

    [Fact]
    public void ItemDressesHerClearsConflictsAndTappedAgainRestoresTheDefault()
    {
        OpenDressup();
        Do("tap FirstSet/2", "wait 1", "tap Content/3", "wait 1");
        Assert.Equal("E-top3", Art("Girl/top"));
        int mark = Output.Length;
        Do("tap FirstSet/1", "wait 1", "tap Content/2");
        Assert.Equal("E-dress2", Art("Girl/dress"));
        Assert.Null(Art("Girl/top"));
        // Choosing dress 2 clears the top in slot 2, which was set to 3 just before.
        Assert.Equal(-1, Chosen(2));
        AssertInOrder(Since(mark), "particles at (0.6, 0, -3) size 1.6", "sound particule at volume 1");
        Assert.Equal(1, GameObject.Find("Glow2").GetComponent<SpriteRenderer>().color.a);
        Do("wait 1", "tap Content/2");
        // Tapping the worn dress again takes it off, leaving slot 1 at -1 and no sprite.
        Assert.Null(Art("Girl/dress"));
        Assert.Equal(-1, Chosen(1));
        Assert.Equal(0, GameObject.Find("Glow2").GetComponent<SpriteRenderer>().color.a);

        Do("wait 1", "tap FirstSet/0", "wait 1", "tap Content/1");
        Assert.Equal("E-hair1", Art("Girl/hair"));
        Do("wait 1", "tap Content/1");
        // Hair differs from dress: removing the chosen hair brings back the girl's default hair
        // instead of leaving it empty.
        Assert.Equal("Fata2-hair0", Art("Girl/hair"));
    }

    [Theory]
    [InlineData("FirstSet/1", new[] { 2, 3, 4 })]
    [InlineData("FirstSet/2", new[] { 1 })]
    [InlineData("SecondSet/3", new[] { 1, 4 })]
    [InlineData("SecondSet/4", new[] { 1, 3 })]
    public void LayeringClearsTheSlotsThatClashWithTheItem(string category, int[] cleared)
    {
        // Ivy starts with item 1 in every slot, so each slot ends at 2 if chosen, -1 if cleared,
        // or stays 1.
        Save("-1.1,-1.0,-1.0,-1.0,-1.0", "1.1,1.0,1.0,1.0,1.0", "-1.1,-1.0,-1.0,-1.0,-1.0", "-1.1,-1.0,-1.0,-1.0,-1.0", "-1.1,-1.0,-1.0,-1.0,-1.0");
        OpenDressup();
        Do("tap " + category, "wait 1", "tap Content/2");
        // The category's slot number is the suffix after the slash, for example 3 for SecondSet/3.
        int chosen = int.Parse(category.Split('/')[1]);
        for (int slot = 0; slot < 5; slot++)
        {
            int expected = slot == chosen ? 2 : System.Array.IndexOf(cleared, slot) >= 0 ? -1 : 1;
            Assert.Equal(expected, Chosen(slot));
            Assert.Equal(expected == -1, DressupManager.instance.Girl.Components[slot].sprite == null);
        }
    }

    [Fact]
    public void ScrollingMovesTheItemsWithinTheLayoutsLimits()
    {
        OpenDressup();
        Transform content = GameObject.Find("Content").transform;
        Do("tap FirstSet/0", "wait 1", "drag Content/2 0 5");
        // Dragging up by 5 moves the content to 7.5.
        Assert.Equal(7.5f, content.localPosition.y, 3);
        Do("drag Content/2 0 30");
        // 7.5 plus 30 would be 37.5, but the hair layout stops at 27.5.
        Assert.Equal(27.5f, content.localPosition.y, 3);
        Do("drag Content/2 0 -30");
        // Dragging down by 30 stops at 0, the bottom limit.
        Assert.Equal(0, content.localPosition.y);
        Do("tap FirstSet/1", "wait 1", "drag Content/2 0 30");
        // The dress layout has a lower upper limit of 20.5, and dragging over an item does not
        // choose it.
        Assert.Equal(20.5f, content.localPosition.y, 3);
        Assert.Equal(-1, Chosen(1));
    }

    [Fact]
    public void SwipesAndArrowsMoveBetweenTheMainButtonSets()
    {
        OpenDressup();
        Do("drag FirstSet/0 -1 0");
        Assert.Equal("Left", DressupManager.MainButtonsPosition);
        Assert.True(Shown("Stanga"));
        Assert.False(Shown("Dreapta"));
        // Swiping also closes any open category, leaving CurrentCategory at -1.
        Assert.Equal(-1, DressupManager.CurrentCategory);
        AssertInOrder(Output, "sound slide at volume 1", "MainButtons plays SwipeLeft");
        Do("tap Stanga");
        Assert.Equal("Right", DressupManager.MainButtonsPosition);
        Assert.True(Shown("Dreapta"));
        Assert.Contains("MainButtons plays SwipeRight", Output);
        Do("tap Dreapta");
        Assert.Equal("Left", DressupManager.MainButtonsPosition);
    }

    [Fact]
    public void DoneGoesBackToLevelSelectKeepingTheChoiceForTheSave()
    {
        OpenDressup();
        Do("tap FirstSet/1", "wait 1", "tap Content/2", "wait 1", "tap Done", "wait 3");
        Assert.Equal("LS", SceneManager.GetActiveScene().name);
        // The choice is kept in memory after leaving the dressup but is only written to the file
        // when the game pauses.
        Assert.Equal(2, FileManager.CategoryIndexes[1][1]);
        Do("pause");
        Assert.Equal("-1.1,2.0,-1.0,-1.0,-1.0", File.ReadAllLines(PlayerFile)[1]);
    }
}
