using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean engine state with its own folder for the save and settings.
/// </summary>
public abstract class EngineTest : IDisposable
{
    protected readonly string folder = Directory.CreateTempSubdirectory().FullName;

    protected EngineTest()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Host.Reset(folder);
    }

    public void Dispose() => Directory.Delete(folder, true);

    protected static XMLFile Save => LoadSaveManager.SaveMg.activeSave;

    /// <summary>The save as the file holds it, read by a new manager.</summary>
    protected static XMLFile Saved()
    {
        var live = LoadSaveManager.SaveMg;
        var saved = new GameObject("reader").AddComponent<LoadSaveManager>().activeSave;
        LoadSaveManager.SaveMg = live;
        return saved;
    }

    /// <summary>A script on a new object with its references filled as its scene would.</summary>
    protected static T Make<T>(string tag = "Untagged") where T : MonoBehaviour
    {
        var script = new GameObject(typeof(T).Name) { tag = tag }.AddComponent<T>();
        Host.Fill(script);
        return script;
    }

    /// <summary>Loads the scene with its LoadSaveManager and one script filled.</summary>
    protected static T Open<T>(int scene = 0) where T : MonoBehaviour
    {
        T script = null;
        Host.Load(scene, () =>
        {
            new GameObject("LoadSaveManager").AddComponent<LoadSaveManager>();
            script = Make<T>();
        });
        return script;
    }

    protected static void Frames(int count, params KeyCode[] keys)
    {
        for (int i = 0; i < count; i++) Host.Frame(keys);
    }

    protected static T Field<T>(object script, string name) => Host.Get<T>(script, name);
}
