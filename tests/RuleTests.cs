using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests
{
    [Fact]
    public void StarsFollowTheShareOfCorrectItemsAndRowsTurnGreenWhenFilled()
    {
        Play.Open();
        Play.StartDay();
        Game_Manager gm = Play.GM;
        var seen = new List<(float share, int stars, bool filled, float green)>();
        Play.Day(item =>
        {
            seen.Add((gm.Score / gm.TotalScore, gm.StarNum, gm.SwitchItemNum[0] >= gm.ItemNum[0], Play.Colour("BuyList1").g));
            return Play.OnList(item);
        });
        foreach (var (share, stars, filled, green) in seen)
        {
            Assert.Equal(share >= 0.9f ? 3 : share >= 0.7f ? 2 : share >= 0.5f ? 1 : 0, stars);
            Assert.Equal(filled ? 0.53f : 0, green);
        }
        Assert.Equal(3, gm.StarNum);
    }

    [Fact]
    public void RunningOutOfLivesClearsTheStarsEarned()
    {
        Play.Open();
        Play.StartDay();
        Play.Day(i => Play.GM.StarNum == 0 ? Play.OnList(i) : !Play.OnList(i));
        Assert.Equal(0, Play.GM.Life);
        Assert.Equal(0, Play.GM.StarNum);
        Assert.Equal("Please Pick Carefully", Play.Text("EndTipsText"));
        Assert.Equal(0.38f, Play.Colour("EndStarSp1").r);
    }

    [Fact]
    public void WinningAnEarlierDayWithFewerStarsKeepsTheSavedStarsAndBestDay()
    {
        Play.Open(("BestLevel", 3), ("LevelKey0", 2));
        Program.Click("LevelBtn");
        Play.StartDay("Day1");
        Play.Day(i => Play.GM.StarNum == 0 && Play.OnList(i));
        Assert.Equal("Well Done!", Play.Text("EndTipsText"));
        Assert.Equal(1, Play.GM.StarNum);
        Assert.Equal(2, PlayerPrefs.GetInt("LevelKey0"));
        Assert.Equal(3, MainManager.LoadBestLevel());
    }

    [Fact]
    public void ErrorTipShowsOnceADayAndThreeTimesInAll()
    {
        Play.Open(("ErrorTip", 2));
        Play.StartDay();
        Play.Tap(Play.Next(i => !Play.OnList(i)));
        Assert.True(Play.Shown("ErrorTipPanel"));
        Assert.Equal(3, PlayerPrefs.GetInt("ErrorTip"));
        Play.Day(i => !Play.OnList(i));

        Program.Click("RetryBtn");
        Player.Frame();
        Program.Click("StartBtn");
        Play.Tap(Play.Next(i => !Play.OnList(i)));
        Assert.Equal(4, Play.GM.Life);
        Assert.False(Play.Shown("ErrorTipPanel"));
    }

    [Fact]
    public void SetUpShowsARowForEachConditionAndSortsEveryPrefabOnce()
    {
        var rows = new Dictionary<string, string[]>
        {
            ["Day1"] = new[] { "Fruits" },
            ["Day2"] = new[] { "Red", "Drinks" },
            ["Day3"] = new[] { "Vegetables", "Meat", "Fish" },
        };
        foreach (var (day, names) in rows)
        {
            Play.Open(("BestLevel", 3));
            Program.Click("LevelBtn");
            Program.Click(day);
            Player.Frame();
            for (int row = 1; row <= 3; row++)
            {
                Assert.Equal(row <= names.Length, Play.Shown("BuyList" + row));
                Assert.Equal(row <= names.Length, Play.Shown("ShoppingListText" + row));
                if (row <= names.Length)
                    Assert.Equal(names[row - 1], Play.Text("BuyListText", "BuyList" + row));
            }

            level_design ld = Play.GM.ld;
            GameObject[] prefabs = ItemPrefabs.Instant.ItemPrefab;
            Assert.Equal(prefabs.Length, ld.temper_item_true.Length + ld.temper_item_false.Length);
            Assert.Equal(prefabs.OrderBy(p => p.name), ld.temper_item_true.Concat(ld.temper_item_false).OrderBy(p => p.name));
            Assert.All(ld.temper_item_true, p => Assert.True(Play.OnList(p)));
            Assert.All(ld.temper_item_false, p => Assert.False(Play.OnList(p)));
        }
    }

    [Fact]
    public void ShadowsFollowTheirItemsAndClearBelowTheLine()
    {
        Play.Open();
        Play.StartDay();
        Program.Wait(1);
        foreach (GameObject item in Play.Belt())
        {
            Vector3 at = item.transform.position;
            Transform shade = Play.Child(item, "Shadow").transform;
            Assert.Equal(at.x * 1.03f + 0.038f, shade.position.x, 3);
            Assert.Equal(at.y * 1.05f, shade.position.y, 3);
            Assert.Equal(at.y < -0.7f ? 0 : 0.28f, shade.GetComponent<SpriteRenderer>().color.a);
        }
    }

    [Fact]
    public void SwitchesOffSilenceSoundsAndVibration()
    {
        Play.Open(("Effect", 1));
        Play.StartDay();
        Play.Tap(Play.Next(Play.OnList));
        Assert.False(Play.Obj("BGM").GetComponent<AudioSource>().enabled);
        Assert.False(GameObject.Find("SoundManager").GetComponent<AudioSource>().enabled);
        Assert.DoesNotContain("♪ right", Play.Log);

        Play.Open(("Music", 1));
        Play.StartDay();
        Play.Tap(Play.Next(Play.OnList));
        Assert.Equal(1, Play.GM.Score);
        Assert.DoesNotContain("♪ right", Play.Log);

        Play.Open(("Vibrate", 1));
        Play.StartDay();
        Play.Tap(Play.Next(i => !Play.OnList(i)));
        Assert.Equal(4, Play.GM.Life);
        Assert.DoesNotContain("~ vibrate", Play.Log);
    }
}
