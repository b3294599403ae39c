/// <summary>
/// A bus in the catalogue: its stats (0..1 bar fills), how much each upgrade adds, the upgrade
/// levels reached and the upgrade prices.
/// </summary>
public class VehicleItem
{
    public string Id;
    /// <summary>
    /// GameManager builds PlayerPrefs keys from Name, so bus names must be unique.
    /// </summary>
    public string Name;
    public bool IsLocked;
    public int Price;
    public float Power;
    public float Suspension;
    public float Brakes;
    public float Nos;
    public float PowerUpgrade;
    public float SuspensionUpgrade;
    public float BrakesUpgrade;
    public float NosUpgrade;
    /// <summary>
    /// These levels are stored in the item only. GameManager loads no saved values for them.
    /// </summary>
    public int PowerLevel;
    public int SuspensionLevel;
    public int BrakesLevel;
    public int NosLevel;
    public int PowerUpgradePrice;
    public int SuspensionUpgradePrice;
    public int BrakesUpgradePrice;
    public int NosUpgradePrice;

    /// <summary>
    /// All arguments are positional and many share a type, so swapping two of them still compiles.
    /// The order is stats, upgrade steps, levels, then prices.
    /// </summary>
    public VehicleItem(string id, string name, bool isLocked, int price, float power, float suspension, float brakes, float nos,
        float powerUpgrade, float suspensionUpgrade, float brakesUpgrade, float nosUpgrade,
        int powerLevel, int suspensionLevel, int brakesLevel, int nosLevel,
        int powerUpgradePrice, int suspensionUpgradePrice, int brakesUpgradePrice, int nosUpgradePrice)
    {
        Id = id;
        Name = name;
        IsLocked = isLocked;
        Price = price;
        Power = power;
        Suspension = suspension;
        Brakes = brakes;
        Nos = nos;
        PowerUpgrade = powerUpgrade;
        SuspensionUpgrade = suspensionUpgrade;
        BrakesUpgrade = brakesUpgrade;
        NosUpgrade = nosUpgrade;
        PowerLevel = powerLevel;
        SuspensionLevel = suspensionLevel;
        BrakesLevel = brakesLevel;
        NosLevel = nosLevel;
        PowerUpgradePrice = powerUpgradePrice;
        SuspensionUpgradePrice = suspensionUpgradePrice;
        BrakesUpgradePrice = brakesUpgradePrice;
        NosUpgradePrice = nosUpgradePrice;
    }
}

/// <summary>
/// Holds only identity, lock and price.
/// </summary>
public class BikerItem
{
    public string Id;
    public string Name;
    public bool IsLocked;
    public int Price;

    public BikerItem(string id, string name, bool isLocked, int price)
    {
        Id = id;
        Name = name;
        IsLocked = isLocked;
        Price = price;
    }
}

/// <summary>
/// Same shape as BikerItem: identity, lock and price.
/// </summary>
public class CustomizationItem
{
    public string Id;
    public string Name;
    public bool IsLocked;
    public int Price;

    public CustomizationItem(string id, string name, bool isLocked, int price)
    {
        Id = id;
        Name = name;
        IsLocked = isLocked;
        Price = price;
    }
}

/// <summary>
/// A track level: Id counts from 1; the stars earned, the time the level allows (seconds) and the
/// coins its completion pays.
/// </summary>
public class LevelItem
{
    public string Id;
    /// <summary>
    /// GameManager keys saved locks and stars as Name plus a tag. Two levels with the same name,
    /// even in different lists, would share saved values.
    /// </summary>
    public string Name;
    public bool IsLocked;
    /// <summary>
    /// The catalogue value is only the default; GameManager replaces it with the saved count.
    /// </summary>
    public int EarnedStars;
    public int Time;
    public int MaxReward;

    public LevelItem(string id, string name, bool isLocked, int earnedStars, int time, int maxReward)
    {
        Id = id;
        Name = name;
        IsLocked = isLocked;
        EarnedStars = earnedStars;
        Time = time;
        MaxReward = maxReward;
    }
}
