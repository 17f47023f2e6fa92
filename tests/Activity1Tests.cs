/*
 * Drives the activity1 scene through the host and checks stars, hearts, the win screen, when words
 * are released, pausing, and which scene each button loads. The constructor gives each test a
 * fresh scene and empty PlayerPrefs, and Drop pairs a contact with one frame so the game has
 * reacted before the next assertion.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static SceneObjects;

public class Activity1Tests
{
    readonly Activity1Scene scene;
    readonly GameManager manager;

    public Activity1Tests()
    {
        // PlayerPrefs last as long as the process, so without this a win saved by one test would
        // show up in the next.
        PlayerPrefs.DeleteAll();
        scene = new Activity1Scene();
        manager = scene.manager;
        Host.Frame();
    }

    /// <summary>
    /// Words are tagged by index mod 3, so a bin equal to the word picks the right bin and word + 1
    /// picks a wrong one; for example, Drop(4, 5) sends fayl word 4 to the harf bin.
    /// </summary>
    void Drop(int word, int bin)
    {
        Host.Contact(manager.allObjects[word], scene.bins[Activity1Scene.Kinds[bin % 3]]);
        Host.Frame();
    }

    [Fact]
    public void RightDropsLightAStarPerFourThenWin()
    {
        for (int word = 0; word < 24; word++)
        {
            Assert.False(manager.winScreen.activeSelf);
            Drop(word, word);
            // Each fourth right drop lights one more star: one after word 3, six after word 23.
            Assert.Equal((word + 1) / 4, Lit(manager.stars));
        }
        Assert.True(manager.winScreen.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("ism"));
        Host.Run(0.1f);
        Assert.Single(Host.played, manager.audioShabash);
    }

    [Fact]
    public void EverySecondWrongDropHidesAHeartUntilHealthRunsOut()
    {
        bool[][] hearts = { new[] { true, true, false }, new[] { true, false, false }, new[] { false, false, false } };
        for (int word = 0; word < 6; word++)
        {
            Drop(word, word + 1);
            Assert.Equal(5 - word, manager.healthCount);
            // healthCount starts at 6 and each wrong drop takes one, while a heart goes with every
            // second loss: words 1 and 2 use hearts[0], words 3 and 4 use hearts[1], and word 5
            // reaches 0, hides the last heart and shows the win screen.
            Assert.Equal(word < 1 ? new[] { true, true, true } : hearts[(word - 1) / 2], manager.health.Select(heart => heart.enabled));
            Assert.Equal(word == 5, manager.winScreen.activeSelf);
        }
        Assert.Equal(0, PlayerPrefs.GetInt("ism"));
    }

    [Fact]
    public void LastWordGoneEndsTheRoundOnlyAfterAMistake()
    {
        Drop(23, 23);
        Host.Run(0.9f);
        Assert.True(manager.allObjects[23].activeSelf);
        Host.Run(0.2f);
        Assert.False(manager.allObjects[23].activeSelf);
        Assert.False(manager.winScreen.activeSelf);

        Drop(0, 1);
        Assert.True(manager.winScreen.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("ism"));
    }

    [Fact]
    public void WordWhoseColliderIsOffScoresNoMore()
    {
        Drop(0, 0);
        // Contact sends nothing while a collider is off, so the two later drops of word 0 leave
        // the stars and health as they were.
        Assert.False(manager.allObjects[0].GetComponent<BoxCollider2D>().enabled);
        Drop(0, 1);
        Drop(0, 0);
        Assert.Equal(1, manager.starsCount);
        Assert.Equal(6, manager.healthCount);
    }

    [Fact]
    public void EveryFourSecondsOneMoreWordStartsFalling()
    {
        manager.allObjects[0].GetComponent<Rigidbody2D>().gravityScale = 0f;
        float[] Falling() => manager.allObjects.Select(word => word.GetComponent<Rigidbody2D>().gravityScale).ToArray();
        Host.Run(3.9f);
        Assert.All(Falling(), gravity => Assert.Equal(0f, gravity));
        Host.Run(0.2f);
        Assert.Equal(new[] { 0f, 0.1f, 0f }, Falling().Take(3));
        Host.Run(4f);
        Assert.Equal(new[] { 0f, 0.1f, 0.1f, 0f }, Falling().Take(4));
    }

    [Fact]
    public void PauseAndPlay()
    {
        manager.pause();
        Assert.True(manager.pauseScreen.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        manager.play();
        Assert.False(manager.pauseScreen.activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void ButtonsResumeTimeAndLoadTheirScene()
    {
        Action<GameManager> paused(Action<GameManager> press) => m =>
        {
            m.pause();
            press(m);
        };
        Play.AssertLoads(6, () => new Activity1Scene().manager,
            (paused(m => m.rePlay()), "activity1"),
            (paused(m => m.home()), "main menu"),
            (paused(m => m.back()), "Ism main"),
            (paused(m => m.backA1()), "kalmakiiqsam"),
            (paused(Play.Escape), "kalmakiiqsam(practice)"));
    }
}
