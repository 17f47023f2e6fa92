/*
 * Builds an activity2 scene by hand in build index 11, with a GameManager, an
 * ActivityTwoLevelManager, sixteen word groups and the nakra and marfa bins, then drops words and
 * checks the scoring, the removal of dropped words and the order in which the groups show. Only
 * group 0 starts active, and each word is a child of its group's holder, so destroying a holder
 * takes its words with it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static SceneObjects;

public class Activity2Tests
{
    readonly GameManager manager;
    readonly ActivityTwoLevelManager levels;
    readonly List<GameObject>[] words = new List<GameObject>[16];
    readonly GameObject nakraBin, marfaBin;

    /// <summary>
    /// Sixteen groups, each with its word holder; even groups hold a nakra word, odd ones a nakra
    /// and a marfa word: 24 words in all.
    /// </summary>
    public Activity2Tests()
    {
        Play.Open(11);
        manager = Add<GameManager>("manager");
        manager.stars = Images("star", 6, false);
        manager.health = Images("heart", 3, true);
        manager.pauseScreen = Hidden("pause screen");
        manager.winScreen = Hidden("win screen");
        manager.starOnSuccess = Hidden("star on success");
        manager.audioOHO = new AudioClip();
        manager.audioShabash = new AudioClip();
        levels = Add<ActivityTwoLevelManager>("levels");
        levels.allObjectsA2 = new GameObject[16];
        levels.allWordsA2 = new GameObject[16];
        for (int group = 0; group < 16; group++)
        {
            levels.allObjectsA2[group] = new GameObject("group " + group);
            levels.allWordsA2[group] = new GameObject("words " + group);
            levels.allObjectsA2[group].SetActive(group == 0);
            levels.allWordsA2[group].SetActive(group == 0);
            words[group] = new[] { "nakra", "marfa" }.Take(1 + group % 2).Select(tag =>
            {
                GameObject word = new GameObject(tag);
                word.tag = tag;
                word.AddComponent<BoxCollider2D>();
                word.AddComponent<Rigidbody2D>().gravityScale = 0f;
                // Parenting ties the word's life to its holder, which the last-group test relies
                // on when it destroys only the holder.
                word.transform.SetParent(levels.allWordsA2[group].transform);
                return word;
            }).ToList();
        }
        nakraBin = Add<chkColliderNakra>("nakra bin").gameObject;
        nakraBin.AddComponent<BoxCollider2D>();
        marfaBin = Add<chkCollidermarfa>("marfa bin").gameObject;
        marfaBin.AddComponent<BoxCollider2D>();
        Host.Frame();
    }

    void Drop(GameObject word, bool right)
    {
        // A word goes to its own bin when right is true and to the other bin when it is false; for
        // a marfa word with right true, false == true gives false, which picks the marfa bin.
        Host.Contact(word, (word.tag == "nakra") == right ? nakraBin : marfaBin);
        Host.Frame();
    }

    [Fact]
    public void DroppedWordsFallAndGoAndTheGroupsFollowInTurn()
    {
        int dropped = 0;
        for (int group = 0; group < 16; group++)
        {
            Assert.True(levels.allObjectsA2[group].activeSelf && levels.allWordsA2[group].activeSelf);
            Assert.False(group < 15 && (levels.allObjectsA2[group + 1].activeSelf || levels.allWordsA2[group + 1].activeSelf));
            foreach (GameObject word in words[group])
            {
                // Every sixth drop goes wrong, so of the 24 drops 20 score and light 5 stars, and
                // 4 cost health, leaving 2 of 6 and one heart.
                Drop(word, dropped++ % 6 != 5);
                Assert.Equal(1f, word.GetComponent<Rigidbody2D>().gravityScale);
                Assert.False(word.GetComponent<BoxCollider2D>().enabled);
                Host.Run(0.9f);
                // These comparisons use Object's operator, which treats a destroyed object as
                // null, so they bracket the word's removal between 0.9 and 1.1 seconds after its
                // drop.
                Assert.True(word != null);
                Host.Run(0.2f);
                Assert.True(word == null);
            }
            Assert.False(levels.allObjectsA2[group].activeSelf);
        }
        Assert.Equal(5, Lit(manager.stars));
        Assert.Equal(2, manager.healthCount);
        Assert.Equal(new[] { true, false, false }, manager.health.Select(heart => heart.enabled));
        Assert.False(manager.winScreen.activeSelf);
    }

    [Fact]
    public void SixStarsWin()
    {
        int dropped = 0;
        foreach (GameObject word in words.SelectMany(group => group))
        {
            Assert.False(manager.winScreen.activeSelf);
            Drop(word, true);
            Assert.Equal(++dropped / 4, Lit(manager.stars));
            // Gives each dropped word time to go before the next drop, so its group can hand over
            // to the following one.
            Host.Run(1.1f);
        }
        Assert.True(manager.winScreen.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Host.Run(0.1f);
        Assert.Single(Host.played, manager.audioShabash);
    }

    [Fact]
    public void NoHealthLeftEndsTheRound()
    {
        foreach (GameObject word in words.SelectMany(group => group).Take(6))
        {
            Drop(word, false);
            Host.Run(1.1f);
        }
        Assert.Equal(0, Lit(manager.health));
        Assert.True(manager.winScreen.activeSelf);
    }

    [Fact]
    public void LastWordGroupGoneEndsTheRoundOnlyAfterAMistake()
    {
        // Destroy takes effect at the end of the frame below, and the round must not end on this
        // alone.
        Object.Destroy(levels.allWordsA2[15]);
        Host.Frame();
        Assert.False(manager.winScreen.activeSelf);
        Drop(words[0][0], false);
        Assert.True(manager.winScreen.activeSelf);
        Assert.Single(Host.played, manager.audioOHO);
    }

    [Fact]
    public void EscapeLeavesForTheNounMenuWithTimeRunning()
    {
        manager.pause();
        Host.Hold(KeyCode.Escape);
        Host.Frame();
        Assert.Equal("Ism main", Application.loadedLevelName);
        // The stub's loads leave timeScale as it was, so this 1 must come from the escape handling
        // undoing the pause, not from the load.
        Assert.Equal(1f, Time.timeScale);
    }
}
