using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The parts that the host builds a scene from, as a scene would hold them. Art is not part of the
/// project, so sprites are blank.
/// </summary>
public static class SceneObjects
{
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
    public static Image[] Images(string name, int count, bool enabled)
    {
        return Enumerable.Range(0, count).Select(i =>
        {
            Image image = Add<Image>(name + " " + i);
            image.sprite = new Sprite();
            image.enabled = enabled;
            return image;
        }).ToArray();
    }

    /// <summary>
    /// How many of the images show.
    /// </summary>
    public static int Lit(Image[] images)
    {
        return images.Count(image => image.enabled);
    }
}
