using System;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's part for the tests: scenes opened afresh, with no saved PlayerPrefs, and their buttons pressed.
/// </summary>
static class Play
{
    public static void Open(int buildIndex)
    {
        PlayerPrefs.DeleteAll();
        Host.Open(buildIndex);
    }

    public static void Escape<T>(T behaviour)
    {
        Host.Hold(KeyCode.Escape);
    }

    /// <summary>
    /// For each button, opens the scene afresh, builds it, runs a frame, presses the button and
    /// checks that the scene it names has replaced the old one, with time running.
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
            Assert.Equal(1f, Time.timeScale);
        }
    }
}
