using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A new start of the game for each test: the scenes registered, nothing saved.</summary>
public abstract class Stage
{
    protected Stage()
    {
        Engine.Reset();
        AdvertismentHandler.initialized = AdvertismentHandler.showing = false;
        Scenes.RegisterAll();
    }

    protected static void Load(string scene)
    {
        Application.LoadLevel(scene);
        Engine.Frame();
    }

    protected static void Tap(string name, int nth = 0)
    {
        Engine.Tap(name, nth);
        Engine.Frame();
    }

    protected static bool Shows(string name) => Engine.Drawn.Any(d => d.Name == name);

    protected static string[] Buttons() => Engine.Drawn.Where(d => d.Kind == "Button").Select(d => d.Name).ToArray();

    protected static void AssertNear(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 3);
        Assert.Equal(expected.y, actual.y, 3);
        Assert.Equal(expected.z, actual.z, 3);
    }
}
