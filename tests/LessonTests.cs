/*
 * Tests the lesson scenes: the word kinds lesson and its practice, the nakra slideshow and the
 * marfa bee. Each behaviour is built with blank art and run frame by frame. Watch records when a
 * shown value changes, and AssertShows checks those changes against an expected order and a steady
 * period, to within a couple of frames. Play.AssertLoads pairs each button press with the scene it
 * should load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static SceneObjects;

public class LessonTests
{
    /// <summary>
    /// Runs frames for the given seconds and lists each new value with the time it first showed.
    /// </summary>
    static List<(float time, T value)> Watch<T>(Func<T> value, float seconds)
    {
        List<(float, T)> shown = new List<(float, T)>();
        T last = value();
        // Each frame advances Step seconds, so a 12 second watch samples 600 frames; the value is
        // read after each frame, and a change is stamped with that frame's time.
        for (int frame = 1; frame * Host.Step <= seconds; frame++)
        {
            Host.Frame();
            if (!EqualityComparer<T>.Default.Equals(value(), last))
            {
                shown.Add((frame * Host.Step, last = value()));
            }
        }
        return shown;
    }

    static void AssertShows<T>(IEnumerable<T> expected, List<(float time, T value)> shown, float first, float every)
    {
        Assert.Equal(expected, shown.Select(slide => slide.value));
        for (int k = 0; k < shown.Count; k++)
        {
            // The 0.05 second margin allows two and a half frames; with first 8 and every 1.7, the
            // third change must land between 11.35 and 11.45.
            Assert.InRange(shown[k].time, first + k * every - 0.05f, first + k * every + 0.05f);
        }
    }

    static KalmaKiIqsam WordKindsLesson()
    {
        KalmaKiIqsam lesson = Add<KalmaKiIqsam>("lesson");
        lesson.AudioIsm = new AudioClip();
        lesson.AudioFayl = new AudioClip();
        lesson.AudioHarf = new AudioClip();
        lesson.BubbleInner = Add<Image>("bubble inner");
        lesson.next = Hidden("next");
        lesson.bubble = Hidden("bubble");
        lesson.ImagesIsm = Images("ism slide", 7, true);
        lesson.ImagesFayl = Images("fayl slide", 4, true);
        lesson.ImagesHarf = Images("harf slide", 10, true);
        lesson.btnIsm = Button("ism");
        lesson.btnFayl = Button("fayl");
        lesson.btnHarf = Button("harf");
        return lesson;
    }

    static Button Button(string name)
    {
        Button button = Add<Button>(name);
        // The Animator starts off so the test can see when the lesson turns it on.
        button.gameObject.AddComponent<Animator>().enabled = false;
        return button;
    }

    static bool[] Buttons(KalmaKiIqsam lesson, Func<Button, bool> state)
    {
        return new[] { lesson.btnIsm, lesson.btnFayl, lesson.btnHarf }.Select(state).ToArray();
    }

    [Fact]
    public void WordKindsLessonAnimatesItsButtonsThenOffersNext()
    {
        Play.Open(4);
        PlayerPrefs.SetInt("UnlockActivity1", 3);
        KalmaKiIqsam lesson = WordKindsLesson();
        Host.Frame();
        // The first frame must reset the unlock count that the scene was entered with.
        Assert.Equal(0, PlayerPrefs.GetInt("UnlockActivity1"));
        Host.Run(7.9f);
        Assert.Equal(new[] { false, false, false }, Buttons(lesson, button => button.GetComponent<Animator>().enabled));
        Host.Run(0.2f);
        Assert.Equal(new[] { true, true, true }, Buttons(lesson, button => button.GetComponent<Animator>().enabled));
        // Counting the first frame, the animators must turn on between 7.92 and 8.12 seconds, and
        // next must show between 24.92 and 25.12 seconds.
        Host.Run(16.8f);
        Assert.False(lesson.next.activeSelf);
        Host.Run(0.2f);
        Assert.True(lesson.next.activeSelf);
    }

    [Fact]
    public void DefinitionLocksTheButtonsForFifteenSeconds()
    {
        Play.Open(4);
        KalmaKiIqsam lesson = WordKindsLesson();
        Host.Frame();
        lesson.PlayDefinationHarf();
        Host.Run(14.9f);
        Assert.Equal(new[] { false, false, false }, Buttons(lesson, button => button.enabled));
        Host.Run(0.2f);
        Assert.Equal(new[] { true, true, true }, Buttons(lesson, button => button.enabled));
    }

    [Fact]
    public void EachDefinitionPlaysItsClipAndSlidesAndCancelsTheOthers()
    {
        Play.Open(4);
        KalmaKiIqsam lesson = WordKindsLesson();
        Host.Frame();
        void Define(Action play, AudioClip clip, int unlocked)
        {
            play();
            Assert.False(lesson.bubble.activeSelf);
            Assert.Same(clip, lesson.GetComponent<AudioSource>().clip);
            Assert.Equal(unlocked, PlayerPrefs.GetInt("UnlockActivity1"));
        }
        Sprite[] Sprites(Image[] images) => images.Select(image => image.sprite).ToArray();

        // Starting a definition must stop the slides of the one before it: the first ism watch
        // ends at 12 seconds, just after the third slide at 11.4, and the fayl watch sees only
        // fayl sprites, none from ism.
        Define(lesson.PlayDefinationIsm, lesson.AudioIsm, 1);
        AssertShows(Sprites(lesson.ImagesIsm).Take(3), Watch(() => lesson.BubbleInner.sprite, 12f), 8f, 1.7f);
        Define(lesson.PlayDefinationFayl, lesson.AudioFayl, 2);
        // Four fayl slides from 14.5 every 2 seconds put the last at 20.5, ten harf slides from 12
        // end at 30, and a full ism run ends at 18.2; each falls inside its watch.
        AssertShows(Sprites(lesson.ImagesFayl), Watch(() => lesson.BubbleInner.sprite, 25f), 14.5f, 2f);
        Define(lesson.PlayDefinationHarf, lesson.AudioHarf, 3);
        AssertShows(Sprites(lesson.ImagesHarf), Watch(() => lesson.BubbleInner.sprite, 35f), 12f, 2f);
        Define(lesson.PlayDefinationIsm, lesson.AudioIsm, 1);
        AssertShows(Sprites(lesson.ImagesIsm), Watch(() => lesson.BubbleInner.sprite, 22f), 8f, 1.7f);
        // The bubble, hidden when a definition starts, must be showing again once the full ism run
        // is over.
        Assert.True(lesson.bubble.activeSelf);
    }

    [Fact]
    public void WordKindsLessonButtons()
    {
        Play.AssertLoads(4, WordKindsLesson,
            (m => m.LoadActivityOne(), "activity1"),
            (m => m.nextfun(), "kalmakiiqsam(practice)"),
            (m => m.replay(), "kalmakiiqsam"),
            (m => m.home(), "main menu"),
            (Play.Escape, "main menu"));
    }

    static KalmaKiIqsamPractice WordKindsPractice()
    {
        KalmaKiIqsamPractice practice = Add<KalmaKiIqsamPractice>("practice");
        practice.btnNext = Hidden("next");
        return practice;
    }

    [Fact]
    public void WordKindsPracticeOffersNextAfterTwentySeconds()
    {
        Play.Open(5);
        KalmaKiIqsamPractice practice = WordKindsPractice();
        // No frame ran before this, so Start comes in the first frame of the run, and next must
        // show between 19.9 and 20.1 seconds.
        Host.Run(19.9f);
        Assert.False(practice.btnNext.activeSelf);
        Host.Run(0.2f);
        Assert.True(practice.btnNext.activeSelf);
        Play.AssertLoads(5, WordKindsPractice,
            (m => m.next(), "activity1"),
            (m => m.replay(), "kalmakiiqsam(practice)"),
            (m => m.btnhome(), "Ism main"),
            (Play.Escape, "kalmakiiqsam"));
    }

    static nakra NakraLesson()
    {
        nakra lesson = Add<nakra>("lesson");
        lesson.innerPic = Images("picture", 9, true);
        lesson.innerName = Images("name", 9, true);
        lesson.PicBox = Add<Image>("picture box");
        lesson.NameBox = Add<Image>("name box");
        return lesson;
    }

    [Fact]
    public void NakraLessonShowsNinePicturesWithTheirNames()
    {
        Play.Open(8);
        nakra lesson = NakraLesson();
        // Images gives each image its own sprite, so each pair is distinct and Watch sees nine
        // changes, from 16.5 seconds every 3, the last at 40.5.
        AssertShows(Enumerable.Range(0, 9).Select(i => (lesson.innerPic[i].sprite, lesson.innerName[i].sprite)),
            Watch(() => (lesson.PicBox.sprite, lesson.NameBox.sprite), 43f), 16.5f, 3f);
        Play.AssertLoads(8, NakraLesson,
            (m => m.repeat(), "nakra"),
            (m => m.home(), "main menu"),
            (Play.Escape, "Ism main"));
    }

    static marfa MarfaLesson()
    {
        marfa lesson = Add<marfa>("bee");
        lesson.transform.position = new Vector3(600f, 0f, 0f);
        lesson.allObjects = new GameObject("words");
        return lesson;
    }

    [Fact]
    public void MarfaBeeFliesToItsEnd()
    {
        Play.Open(9);
        marfa lesson = MarfaLesson();
        Host.Run(12.9f);
        Assert.Equal(600f, lesson.transform.position.x);
        Host.Run(1.1f);
        // The bee holds still through 12.9 seconds, is near 620 at 14 and settles between 650 and
        // 650.5 by 20, while the words holder has moved to about 9.
        Assert.InRange(lesson.transform.position.x, 619.5f, 620.5f);
        Assert.InRange(lesson.allObjects.transform.position.x, 8.7f, 9.3f);
        Host.Run(6f);
        Assert.InRange(lesson.transform.position.x, 650f, 650.5f);
        Play.AssertLoads(9, MarfaLesson,
            (m => m.repeat(), "marfa"),
            (m => m.btnhome(), "main menu"),
            (Play.Escape, "Ism main"));
    }

    /// <summary>
    /// Both lessons end in the practice once both were opened, else back in the noun menu.
    /// </summary>
    [Theory]
    [InlineData(8, 43.5f)]
    [InlineData(9, 20.5f)]
    public void LessonLeadsToPracticeOnlyOnceBothLessonsWereOpened(int buildIndex, float endsAt)
    {
        // Each case sets both lesson flags before building, and the lesson must go on to the
        // practice only when both are 1, otherwise back to the noun menu; each check brackets the
        // end time by a tenth of a second.
        foreach ((int nakra, int marfa, string scene) in new[] { (1, 1, "ism ki iqsam(practice)"), (1, 0, "Ism main"), (0, 1, "Ism main") })
        {
            Play.Open(buildIndex);
            PlayerPrefs.SetInt("nakra", nakra);
            PlayerPrefs.SetInt("marfa", marfa);
            // Read before the run, so that a change of scene shows up as a different name.
            string lesson = Application.loadedLevelName;
            Action build = buildIndex == 8 ? () => NakraLesson() : () => MarfaLesson();
            build();
            Host.Run(endsAt - 0.1f);
            Assert.Equal(lesson, Application.loadedLevelName);
            Host.Run(0.2f);
            Assert.Equal(scene, Application.loadedLevelName);
        }
    }
}
