/*
 * Drives a level from the main menu through text commands and checks the scene, bus, finish, fail,
 * checkpoint and in-play buttons. Each test starts at the main menu, and Play picks a level and
 * loads it before the asserts run.
 */
using UnityEngine;
using Xunit;

public class GamePlayTests : GameTest
{
    public GamePlayTests() => ToMainMenu();

    /// <summary>
    /// Selects the level on the menu, presses play and waits a tenth of a second before the asserts
    /// read the bus and level objects.
    /// </summary>
    void Play(int level) => Run("MainMenu.OnLevelButtonClick " + level, "MainMenu.OnLevelSelectionPlayButtonClicked", "wait 0.1");

    static Vector3 BusPosition => Player.Instance.transform.position;

    [Fact]
    public void the_level_and_bus_start_with_the_level_sky_light_and_rain()
    {
        Play(1);
        Assert.True(Find("Level1").activeSelf);
        Assert.False(Find("Level3").activeSelf);
        Assert.Same(Find("Bus1"), Player.Instance.gameObject);
        Assert.Null(Player.Instance.transform.parent);
        Assert.Equal(Find("StartPosition1").transform.position, BusPosition);
        Assert.Same(Find("StartPosition1"), Player.Instance.RespawnPoint);
        Assert.Equal("Sky1", RenderSettings.skybox.name);
        Assert.Equal(1.2f, Find("Directional Light").GetComponent<Light>().intensity);
        Assert.False(Player.Instance.Rain.activeSelf);
        Assert.Same(SoundManager.Instance.GameSound, Find("Engine Sound").GetComponent<AudioSource>().outputAudioMixerGroup);

        // The garage button leads through the loading scene, which takes about five seconds to
        // reach the main menu; the right arrow and UpdateSelectedBusIndex(1) then make Bus2 the
        // bus that level 3 spawns.
        Run("PlayUI.OnGarageButtonClick", "wait 5.1", "MainMenu.OnRightArrowButtonClicked");
        GameManager.Instance.UpdateSelectedBusIndex(1);
        Play(3);
        Assert.Same(Find("Bus2"), Player.Instance.gameObject);
        Assert.Equal(Find("StartPosition3").transform.position, BusPosition);
        Assert.Equal("Sky3", RenderSettings.skybox.name);
        Assert.True(Player.Instance.Rain.activeSelf);
        Assert.True(Find("LevelManager").GetComponent<AudioSource>().isPlaying);
        // The level 3 light is asserted only after half a second of play, unlike level 1's, which
        // matches at once.
        Run("wait 0.5");
        Assert.Equal(1.3f, Find("Directional Light").GetComponent<Light>().intensity);
    }

    [Fact]
    public void the_finish_pays_saves_stars_and_unlocks_the_next_level_once()
    {
        Play(1);
        // Entering the trigger tagged LevelComplete ends the level: 1100 coins are the 100 start
        // coins plus level 1's 1000 reward, the same 1000 later shown as CashEarnedText.
        Run("enter LevelComplete");
        Assert.True(Find("EndPointCamera").activeSelf);
        Assert.False(Find("Main Camera").activeSelf);
        Assert.Equal("Success", SoundManager.Instance.SoundEffects.LastOneShot.name);
        Assert.Equal(1100, PlayerPrefs.GetInt(GameUtils.TAG_CURRENCY));
        Assert.Equal(3, PlayerPrefs.GetInt("Level1" + GameUtils.TAG_EARNED_STARS));
        Assert.False((GameManager.Instance.ImpossibleTracksLevelsDataList[1] as LevelItem).IsLocked);
        Assert.Equal(0, PlayerPrefs.GetInt("Level2" + GameUtils.TAG_IS_LOCKED));
        Assert.Equal(1, PlayerPrefs.GetInt(GameUtils.PLAYED_LEVELS));
        // The complete panel must stay hidden 2.9 seconds after the finish and be shown by 3.1.
        Run("wait 2.9");
        Assert.False(Find("LevelCompletePanel").activeSelf);
        Run("wait 0.2");
        Assert.True(Find("LevelCompletePanel").activeSelf);
        Assert.Equal("1000", Text("CashEarnedText"));
        // An ad is printed within a second of the panel, and a second later time runs at half
        // speed.
        Assert.Contains("[ad]", Run("wait 1"));
        Run("wait 1");
        Assert.Equal(0.5f, Time.timeScale);

        // A replay pays again but does not count the unlock twice; entering again does nothing.
        Run("enter LevelComplete", "PlayUI.OnReplayButtonClick", "enter LevelComplete");
        // 2100 is 1100 plus a second 1000 reward, while PLAYED_LEVELS stays at 1.
        Assert.Equal(2100, GameManager.Instance.Currency);
        Assert.Equal(1, PlayerPrefs.GetInt(GameUtils.PLAYED_LEVELS));
    }

    [Fact]
    public void the_last_level_has_no_next_level_to_unlock()
    {
        // Level 20 is the last of the 20, so the finish prints "20NextLevel", pays 5000 on top of
        // 100 for 5100 and leaves PLAYED_LEVELS at 0.
        Play(20);
        Assert.Contains("20NextLevel", Run("enter LevelComplete"));
        Assert.Equal(5100, GameManager.Instance.Currency);
        Assert.Equal(0, PlayerPrefs.GetInt(GameUtils.PLAYED_LEVELS));
    }

    [Fact]
    public void a_fail_freezes_the_bus_and_a_rewarded_video_revives_it()
    {
        Play(2);
        // A fail makes the bus Rigidbody kinematic and counts one game over; an interstitial
        // follows within a second and time stops a second after that.
        Run("enter GameOver");
        Assert.True(Player.Instance.GetComponent<Rigidbody>().isKinematic);
        Assert.True(Find("LevelFailPanel").activeSelf);
        Assert.False(Find("PlayPanel").activeSelf);
        Assert.Equal("Failure", SoundManager.Instance.SoundEffects.LastOneShot.name);
        Assert.Equal(1, PlayerPrefs.GetInt(GameUtils.TOTAL_GAME_OVERS));
        Assert.Contains("[ad] interstitial", Run("wait 1"));
        Run("wait 1");
        Assert.Equal(0, Time.timeScale);

        // The rewarded video revives the bus: the panels swap back, time and physics resume, and
        // with no checkpoint taken it is placed 4 units above StartPosition2.
        Assert.Contains("[ad] rewarded video", Run("PlayUI.OnLevelFailWatchAdClick"));
        Run("wait 1");
        Assert.False(Find("LevelFailPanel").activeSelf);
        Assert.True(Find("PlayPanel").activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Player.Instance.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(Find("StartPosition2").transform.position + new Vector3(0, 4, 0), BusPosition);
        Assert.False(GameManager.Instance.IsGameEnded);
    }

    [Fact]
    public void a_checkpoint_is_taken_once_and_the_respawn_button_lifts_the_bus_above_it()
    {
        Play(1);
        // The first entry prints the checkpoint's name and disables its BoxCollider, so a second
        // entry finds no active trigger and prints an error instead.
        Assert.Contains("RespawnPoint", Run("enter RespawnPoint"));
        Assert.Same(Find("RespawnPoint"), Player.Instance.RespawnPoint);
        Assert.False(Find("RespawnPoint").GetComponent<BoxCollider>().enabled);
        Assert.Contains("[error] no bus or no active trigger tagged RespawnPoint", Run("enter RespawnPoint"));
        Run("PlayUI.OnRespawnButtonClick");
        Assert.Equal(Find("RespawnPoint").transform.position + new Vector3(0, 4, 0), BusPosition);
    }

    [Fact]
    public void pause_resume_replay_garage_and_next_level()
    {
        Play(1);
        Run("PlayUI.OnPauseButtonClick");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Find("PausePanel").activeSelf);
        Run("PlayUI.OnResumeButtonClick");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Find("PausePanel").activeSelf);
        Assert.True(Find("PlayPanel").activeSelf);
        Run("PlayUI.OnPauseButtonClick");
        // Replay from the pause reloads GamePlay with time back at 1, and the garage button loads
        // the Loading scene and sets IsNextLevelClick before the main menu follows.
        Assert.Contains("[scene] GamePlay", Run("PlayUI.OnReplayButtonClick"));
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("[scene] Loading", Run("PlayUI.OnGarageButtonClick"));
        Assert.True(GameManager.Instance.IsNextLevelClick);
        Assert.Contains("[scene] MainMenu", Run("wait 5.1"));
        Play(1);
        Assert.Contains("[scene] MainMenu", Run("PlayUI.OnNextLevelButtonClick"));
    }

    [Fact]
    public void headlights_camera_controls_and_horn_toggle()
    {
        Play(1);
        Run("PlayUI.OnHeadlightsButtonClicked");
        Assert.True(Player.Instance.Headlights.activeSelf);
        Assert.True(Find("HeadLightOnGlow").activeSelf);
        Run("PlayUI.OnChangeCameraButtonClicked");
        Assert.True(Player.Instance.FpsCamera.activeSelf);
        Assert.False(Find("Main Camera").activeSelf);
        Run("PlayUI.ChangeControls");
        Assert.Equal(RCC_Settings.MobileController.SteeringWheel, RCC_Settings.Instance.mobileController);
        Assert.True(Find("ArrowImage").activeSelf);
        // Pressing the three toggles again turns the headlights off, returns to the main camera
        // and switches back to touch-screen steering.
        Run("PlayUI.OnHeadlightsButtonClicked", "PlayUI.OnChangeCameraButtonClicked", "PlayUI.ChangeControls");
        Assert.False(Player.Instance.Headlights.activeSelf);
        Assert.True(Find("Main Camera").activeSelf);
        Assert.Equal(RCC_Settings.MobileController.TouchScreen, RCC_Settings.Instance.mobileController);
        Assert.True(Find("SteerImage").activeSelf);

        // The horn's AudioSource plays only while the button is held.
        Run("Horn.OnPointerDown");
        Assert.True(Find("Horn").GetComponent<AudioSource>().isPlaying);
        Run("Horn.OnPointerUp");
        Assert.False(Find("Horn").GetComponent<AudioSource>().isPlaying);
    }
}
