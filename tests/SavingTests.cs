using UnityEngine;
using Xunit;

public class SavingTests
{
    [Fact]
    public void BestDayRisesOnlyWhenTheBestDayIsWon()
    {
        PlayerPrefs.DeleteAll();
        Assert.Equal(1, MainManager.LoadBestLevel());
        MainManager.SaveBestLevel(1);
        Assert.Equal(2, MainManager.LoadBestLevel());
        MainManager.SaveBestLevel(1);
        Assert.Equal(2, MainManager.LoadBestLevel());
    }
}
