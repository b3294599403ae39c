/*
 * Checks that GameManager builds the bus and level catalogues on start, then that locks, earned
 * stars, coins and the selected bus are read back from saved prefs after a restart.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CatalogueTests : GameTest
{
    [Fact]
    public void GameManager_holds_the_catalogues_with_saved_locks_and_stars()
    {
        GameManager game = GameManager.Instance;
        Assert.Equal(3, game.BusesDataList.Count);
        Assert.Equal(20, game.ImpossibleTracksLevelsDataList.Count);
        Assert.Equal(10, game.OffroadTracksLevelsDataList.Count);
        Assert.Equal(GameUtils.START_CURRENCY, game.Currency);
        Assert.Equal("Bus1", game.SelectedBus.Name);
        Assert.True((game.ImpossibleTracksLevelsDataList[1] as LevelItem).IsLocked);

        // Level names count from 1 while the lists count from 0: "Level2" unlocks list index 1 and
        // "Level1" stars land on index 0, while SELECTED_BIKE 1 selects Bus2. Restart saves these
        // to the test's prefs file so the new start reads them.
        PlayerPrefs.SetInt("Bus2" + GameUtils.TAG_IS_LOCKED, 0);
        PlayerPrefs.SetInt("Level2" + GameUtils.TAG_IS_LOCKED, 0);
        PlayerPrefs.SetInt("Level1" + GameUtils.TAG_EARNED_STARS, 3);
        PlayerPrefs.SetInt(GameUtils.TAG_CURRENCY, 40);
        PlayerPrefs.SetInt(GameUtils.SELECTED_BIKE, 1);
        Restart();

        game = GameManager.Instance;
        Assert.False((game.BusesDataList[1] as VehicleItem).IsLocked);
        Assert.True((game.BusesDataList[2] as VehicleItem).IsLocked);
        Assert.False((game.ImpossibleTracksLevelsDataList[1] as LevelItem).IsLocked);
        Assert.Equal(3, (game.ImpossibleTracksLevelsDataList[0] as LevelItem).EarnedStars);
        Assert.Equal(40, game.Currency);
        Assert.Equal(1, game.SelectedBusIndex);
        Assert.Equal(1000, game.ImpossibleTracksLevelsDataList.Cast<LevelItem>().First().MaxReward);
    }
}
