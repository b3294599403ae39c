/*
 * The player's vehicle, which registers itself as Player.Instance, detaches from its parent, sets
 * RCC gear options and routes its engine audio to SoundManager's game mixer group. Trigger entries
 * end the level, fail it or record a checkpoint until GameManager.IsGameEnded is set. Respawn puts
 * the car back at the last recorded point.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public static Player Instance;
    public GameObject Headlights;
    public GameObject Rain;
    public GameObject FpsCamera;
    [HideInInspector]
    public GameObject RespawnPoint;
    private GameObject engineSoundAudioSource;
    private int totalChildsOfEngineSound;
    private int CurrentCamera;


    private void Awake()
    {
        Instance = this;
        // Unparenting makes the car's movement independent of the object it was placed under.
        transform.parent = null;
        GetComponent<RCC_CarControllerV3>().NGear = true;
        GetComponent<RCC_CarControllerV3>().semiAutomaticGear = true;
    }
    
    void Start()
    {
        SetEngineSoundVolume();
    }

    void SetEngineSoundVolume()
    {
        // Needs a child named "All Audio Sources" in which every child has an AudioSource; only
        // the mixer group is set here, not the volume.
        engineSoundAudioSource = transform.Find("All Audio Sources").gameObject;
        totalChildsOfEngineSound = engineSoundAudioSource.transform.childCount;
        Debug.Log(totalChildsOfEngineSound);
        for (int i = 0; i < totalChildsOfEngineSound; i++)
        {
            engineSoundAudioSource.transform.GetChild(i).GetComponent<AudioSource>().outputAudioMixerGroup = SoundManager.Instance.GameSound;
        }
    }

    private void OnTriggerEnter(Collider Other)
    {
        if (!GameManager.Instance.IsGameEnded)
        {
            if (Other.gameObject.CompareTag("LevelComplete"))
            {
                PlayUI.Instance.MainCamera.gameObject.SetActive(false);
                FpsCamera.SetActive(false);
                // The end-point camera is a child of the finish trigger and replaces both player
                // cameras.
                Other.transform.Find("EndPointCamera").gameObject.SetActive(true);
                PlayUI.Instance.LevelComplete();
                GameManager.Instance.IsGameEnded = true;
            }
            else if (Other.gameObject.CompareTag("GameOver"))
            {
                // Making the body kinematic freezes the car until Respawn clears it.
                GetComponent<Rigidbody>().isKinematic = true;
                PlayUI.Instance.LevelFail();
                GameManager.Instance.IsGameEnded = true;
            }
            else if (Other.gameObject.CompareTag("RespawnPoint"))
            {
                // Disabling the checkpoint's BoxCollider means each checkpoint is recorded only
                // once.
                Other.gameObject.GetComponent<BoxCollider>().enabled = false;
                RespawnPoint = Other.gameObject;
                Debug.Log("RespawnPoint");


            }
        }
    }
    
    public void Respawn()
    {
        GetComponent<RCC_CarControllerV3>().speed = 0;
        // The car is placed 4 units above the point, so a point at y = 10 puts it at y = 14,
        // facing the point's rotation.
        transform.position = new Vector3(RespawnPoint.transform.position.x, RespawnPoint.transform.position.y + 4f, RespawnPoint.transform.position.z);
        transform.rotation = RespawnPoint.transform.rotation;
        GetComponent<Rigidbody>().isKinematic = false;
    }
}
