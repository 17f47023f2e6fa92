using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static SceneObjects;

/// <summary>
/// The "activity1" scene, wired from the real classes as the scene would wire them. Scenes and art
/// are not part of the project, so clips and sprites are blank.
/// </summary>
public class Activity1Scene
{
    public static readonly string[] Kinds = { "ism", "fayl", "harf" };

    public readonly GameManager manager;
    public readonly Dictionary<string, GameObject> bins = new Dictionary<string, GameObject>();

    public Activity1Scene()
    {
        Host.Open(6);
        manager = Add<GameManager>("GameManager");
        manager.stars = Images("star", 6, false);
        manager.health = Images("heart", 3, true);
        manager.allObjects = Enumerable.Range(0, 24).Select(Word).ToArray();
        manager.pauseScreen = Hidden("pause screen");
        manager.winScreen = Hidden("win screen");
        manager.starOnSuccess = Hidden("star on success");
        manager.audioOHO = new AudioClip();
        manager.audioShabash = new AudioClip();
        chkColliderIsm ism = Bin<chkColliderIsm>("ism");
        ism.audioSuccess = ism.audioWarning = new AudioClip();
        chkColliderFayl fayl = Bin<chkColliderFayl>("fayl");
        fayl.audioSuccess = fayl.audioWarning = new AudioClip();
        chkColliderHarf harf = Bin<chkColliderHarf>("harf");
        harf.audioSuccess = harf.audioWarning = new AudioClip();
    }

    /// <summary>
    /// Words go ism, fayl, harf in turn. GameManager never releases the first, so the scene starts
    /// it falling.
    /// </summary>
    static GameObject Word(int index)
    {
        GameObject word = new GameObject("word " + index);
        word.tag = Kinds[index % 3];
        word.AddComponent<BoxCollider2D>();
        word.AddComponent<Rigidbody2D>().gravityScale = index == 0 ? 0.1f : 0f;
        return word;
    }

    T Bin<T>(string kind) where T : MonoBehaviour
    {
        T bin = Add<T>(kind + " bin");
        bin.gameObject.AddComponent<BoxCollider2D>();
        bins[kind] = bin.gameObject;
        return bin;
    }
}
