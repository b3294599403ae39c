using UnityEngine;

//  GameUtils class used for general values
public static class GameUtils
{
    /// <summary>
    /// Each string below is a storage key; changing one leaves values saved under the old string
    /// unreachable.
    /// </summary>
    public const string GAMESTATUS = "GameStatus"; //  stores gameStatus(Running,  Stopped etc)
    public const string PLAYER_CONTROL = "PlayerControl";
    public const string TAG_CURRENCY = "Curreny"; //  stores currency player have

    //  selecting purchased and un-purchased bikes and bikers and selected flags ands led color
    public const string SELECTED_BIKE = "SelectedBike";
    public const string SELECTED_BIKER = "SelectedBiker";
    public const string SELECTED_FLAG = "SelectedFlag";
    public const string SELECTED_LED = "SelectedLed";
    public const string USE_HELMET = "UseHelmet";
    public const string USE_LED = "UseLed";
    public const string USE_FLAG = "UseFlag";
    public const string NUM_PLATE_TEXT = "NumberPlateText";

    //   general showing progress bars and their upgrade contants
    public const string BIKE_POWER = "BikeSpeed";
    public const string BIKE_BRAKES = "BikeBrakes";
    public const string BIKE_SUSPENSION = "BikeSuspension";
    public const string BIKE_NOS = "BikeNos";
    public const string POWER_LEVEL = "PowerLevel";
    public const string SUSPENSION_LEVEL = "SuspensionLevel";
    public const string BRAKE_LEVEL = "BrakeLevel";
    public const string NOS_LEVEL = "NosLevel";

    //   sound settings
    public const string SOUND_VOLUME = "SoundVolume";
    public const string BIKE_SOUND = "BikeSound";


    //  graphics settings
    public const string QUALITY_LEVEL = "QualityLevel";

    //  watching ads
    public const string ADS_STATUS = "AdsStatus";
    /// <summary>
    /// Reward and starting grant are both 100, so one watched video doubles a fresh balance to 200.
    /// </summary>
    public const int VIDEO_AD_REWARD = 100;

    public const int START_CURRENCY = 100;
    public const string TAG_IS_LOCKED = "IsLocked";

    //  stars earned per level
    public const string TAG_EARNED_STARS = "EarnedStars";
    public const int MAX_STARS_TO_EARN = 3;

    //  informations about this game 
    public const string GAME_START_COUNT = "GameStartCount";
    /// <summary>
    /// Underscore-prefixed key strings; keep them unchanged so stored statistics still match.
    /// </summary>
    public const string TOTAL_GAME_OVERS = "_totalGameOvers";
    public const string PLAYED_LEVELS = "_playedLevels";
    public const string TOTAL_TIME_IN_GAME = "_totalTimeInGame";
    public const string TOTAL_BIKES = "_TotalBikes";
}
