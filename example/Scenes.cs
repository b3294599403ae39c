// The scenes the game loads, built in code as the engine would load them from its scene files:
// the objects, the components and the fields a scene sets. Art is blank: materials, clips and the
// mixer are empty objects.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Builders run on each load of their scene name; Program loads "Loading" first.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene("Loading", BuildLoading);
        Engine.RegisterScene("MainMenu", BuildMainMenu);
        Engine.RegisterScene("GamePlay", BuildGamePlay);
    }

    static void BuildLoading()
    {
        // Fill gives the sound manager child objects holding its AudioSource fields, and blank
        // clips and a blank mixer. AdsManager is added without filling.
        SoundManager sound = new GameObject("SoundManager").AddComponent<SoundManager>();
        Fill(sound);
        new GameObject("AdsManager").AddComponent<AdsManager>();
        LoadingGame loading = new GameObject("LoadingCanvas").AddComponent<LoadingGame>();
        Fill(loading);
        // Off must follow Fill, because these panels exist only once Fill has made them.
        Off(loading.GdprPanel, loading.thankyou, loading.AdPanel);
    }

    static void BuildMainMenu()
    {
        GameObject stand = new GameObject("BusStand");
        GameObject camera = new GameObject("Main Camera", typeof(Camera));
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 3, -10);
        // The camera sits at (0, 3, -10) and is given the empty BusStand, which holds the three
        // menu buses, as its rotation root.
        camera.AddComponent<CameraRotation>().vehicleRoot = stand.transform;

        MainMenu menu = new GameObject("MainMenuCanvas").AddComponent<MainMenu>();
        for (int i = 1; i <= 3; i++)
        {
            // The list is created on the first pass only. Setting Buses before Fill makes Fill
            // skip the field, so Bus1 to Bus3 stay children of BusStand.
            menu.Buses = menu.Buses ?? new List<GameObject>();
            menu.Buses.Add(Child(stand, "Bus" + i));
        }
        Fill(menu);
        // Fill leaves array fields empty, so the 20 level buttons and their glows are built here.
        // Their parent panel already exists from Fill.
        menu.Levels = LevelButtons(menu.LevelSelectionPanel, "MenuLevel", 20);
        menu.LevelButtonGlow = Glows(menu.LevelSelectionPanel, "MenuLevelGlow", 20);
        // The start states are as follows: two panels sit at local x 4000, four panels at scale
        // zero, six objects inactive, and the notification messages at local y 2000.
        Move(4000, menu.BusSelectionPanel, menu.LevelSelectionPanel);
        Scale0(menu.InAppPanel, menu.DailyRewardPanel, menu.PrivacyPolicyPanel, menu.SettingsPanel);
        Off(menu.LoadingPanel, menu.BusLockPanel, menu.LowGraphicsGlow, menu.MediumGraphicsGlow, menu.HighGraphicsGlow, menu.SoundsOffGlow);
        foreach (GameObject msg in new[] { menu.EarnedCashNotification, menu.AdNotAvailableNotification, menu.NewVehicleUnlockedNotification,
            menu.NotEnoughCashNotification, menu.AdsRemoveMsg, menu.PurchaseOneMsg, menu.PurchaseTwoMsg, menu.PurchaseThreeMsg, menu.CannotProcessPurchaseMsg })
        {
            msg.transform.localPosition = new Vector3(0, 2000, 0);
        }
        // The panel's component points back at its own object.
        menu.PrivacyPolicyPanel.AddComponent<PrivacyAndGdprPanel>().PrivacyAndGdprPanelObj = menu.PrivacyPolicyPanel;

        MainSceneManager screen = new GameObject("LevelSelectionScreen").AddComponent<MainSceneManager>();
        Fill(screen);
        Off(screen.Loading, screen.ModeSelectionPanel);
        LevelSelection levels = screen.LevelsPanel.AddComponent<LevelSelection>();
        Fill(levels);
        // This builds 20 impossible-track buttons and 10 offroad buttons, each with its own glows,
        // under panels that Fill made.
        levels.Levels = LevelButtons(levels.ImpossibleTrackLevels, "Level", 20);
        levels.LevelButtonGlow = Glows(levels.ImpossibleTrackLevels, "LevelGlow", 20);
        levels.OffroadLevels = LevelButtons(levels.OffroadTrackLevels, "OffroadLevel", 10);
        levels.OffroadLevelButtonGlow = Glows(levels.OffroadTrackLevels, "OffroadLevelGlow", 10);
    }

    static void BuildGamePlay()
    {
        GameObject camera = new GameObject("Main Camera", typeof(Camera));
        camera.tag = "MainCamera";
        Light light = new GameObject("Directional Light").AddComponent<Light>();

        LevelManager manager = new GameObject("LevelManager", typeof(AudioSource)).AddComponent<LevelManager>();
        manager.MainCamera = camera;
        manager.DirectionalLight = light;
        GameObject levels = new GameObject("Levels"), starts = new GameObject("LevelStartPositions"), vehicles = new GameObject("Vehicles");
        // Levels start inactive. Start position i sits at x = 100 × (i + 1), so Level1 starts at
        // (100, 5, 0) and Level20 at (2000, 5, 0).
        manager.Levels = new GameObject[20];
        manager.LevelStartPositions = new GameObject[20];
        for (int i = 0; i < 20; i++)
        {
            manager.Levels[i] = Child(levels, "Level" + (i + 1));
            manager.Levels[i].SetActive(false);
            manager.LevelStartPositions[i] = Child(starts, "StartPosition" + (i + 1));
            manager.LevelStartPositions[i].transform.position = new Vector3(100 * (i + 1), 5, 0);
        }
        // Buses are children at local zero, so each one sits at (0, 0, -50).
        vehicles.transform.position = new Vector3(0, 0, -50);
        manager.Buses = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject bus = Child(vehicles, "Bus" + (i + 1));
            // The car controller and Rigidbody are added before Player. Once Fill has run, the FPS
            // camera object gets a Camera, and then headlights, rain, that camera and the whole
            // bus are switched off, so all three buses start inactive.
            bus.AddComponent<RCC_CarControllerV3>();
            bus.AddComponent<Rigidbody>();
            Player player = bus.AddComponent<Player>();
            Fill(player);
            player.FpsCamera.AddComponent<Camera>();
            Off(player.Headlights, player.Rain, player.FpsCamera, bus);
            manager.Buses[i] = bus;
        }
        // The camera, light, levels, start positions and buses are already set here, so Fill only
        // creates the remaining fields.
        Fill(manager);

        PlayUI ui = new GameObject("PlayUI").AddComponent<PlayUI>();
        ui.MainCamera = camera;
        Fill(ui);
        Off(ui.PausePanel, ui.LevelCompletePanel, ui.LevelFailPanel, ui.AdPanel, ui.NoAdAvailable, ui.HeadLightOnGlow, ui.ArrowImage);
        // The horn goes under PlayPanel, which exists only after Fill(ui).
        GameObject horn = Child(ui.PlayPanel, "Horn");
        horn.AddComponent<AudioSource>();
        horn.AddComponent<Horn>();

        // Each trigger's tag is what the "enter" command looks for. LevelComplete carries an
        // inactive camera named EndPointCamera.
        GameObject complete = Trigger("LevelComplete", new Vector3(1000, 5, 500));
        GameObject endCamera = Child(complete, "EndPointCamera");
        endCamera.AddComponent<Camera>();
        endCamera.SetActive(false);
        Trigger("GameOver", new Vector3(0, -20, 0));
        Trigger("RespawnPoint", new Vector3(500, 8, 250));
    }

    static GameObject Trigger(string tag, Vector3 position)
    {
        // The object's name and tag are the same, and its BoxCollider is the collider the "enter"
        // command passes on.
        GameObject trigger = new GameObject(tag, typeof(BoxCollider));
        trigger.tag = tag;
        trigger.transform.position = position;
        return trigger;
    }

    /// <summary>
    /// Names count from 1, as in "Level1" to "Level20". Each button starts non-interactable, with a
    /// Lock child and a StarBase holding Star1 to Star3, all inactive.
    /// </summary>
    static GameObject[] LevelButtons(GameObject parent, string name, int count)
    {
        GameObject[] buttons = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            buttons[i] = Child(parent, name + (i + 1));
            buttons[i].AddComponent<Button>().interactable = false;
            Child(buttons[i], "Lock");
            GameObject stars = Child(buttons[i], "StarBase");
            for (int j = 1; j <= 3; j++) Child(stars, "Star" + j).SetActive(false);
        }
        return buttons;
    }

    static GameObject[] Glows(GameObject parent, string name, int count)
    {
        GameObject[] glows = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            glows[i] = Child(parent, name + (i + 1));
            glows[i].SetActive(false);
        }
        return glows;
    }

    static GameObject Child(GameObject parent, string name)
    {
        // A RectTransform lets UI code treat every child as a UI element. Local position zero
        // after parenting puts the child on its parent.
        GameObject child = new GameObject(name, typeof(RectTransform));
        child.transform.parent = parent.transform;
        child.transform.localPosition = Vector3.zero;
        return child;
    }

    /// <summary>
    /// Fills each public field that the scene leaves empty and that is not hidden from the
    /// inspector: a GameObject or component with a child named after the field, an asset with an
    /// empty one.
    /// </summary>
    static void Fill(Component owner)
    {
        // Only public instance fields are checked, and set or hidden ones are skipped. Value
        // types, strings, arrays and lists match no case below and stay as they are.
        foreach (FieldInfo field in owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.GetValue(owner) != null || field.IsDefined(typeof(HideInInspector))) continue;
            Type type = field.FieldType;
            if (type == typeof(GameObject))
            {
                field.SetValue(owner, Child(owner.gameObject, field.Name));
            }
            else if (typeof(Transform).IsAssignableFrom(type))
            {
                field.SetValue(owner, Child(owner.gameObject, field.Name).transform);
            }
            else if (typeof(Component).IsAssignableFrom(type))
            {
                field.SetValue(owner, Child(owner.gameObject, field.Name).AddComponent(type));
            }
            else if (typeof(UnityEngine.Object).IsAssignableFrom(type))
            {
                // Any other engine object, such as a clip or mixer, is made with its parameterless
                // constructor and named after the field.
                UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
                asset.name = field.Name;
                field.SetValue(owner, asset);
            }
        }
    }

    static void Off(params GameObject[] objects)
    {
        foreach (GameObject o in objects) o.SetActive(false);
    }

    static void Scale0(params GameObject[] objects)
    {
        foreach (GameObject o in objects) o.transform.localScale = Vector3.zero;
    }

    static void Move(float x, params GameObject[] objects)
    {
        foreach (GameObject o in objects) o.transform.localPosition = new Vector3(x, 0, 0);
    }
}
