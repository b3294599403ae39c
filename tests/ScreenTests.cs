/*
 * Tests that drive the running game through the GameTest helpers and check the results on scene
 * objects found by path. Each fact covers one area: level selection in the main menu, the orbiting
 * menu camera, a scaling trigger zone, and the network encoding of a vehicle transform.
 * Level-selection state is seeded through PlayerPrefs and GameManager.Instance before the menu is
 * restarted or reloaded.
 */
using UnityEngine;
using UnityEngine.Networking;
using Xunit;

public class ScreenTests : GameTest
{
    /// <summary>
    /// Reads activeSelf, the object's own flag, so an object under an inactive parent still counts
    /// as active here.
    /// </summary>
    static bool Active(string name) => Find(name).activeSelf;

    [Fact]
    public void level_selection_shows_the_list_of_the_mode_and_selects_and_plays()
    {
        // Saved progress is set before Restart, and the asserts below expect it: Level2 unlocked,
        // three stars on Level1, and quality level 2.
        PlayerPrefs.SetInt("Level2" + GameUtils.TAG_IS_LOCKED, 0);
        PlayerPrefs.SetInt("Level1" + GameUtils.TAG_EARNED_STARS, 3);
        PlayerPrefs.SetInt("OffLevel2" + GameUtils.TAG_IS_LOCKED, 0);
        PlayerPrefs.SetInt(GameUtils.QUALITY_LEVEL, 2);
        Restart();
        Run("wait 5.1");
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Assert.True(Find("Level2").GetComponent<UnityEngine.UI.Button>().interactable);
        Assert.False(Active("Level2/Lock"));
        Assert.True(Active("Level1/StarBase/Star3"));
        Assert.False(Active("Level2/StarBase/Star1"));
        Assert.True(Active("LevelGlow2"));
        Assert.False(Active("OffroadTrackLevels"));
        // The argument 1 selects the level whose Id is "1", so the glow moves from Level2 to
        // Level1.
        Run("LevelSelection.OnLevelButtonClick 1");
        Assert.True(Active("LevelGlow1"));
        Assert.False(Active("LevelGlow2"));
        Assert.Equal("1", GameManager.Instance.SelectedImpossibleTrackLevel.Id);

        // The offroad flag is set before the scene reloads, and the reloaded menu is expected to
        // show the offroad list with OffLevel2, unlocked above, already selected.
        GameManager.Instance.IsOffroadLevel = true;
        Engine.LoadScene("MainMenu");
        Assert.True(Active("OffroadTrackLevels"));
        Assert.False(Active("ImpossibleTrackLevels"));
        Assert.True(Active("OffroadLevelGlow2"));
        Assert.True(Active("OffroadLevel1/StarBase/Star3"));
        Assert.Equal("OffLevel2", GameManager.Instance.SelectedOffroadTrackLevel.Name);
        Run("LevelSelection.OnOffroadLevelButtonClick 1");
        Assert.True(Active("OffroadLevelGlow1"));

        Run("LevelSelection.OnBackButtonClicked");
        Assert.False(Active("LevelsPanel"));
        Assert.True(Active("ModeSelectionPanel"));
        // Right after going back, the panel is still scaling up: below 0.5 at first, then exactly
        // 1 after 0.2 seconds.
        Assert.InRange(Find("ModeSelectionPanel").transform.localScale.x, 0, 0.5f);
        Run("wait 0.2");
        Assert.Equal(1, Find("ModeSelectionPanel").transform.localScale.x);
        // The reverse call shrinks the panel to scale 0 and then deactivates it.
        Run("MainSceneManager.SetActiveFalseWithScale ModeSelectionPanel");
        Run("wait 0.2");
        Assert.False(Active("ModeSelectionPanel"));
        Assert.Equal(0, Find("ModeSelectionPanel").transform.localScale.x);

        Find("LevelSelectionScreen/EarnedCashNotification").transform.localPosition = new Vector3(0, 300, 0);
        MainSceneManager.Instance.MsgStartPoint.localPosition = new Vector3(0, 900, 0);
        // HideNotifications is expected to move the notification from y 300 to the start point's y
        // of 900.
        MainSceneManager.Instance.HideNotifications();
        Assert.Equal(900, Find("LevelSelectionScreen/EarnedCashNotification").transform.localPosition.y);

        // The back button hid LevelsPanel, so it is turned on again before Play, which should load
        // GamePlay.
        Find("LevelsPanel").SetActive(true);
        Assert.Contains("[scene] GamePlay", Run("LevelSelection.OnPlayButtonClick"));
    }

    [Fact]
    public void the_camera_orbits_the_bus_faster_while_dragged_and_zooms_in()
    {
        ToMainMenu();
        Transform camera = Camera.main.transform;
        // The orbit keeps the camera's distance from the origin fixed to 3 decimals, while the
        // idle movement over one second stays between 0.01 and 1.
        float distance = camera.position.magnitude;
        Vector3 start = camera.position;
        Run("wait 1");
        float idle = (camera.position - start).magnitude;
        Assert.InRange(idle, 0.01f, 1f);
        Assert.Equal(distance, camera.position.magnitude, 3);

        start = camera.position;
        // While dragging, the camera moves more than five times the idle amount and the field of
        // view narrows to 50–57. After release, it returns to 59–60 within five seconds.
        Run("mouse 2", "wait 1");
        Assert.True((camera.position - start).magnitude > 5 * idle);
        Assert.InRange(Camera.main.fieldOfView, 50, 57);
        Assert.Equal(distance, camera.position.magnitude, 3);
        Run("mouse", "wait 5");
        Assert.InRange(Camera.main.fieldOfView, 59, 60);
    }

    [Fact]
    public void a_scaling_zone_sets_the_entering_object_scale()
    {
        GameObject zone = new GameObject("Zone");
        zone.AddComponent<LevelScaling>().ScaleValue = 2f;
        GameObject ball = new GameObject("Ball", typeof(Collider2D));
        ball.AddComponent<ScaleEffect>();
        // The trigger sets LerpValue to 2 at once. The scale then eases toward it: between 1.1 and
        // 1.99 after 0.1 seconds, and 2 within two decimals after 3 seconds.
        Engine.SendMessage(zone, "OnTriggerEnter2D", ball.GetComponent<Collider2D>());
        Assert.Equal(2f, ball.GetComponent<ScaleEffect>().LerpValue);
        Run("wait 0.1");
        Assert.InRange(ball.transform.localScale.x, 1.1f, 1.99f);
        Run("wait 3");
        Assert.Equal(2f, ball.transform.localScale.x, 2);
    }

    [Fact]
    public void a_vehicle_transform_travels_as_52_bytes_and_back()
    {
        VehicleTransform item = new VehicleTransform
        {
            position = new Vector3(1, 2, 3),
            rotation = new Quaternion(0.1f, 0.2f, 0.3f, 0.9f),
            rigidLinearVelocity = new Vector3(4, 5, 6),
            rigidAngularVelocity = new Vector3(-7, 8, -9),
        };
        RCC_UNetNetwork.SyncListVehicleTransform list = new RCC_UNetNetwork.SyncListVehicleTransform();
        NetworkWriter writer = new NetworkWriter();
        list.SerializeItem(writer, item);
        byte[] bytes = writer.ToArray();
        // 52 bytes matches 13 four-byte floats: 3 for position, 4 for rotation, and 3 for each
        // velocity.
        Assert.Equal(52, bytes.Length);
        Assert.Equal(item, list.DeserializeItem(new NetworkReader(bytes)));
    }
}
