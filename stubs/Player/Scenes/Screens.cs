// Part of the Unity player stand-in: the scenes that are not stages (Title, Opening,
// StageSelect, Result), each built by the method of its name on top of the parts every scene has.
using System.Reflection;
using UnityEngine;

static partial class Screens
{
    public static void Register()
    {
        foreach (string name in new[] { "Title", "Opening", "StageSelect", "Result" })
        {
            MethodInfo build = typeof(Screens).GetMethod(name, BindingFlags.Static | BindingFlags.NonPublic);
            if (build != null) Engine.Scenes[name] = () =>
            {
                Common.Build();
                build.Invoke(null, null);
            };
        }
    }
}
