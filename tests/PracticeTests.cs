/*
 * Builds practice scenes from tagged draggable words and collider bins, drags each word onto each
 * bin through simulated mouse events and a forced contact, and checks where it ends up. The marfa
 * bin test also times its next button and checks the scenes its buttons load.
 */
using UnityEngine;
using Xunit;
using static SceneObjects;

public class PracticeTests
{
    /// <summary>
    /// Away from every bin, so a word sent back can be told apart from one that stayed.
    /// </summary>
    static readonly Vector3 start = new Vector3(-100f, -50f, 0f);

    static GameObject Bin<T>(string name, float x) where T : MonoBehaviour
    {
        T bin = Add<T>(name);
        bin.gameObject.AddComponent<BoxCollider2D>();
        bin.transform.position = new Vector3(x, 0f, 0f);
        return bin.gameObject;
    }

    static GameObject Word(string tag)
    {
        GameObject word = new GameObject(tag);
        word.tag = tag;
        word.AddComponent<PolygonCollider2D>();
        word.AddComponent<Drag>();
        word.transform.position = start;
        return word;
    }

    static void MainCamera()
    {
        GameObject camera = new GameObject("Main Camera");
        // Camera.main finds a camera only by this tag.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
    }

    /// <summary>
    /// Grabs the word off its centre, drags it onto the bin, which it touches, and lets go.
    /// </summary>
    static void DragOnto(GameObject word, GameObject bin)
    {
        // The same offset is used on grab and drop: grabbed at (-99, -48) and released at (101, 2)
        // over the bin at x 100, a word that keeps its grip offset lands exactly at (100, 0).
        Vector3 grip = new Vector3(1f, 2f, 0f);
        Host.Mouse(word, "OnMouseDown", word.transform.position + grip);
        Host.Mouse(word, "OnMouseDrag", bin.transform.position + grip);
        Host.Contact(word, bin);
        Host.Mouse(word, "OnMouseUp", bin.transform.position + grip);
        Host.Frame();
    }

    /// <summary>
    /// Each kind of word, dragged onto each bin, stays on its own kind's bin and goes back to where
    /// it was grabbed from any other.
    /// </summary>
    static void AssertOnlyRightDropsStay(GameObject[] bins, string[] tags)
    {
        for (int kind = 0; kind < tags.Length; kind++)
        {
            foreach (GameObject bin in bins)
            {
                GameObject word = Word(tags[kind]);
                DragOnto(word, bin);
                // Bins and tags are paired by index, so their orders must match.
                Assert.Equal(bin == bins[kind] ? bin.transform.position : start, word.transform.position);
            }
        }
    }

    [Fact]
    public void WordKindsPracticeKeepsOnlyRightDrops()
    {
        Play.Open(5);
        MainCamera();
        GameManager manager = Add<GameManager>("manager");
        GameObject[] bins =
        {
            Bin<chkColliderIsmPractice>("ism bin", 100f),
            Bin<chkColliderfaylPractice>("fayl bin", 200f),
            Bin<chkColliderharfPractice>("harf bin", 300f)
        };
        // The ism bin carries both checkers.
        bins[0].AddComponent<chkColliderIsm>();
        Host.Frame();
        AssertOnlyRightDropsStay(bins, new[] { "ismPractice", "faylPractice", "harfPractice" });

        // A right drop, made after the loop, turns off the word's collider yet leaves stars at 0
        // and health at 6.
        GameObject word = Word("ismPractice");
        DragOnto(word, bins[0]);
        Assert.False(word.GetComponent<PolygonCollider2D>().enabled);
        Assert.Equal(0, manager.starsCount);
        Assert.Equal(6, manager.healthCount);
    }

    static chkCollidermarfaPractice MarfaBin()
    {
        chkCollidermarfaPractice bin = Bin<chkCollidermarfaPractice>("marfa bin", 100f).GetComponent<chkCollidermarfaPractice>();
        // Starts hidden so the timing check sees it appear.
        bin.btnNext = Hidden("next");
        return bin;
    }

    [Fact]
    public void NounKindsPracticeKeepsOnlyRightDrops()
    {
        Play.Open(10);
        MainCamera();
        chkCollidermarfaPractice marfaBin = MarfaBin();
        GameObject[] bins = { marfaBin.gameObject, Bin<chkCollidernakraPractice>("nakra bin", 200f) };
        Host.Frame();
        AssertOnlyRightDropsStay(bins, new[] { "marfa", "nakra" });
        // 19.8 seconds leaves next hidden; 0.2 more, 20 in all, shows it.
        Host.Run(19.8f);
        Assert.False(marfaBin.btnNext.activeSelf);
        Host.Run(0.2f);
        Assert.True(marfaBin.btnNext.activeSelf);
        Play.AssertLoads(10, MarfaBin,
            (m => m.next(), "activity2"),
            (m => m.replay(), "ism ki iqsam(practice)"),
            (m => m.btnhome(), "Ism main"),
            (Play.Escape, "Ism main"));
    }
}
