// Stand-in for the Android device that Unity's AndroidJavaClass and AndroidJavaObject reach. It
// keeps what is set on an object and prints the activity that startActivity would open.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string className;
        readonly Dictionary<string, object> fields = new Dictionary<string, object>();
        readonly List<string> extras = new List<string>();

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        /// <summary>setX(value) keeps X; putExtra(key, value) keeps an extra; both return the object.</summary>
        public T Call<T>(string methodName, params object[] args)
        {
            if (methodName == "putExtra") extras.Add(args[0] + "=" + args[1]);
            else if (methodName.StartsWith("set")) fields[methodName.Substring(3)] = args[0];
            return (T)(object)this;
        }

        public void Call(string methodName, params object[] args)
        {
            if (methodName == "startActivity" && args[0] is AndroidJavaObject intent)
            {
                Console.WriteLine("[share] " + className + " starts " + intent.className
                    + " action=" + intent.fields.GetValueOrDefault("Action") + " type=" + intent.fields.GetValueOrDefault("Type")
                    + " " + string.Join(" ", intent.extras));
            }
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        // The constants of the Android classes that the game reads.
        static readonly Dictionary<string, object> statics = new Dictionary<string, object>
        {
            ["android.content.Intent.ACTION_SEND"] = "android.intent.action.SEND",
            ["android.content.Intent.EXTRA_SUBJECT"] = "android.intent.extra.SUBJECT",
            ["android.content.Intent.EXTRA_TITLE"] = "android.intent.extra.TITLE",
            ["android.content.Intent.EXTRA_TEXT"] = "android.intent.extra.TEXT",
        };

        readonly string name;

        public AndroidJavaClass(string className) : base(className) { name = className; }

        public T GetStatic<T>(string fieldName)
        {
            if (name == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity") return (T)(object)new AndroidJavaObject("UnityPlayerActivity");
            return (T)statics[name + "." + fieldName];
        }
    }
}
