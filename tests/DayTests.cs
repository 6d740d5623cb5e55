using System.Linq;
using UnityEngine;
using Xunit;

public class DayTests
{
    [Fact]
    public void SetUpLaysTheBeltAndShowsTheListLivesAndCounts()
    {
        Play.Open();
        Program.Click("PlayBtn");
        Player.Frame();
        Game_Manager gm = Play.GM;
        Assert.InRange(gm.total_num, 16, 18);
        // The day's time comes from the day's speed, 0.85 on Day 1.
        Assert.Equal(gm.total_num * 3 / 0.85f / 1.15f, gm.GameTime);
        Assert.Equal(gm.total_num * 3, Play.Belt().Count);
        Assert.Equal("Fruits", Play.Text("ShoppingListText1"));
        Assert.Equal("Fruits", Play.Text("BuyListText", "BuyList1"));
        Assert.Equal("0 / " + Play.Belt().Count(Play.OnList), Play.Text("BuyListNumText", "BuyList1"));
        for (int i = 1; i <= 5; i++)
            Assert.Equal(1, Play.Colour("LifeSp" + i).r);
        Assert.Contains("Flurry: Level-1Start", Play.Log);
    }

    [Fact]
    public void CorrectTapCountsOnceAndTheItemFliesIntoTheCart()
    {
        Play.Open();
        Play.StartDay();
        GameObject item = Play.Next(Play.OnList);
        Play.Tap(item);
        Assert.Equal(1, Play.GM.Score);
        Assert.StartsWith("1 / ", Play.Text("BuyListNumText", "BuyList1"));
        Assert.Contains(Play.Text("FeedBackText"), new[] { "Great!", "Nice!", "Well picked!" });
        Assert.Contains("♪ right", Play.Log);
        Assert.False(item.GetComponent<BoxCollider2D>().enabled);

        Play.Tap(item);
        Assert.Equal(1, Play.GM.Score);
        Program.Wait(1);
        Assert.Equal("itempanel", item.transform.parent.name);
    }

    [Fact]
    public void WrongTapsCostLivesAndTheFifthFailsTheDay()
    {
        Play.Open();
        Play.StartDay();
        GameObject item = Play.Next(i => !Play.OnList(i));
        Play.Tap(item);
        Player.Frame();
        Assert.Equal(4, Play.GM.Life);
        Assert.Equal("Oops!", Play.Text("FeedBackText"));
        Assert.Contains("~ vibrate", Play.Log);
        Assert.NotNull(Play.Child(item, "cuowu(Clone)"));
        Assert.True(Play.Shown("ErrorTipPanel"));
        Program.Click("OkBtn");
        Play.Tap(Play.Next(i => !Play.OnList(i)));
        Assert.Equal(3, Play.GM.Life);
        Assert.False(Play.Shown("ErrorTipPanel"));

        Play.Day(i => !Play.OnList(i));
        Assert.Equal(0, Play.GM.Life);
        Assert.Equal("Please Pick Carefully", Play.Text("EndTipsText"));
        Assert.True(Play.Shown("RetryBtn"));
        Assert.False(Play.Shown("NextBtn"));
        Assert.False(PlayerPrefs.HasKey("LevelKey0"));
        Assert.Contains("Flurry: Level-1Fail", Play.Log);
    }

    [Fact]
    public void PauseStopsTheBeltAndTheTimeBarUntilResumed()
    {
        Play.Open();
        Play.StartDay();
        Program.Wait(0.5f);
        Program.Click("PauseBtn");
        Assert.True(Play.Shown("PausePanel"));
        float belt = Play.Obj("Belt").transform.position.x;
        float time = Play.Obj("GameTimeSlider").GetComponent<UnityEngine.UI.Slider>().value;
        Program.Wait(1);
        Assert.Equal(belt, Play.Obj("Belt").transform.position.x);
        Assert.Equal(time, Play.Obj("GameTimeSlider").GetComponent<UnityEngine.UI.Slider>().value);

        Program.Click("ResumeBtn");
        Program.Wait(1);
        Assert.True(Play.Obj("Belt").transform.position.x < belt);
        Assert.True(Play.Obj("GameTimeSlider").GetComponent<UnityEngine.UI.Slider>().value < time);
    }

    [Fact]
    public void DayEndsAtTheCheckoutWithTheStarsEarnedSaved()
    {
        Play.Open();
        Play.StartDay();
        Play.Day(i => Play.GM.StarNum < 2 && Play.OnList(i));
        Assert.True(Play.Obj("Belt").GetComponent<test>().is_stop);
        Assert.Equal("Day 1", Play.Text("EndLevelText"));
        Assert.Equal("Well Done!", Play.Text("EndTipsText"));
        Assert.Equal(2, Play.GM.StarNum);
        Assert.Equal(new[] { 0.99f, 0.99f, 0.38f }, new[] { 1, 2, 3 }.Select(i => Play.Colour("EndStarSp" + i).r));
        Assert.True(Play.Shown("NextBtn"));
        Assert.Equal(2, PlayerPrefs.GetInt("LevelKey0"));
        Assert.Equal(2, MainManager.LoadBestLevel());
        Assert.Contains("Flurry: Level-1Win", Play.Log);
    }

    [Fact]
    public void NextReplayAndHomeLoadTheNextDayTheSameDayAndTheMenu()
    {
        Play.Open();
        Play.StartDay();
        Play.Day(Play.OnList);
        Program.Click("NextBtn");
        Player.Frame();
        Assert.Equal(2, Play.GM.Level);

        Program.Click("StartBtn");
        Play.Day(i => !Play.OnList(i));
        Program.Click("RetryBtn");
        Player.Frame();
        Assert.Equal(2, Play.GM.Level);
        Assert.Equal(5, Play.GM.Life);

        Program.Click("StartBtn");
        Program.Click("PauseBtn");
        Program.Click("HomeBtn");
        Player.Frame();
        Assert.Equal("Day 2", Play.Text("LevelText"));
        Program.Click("LevelBtn");
        Assert.Equal("3 / 12", Play.Text("LevelListStarText"));
    }
}
