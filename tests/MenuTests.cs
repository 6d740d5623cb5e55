using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    static float KnobX(string knob)
    {
        return Play.Obj(knob).GetComponent<RectTransform>().localPosition.x;
    }

    [Fact]
    public void StartShowsTheBestDayAndTheSavedSwitches()
    {
        Play.Open();
        Assert.Equal("Day 1", Play.Text("LevelText"));
        Assert.True(MainManager.Effect && MainManager.Music && MainManager.Vibrate);
        Assert.Equal(100, KnobX("EffectKnob"));
        Assert.Equal(100, KnobX("MusicKnob"));
        Assert.Equal(100, KnobX("VibrateKnob"));

        Play.Open(("Music", 1));
        Assert.False(MainManager.Music);
        Assert.Equal(-100, KnobX("MusicKnob"));
        Assert.Equal(100, KnobX("EffectKnob"));
    }

    [Fact]
    public void SettingsSwitchFlipsSavesAndMovesItsKnob()
    {
        Play.Open();
        Program.Click("SettingBtn");
        Program.Click("VibrateBtn");
        Assert.False(MainManager.Vibrate);
        Assert.Equal(1, PlayerPrefs.GetInt("Vibrate"));
        Assert.Equal(-100, KnobX("VibrateKnob"));
        Program.Click("VibrateBtn");
        Assert.True(MainManager.Vibrate);
        Assert.Equal(0, PlayerPrefs.GetInt("Vibrate"));
        Assert.Equal(100, KnobX("VibrateKnob"));

        Program.Click("CloseBtn");
        Assert.False(Play.Shown("SetingPanel"));
        Program.Click("SettingBtn");
        Assert.True(Play.Shown("SetingPanel"));
    }

    [Fact]
    public void DayListShowsUnlockedDaysTheirStarsAndTheTotal()
    {
        Play.Open(("BestLevel", 3), ("LevelKey0", 2));
        Program.Click("LevelBtn");
        Assert.True(Play.Shown("LevelPanel"));
        Assert.Equal(1, Play.Colour("Star_01", "Day1").r);
        Assert.Equal(1, Play.Colour("Star_02", "Day1").r);
        Assert.Equal(0, Play.Colour("Star_03", "Day1").r);
        Assert.Equal(new[] { "1", "2", "3" }, new[] { Play.Text("Level_lab", "Day1"), Play.Text("Level_lab", "Day2"), Play.Text("Level_lab", "Day3") });
        Assert.Equal(1, Play.Colour("Day3").g);
        Assert.NotEqual(1, Play.Colour("Day2").g);
        Assert.False(Play.Obj("Unlock_sp", "Day3").GetComponent<Image>().enabled);
        Assert.True(Play.Obj("Unlock_sp", "Day4").GetComponent<Image>().enabled);
        Assert.True(Play.Obj("Unlock_sp", "Day5").GetComponent<Image>().enabled);
        Assert.Equal("2 / 12", Play.Text("LevelListStarText"));

        Program.Click("BackBtn");
        Assert.False(Play.Shown("LevelPanel"));
    }

    [Fact]
    public void ChoosingALockedDayDoesNothingAndAnUnlockedOneStartsIt()
    {
        Play.Open(("BestLevel", 2));
        Program.Click("LevelBtn");
        Program.Click("Day3");
        Player.Frame();
        Assert.True(Play.Shown("LevelPanel"));
        Assert.Null(Play.Obj("GameManager"));

        Program.Click("Day1");
        Player.Frame();
        Assert.Equal(1, Play.GM.Level);
        Assert.Equal("Day 1", Play.Text("LevelText"));
    }

    [Fact]
    public void ShoppingListReadsInTheSystemLanguage()
    {
        CultureInfo culture = CultureInfo.CurrentUICulture;
        CultureInfo.CurrentUICulture = new CultureInfo("zh-CN");
        try
        {
            Play.Open();
            Program.Click("PlayBtn");
            Player.Frame();
            Assert.Equal("水果", Play.Text("ShoppingListText1"));
        }
        finally
        {
            CultureInfo.CurrentUICulture = culture;
        }
    }

    [Fact]
    public void KitPopupsGrowLightStarsSwapSpritesAndTransitionLoadsTheScene()
    {
        Play.Open();
        Program.Click("PopupBtn");
        GameObject popup = Play.Obj("Popup(Clone)");
        Assert.Equal("Canvas", popup.transform.parent.name);
        Assert.True(popup.transform.localScale.x < 1);
        Program.Wait(1);
        Assert.Equal(1, popup.transform.localScale.x);

        Program.Click("StarsBtn");
        Assert.Equal(0.99f, Play.Colour("Star1", "StarsPopup(Clone)").r);
        Assert.Equal(0.99f, Play.Colour("Star2", "StarsPopup(Clone)").r);
        Assert.Equal(0.38f, Play.Colour("Star3", "StarsPopup(Clone)").r);

        Program.Click("SettingBtn");
        SpriteSwapper swapper = Play.Obj("MusicKnob").GetComponent<SpriteSwapper>();
        Program.Click("MusicBtn");
        Assert.Same(swapper.disabledSprite, swapper.GetComponent<Image>().sprite);
        Program.Click("MusicBtn");
        Assert.Same(swapper.enabledSprite, swapper.GetComponent<Image>().sprite);

        Program.Click("TransitionBtn");
        Program.Wait(0.3f);
        Assert.InRange(Play.Colour("Transition").a, 0.3f, 0.9f);
        Assert.Null(Play.Obj("GameManager"));
        Program.Wait(1);
        Assert.NotNull(Play.Obj("GameManager"));
        Assert.Null(Play.Obj("Transition"));
    }

    [Fact]
    public void MakeShadowCopiesItsObjectOnceAtItsPosition()
    {
        Play.Open();
        GameObject crate = new GameObject("Crate", typeof(make_shadow));
        crate.transform.position = new Vector3(2, 1, 0);
        // A copy that copied itself again would keep the frame from ever ending.
        Assert.True(System.Threading.Tasks.Task.Run(() => Program.Wait(0.1f)).Wait(5000));
        GameObject copy = Play.Obj("Crate(Clone)");
        Assert.Equal(new Vector3(2, 1, 0), copy.transform.position);
        Assert.Equal(2, Player.Roots().FindAll(o => o.name.StartsWith("Crate")).Count);
    }
}
