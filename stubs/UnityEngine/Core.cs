// Stand-in for the Unity engine (UnityEngine): time, input, logging, the application, settings and
// the plain components. Nothing is rendered, simulated or heard: each keeps the values set on it.
using System;
using UnityEngine.Audio;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Input
    {
        static bool mouseHeld;
        static float mouseX;

        /// <summary>Set by the host: the left button held, with the "Mouse X" axis at dx.</summary>
        public static void SetMouse(bool held, float dx)
        {
            mouseHeld = held;
            mouseX = held ? dx : 0;
        }

        /// <summary>
        /// Only the left button (0) can read as held here, and only as the host last set it with
        /// SetMouse; Unity reports the right and middle buttons as well.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;

        public static float GetAxis(string axisName) => axisName == "Mouse X" ? mouseX : 0;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void OpenURL(string url) => Console.WriteLine("[url] " + url);

        /// <summary>
        /// Nothing closes here: the host has to read Engine.QuitRequested, while in a Unity player
        /// Quit ends the application.
        /// </summary>
        public static void Quit()
        {
            PlayerPrefs.Save();
            Engine.QuitRequested = true;
            Console.WriteLine("[quit]");
        }

        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
    }

    public static class QualitySettings
    {
        static int level = 1;

        public static void SetQualityLevel(int index) => level = index;

        public static int GetQualityLevel() => level;
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public class Material : Object { }

    public class AudioClip : Object { }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        /// <summary>The first enabled camera tagged MainCamera in an active object.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.objects)
                {
                    Camera c = go.GetComponent<Camera>();
                    if (go.activeInHierarchy && go.CompareTag("MainCamera") && c != null && c.enabled) return c;
                }
                return null;
            }
        }
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class Collider2D : Behaviour { }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public AudioMixerGroup outputAudioMixerGroup;

        public bool isPlaying { get; private set; }

        /// <summary>The clip that PlayOneShot last played.</summary>
        public AudioClip LastOneShot { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop is called, while in Unity it turns false by itself once
        /// the clip has finished.
        /// </summary>
        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;

        public void PlayOneShot(AudioClip clip) => LastOneShot = clip;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
