/*
 * Sets up the gameplay scene on Awake from GameManager's choices. It activates the chosen level,
 * moves the chosen bus to that level's start marker and makes that marker the respawn point. It
 * then picks the skybox and light, starting a looping rain effect on some levels.
 */
using System.Collections;
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public static LevelManager Instance;
    public GameObject MainCamera;
    public GameObject RespawnButton;
    public GameObject[] Levels;
    public GameObject[] LevelStartPositions;
    public GameObject[] Buses;
    [HideInInspector]
    public GameObject CurrentActivePlayer;

    public Material Sky1, Sky2, Sky3;
    public Light DirectionalLight;

    int SelectedLevel;
    int SelectedBus;
    int CurrentCP;
    int TotalCheckpoints;


    private void Awake()
    {
        Instance = this;
        // SetLevel must run first, because SetBus reads SelectedLevel to pick the start marker.
        SetLevel();
        SetBus();
    }
    private void SetLevel()
    {
        // Level Ids count from 1, so Id "1" selects Levels[0]; Levels and LevelStartPositions
        // share this index.
        SelectedLevel = System.Convert.ToInt32(GameManager.Instance.SelectedImpossibleTrackLevel.Id)-1;
        Levels[SelectedLevel].SetActive(true);

    }

    private void SetBus()
    {
        SelectedBus = GameManager.Instance.SelectedBusIndex;
        Buses[SelectedBus].SetActive(true);
        Buses[SelectedBus].transform.position = LevelStartPositions[SelectedLevel].transform.position;
        Buses[SelectedBus].transform.rotation = LevelStartPositions[SelectedLevel].transform.rotation;
        Player.Instance.RespawnPoint = LevelStartPositions[SelectedLevel];
        SetSky(SelectedLevel);
        RespawnButton.SetActive(true);
        MainCamera.SetActive(true);
    }

    void SetSky(int i)
    {
        // The index groups repeat every three up to 19: for example, 4 gives Sky2 and 5 gives Sky3
        // with rain. An index above 19 changes nothing.
        if(i == 0 || i == 3 || i == 6 || i == 9 || i == 12 || i == 15 || i == 18)
        {
            RenderSettings.skybox = Sky1;
            DirectionalLight.intensity = 1.2f;
        }
        else if(i == 1 || i == 4 || i == 7 || i == 10 || i == 13 || i == 16 || i == 19)
        {
            RenderSettings.skybox = Sky2;
            DirectionalLight.intensity = .5f;
        }
        else if(i == 2 || i == 5 || i == 8 || i == 11 || i == 14 || i == 17)
        {
            RenderSettings.skybox = Sky3;
            DirectionalLight.intensity = .5f;
            Player.Instance.Rain.SetActive(true);
            StartCoroutine("RainEffect");
        }
    }

    /// <summary>
    /// Runs until the coroutine is stopped or its object is disabled. Each cycle has five light
    /// steps with four half-second waits and one 15 s wait, so it lasts 17 s.
    /// </summary>
    IEnumerator RainEffect()
    {
        GetComponent<AudioSource>().Play();
        for (; ; )
        {
            DirectionalLight.intensity = 1;
            yield return new WaitForSeconds(.5f);
            DirectionalLight.intensity = 1.3f;
            yield return new WaitForSeconds(.5f);
            DirectionalLight.intensity = .5f;
            yield return new WaitForSeconds(.5f);
            DirectionalLight.intensity = 1f;
            yield return new WaitForSeconds(.5f);
            DirectionalLight.intensity = .5f;
            yield return new WaitForSeconds(15);
        }
    }
}
