using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the host's part for the first activity: runs the frames of the "activity1" scene and drops
/// each word, once released, into the bin that the next argument names (ism, fayl or harf), going
/// round the arguments until the round ends.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length == 0 || args.Any(arg => !Activity1Scene.Kinds.Contains(arg)))
        {
            Console.Error.WriteLine("usage: example BIN [BIN ...]   (each BIN is ism, fayl or harf)");
            return 2;
        }
        Activity1Scene scene = new Activity1Scene();
        GameManager manager = scene.manager;
        int next = 0;
        while (next < manager.allObjects.Length && !manager.winScreen.activeSelf)
        {
            Host.Frame();
            GameObject word = manager.allObjects[next];
            if (word.GetComponent<Rigidbody2D>().gravityScale == 0f)
            {
                continue;
            }
            string bin = args[next % args.Length];
            Host.Contact(word, scene.bins[bin]);
            Host.Frame();
            Console.WriteLine($"{word.name,-7} {word.tag,-4} -> {bin,-4} bin: stars {SceneObjects.Lit(manager.stars)}, healthCount {manager.healthCount}, hearts {SceneObjects.Lit(manager.health)}");
            next++;
        }
        // Lets the last words hide, as they do one or eight seconds after their drop.
        Host.Run(8f);
        Console.WriteLine($"win screen shows: {manager.winScreen.activeSelf}; PlayerPrefs \"ism\": {PlayerPrefs.GetInt("ism")}");
        return 0;
    }
}
