using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps one scene, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's part for the tests: scenes are opened afresh and wired as a scene would wire them.
/// </summary>
static class Play
{
    public static void Open(int buildIndex)
    {
        PlayerPrefs.DeleteAll();
        Host.Open(buildIndex);
    }

    public static T Add<T>(string name) where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    public static GameObject Hidden(string name)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.SetActive(false);
        return gameObject;
    }

    /// <summary>
    /// Images each with a blank sprite of its own.
    /// </summary>
    public static Image[] Images(string name, int count)
    {
        return Enumerable.Range(0, count).Select(i =>
        {
            Image image = Add<Image>(name + " " + i);
            image.sprite = new Sprite();
            return image;
        }).ToArray();
    }

    public static int Lit(Image[] images)
    {
        return images.Count(image => image.enabled);
    }

    public static void Escape<T>(T behaviour)
    {
        Host.Hold(KeyCode.Escape);
    }

    /// <summary>
    /// For each button, opens the scene afresh, builds it, runs a frame, presses the button and
    /// checks that the scene it names has replaced the old one.
    /// </summary>
    public static void AssertLoads<T>(int buildIndex, Func<T> build, params (Action<T> press, string scene)[] buttons) where T : Component
    {
        foreach ((Action<T> press, string scene) in buttons)
        {
            Open(buildIndex);
            T behaviour = build();
            Host.Frame();
            press(behaviour);
            Host.Frame();
            Assert.Equal(scene, Application.loadedLevelName);
            Assert.True(behaviour == null);
        }
    }
}
