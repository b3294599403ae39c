/*
 * Keeps one GameManager for the whole run. The Instance getter creates one on first use, and Awake
 * registers the first one, keeps it across scene loads and loads the data, while a later copy
 * destroys itself. LoadData takes the catalogues from DataProvider and lays the saved lock, star,
 * currency and bus values over them. Each update method writes to PlayerPrefs and saves at once.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Lazy singleton holding the catalogues, their saved locks and stars, the currency and the
/// player's choices; it survives scene loads.
/// </summary>
public class GameManager : MonoBehaviour
{
    private static GameManager instance;
    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject("GameManager").AddComponent<GameManager>();
            }
            return instance;
        }
    }

    public ArrayList BusesDataList;
    public ArrayList ImpossibleTracksLevelsDataList;
    public ArrayList OffroadTracksLevelsDataList;
    public VehicleItem SelectedBus;
    public LevelItem SelectedImpossibleTrackLevel;
    public LevelItem SelectedOffroadTrackLevel;
    public int Currency;
    public int SelectedBusIndex;
    public int rewardedVideoCount;
    public bool IsCurrencyUpdated;
    public bool IsGameEnded;
    public bool IsNextLevelClick;
    public bool IsOffroadLevel;

    void Awake()
    {
        // The engine's bool test also treats a destroyed instance as absent.
        if (instance)
        {
            DestroyImmediate(gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
            LoadData();
        }
    }

    /// <summary>
    /// Reads the catalogues and applies what was saved over their defaults.
    /// </summary>
    void LoadData()
    {
        BusesDataList = DataProvider.GetVehiclesDataList();
        foreach (VehicleItem bus in BusesDataList)
        {
            // The catalogue value is the default, so an unsaved bus keeps it. A saved 1 locks the
            // bus and any other saved number unlocks it.
            bus.IsLocked = PlayerPrefs.GetInt(bus.Name + GameUtils.TAG_IS_LOCKED, bus.IsLocked ? 1 : 0) == 1;
        }
        ImpossibleTracksLevelsDataList = LoadLevels(DataProvider.GetImpossibleTracksLevelsDataList());
        OffroadTracksLevelsDataList = LoadLevels(DataProvider.GetOffroadTracksLevelsDataList());

        // On the first run the currency is seeded with START_CURRENCY.
        if (!PlayerPrefs.HasKey(GameUtils.TAG_CURRENCY))
        {
            PlayerPrefs.SetInt(GameUtils.TAG_CURRENCY, GameUtils.START_CURRENCY);
        }
        Currency = PlayerPrefs.GetInt(GameUtils.TAG_CURRENCY);
        SelectedBusIndex = PlayerPrefs.GetInt(GameUtils.SELECTED_BIKE, 0);
        // The saved index must lie within BusesDataList. Index 0 is used when nothing is saved.
        SelectedBus = BusesDataList[SelectedBusIndex] as VehicleItem;
    }

    ArrayList LoadLevels(ArrayList levels)
    {
        foreach (LevelItem level in levels)
        {
            level.IsLocked = PlayerPrefs.GetInt(level.Name + GameUtils.TAG_IS_LOCKED, level.IsLocked ? 1 : 0) == 1;
            level.EarnedStars = PlayerPrefs.GetInt(level.Name + GameUtils.TAG_EARNED_STARS, level.EarnedStars);
        }
        return levels;
    }

    /// <summary>
    /// Adds delta (negative to spend), saves it and flags the change for the coin labels.
    /// </summary>
    public void UpdateCurrencyStatus(int delta)
    {
        // There is no lower bound, so callers must check the balance before spending.
        Currency += delta;
        PlayerPrefs.SetInt(GameUtils.TAG_CURRENCY, Currency);
        PlayerPrefs.Save();
        IsCurrencyUpdated = true;
    }

    public void UpdateSelectedBusIndex(int index)
    {
        SelectedBusIndex = index;
        PlayerPrefs.SetInt(GameUtils.SELECTED_BIKE, index);
        PlayerPrefs.Save();
    }

    public void UpdateTotalBuses()
    {
        AddOne(GameUtils.TOTAL_BIKES);
    }

    public void UpdateTotalGameOvers()
    {
        AddOne(GameUtils.TOTAL_GAME_OVERS);
    }

    public void UpdatePlayedLevels()
    {
        AddOne(GameUtils.PLAYED_LEVELS);
    }

    void AddOne(string key)
    {
        // A missing key reads as 0, so the first call stores 1.
        PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key) + 1);
        PlayerPrefs.Save();
    }
}
