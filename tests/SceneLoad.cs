using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class SceneLoad
{
    // The example's scene with the level saved on the device, after its first frame.
    public static DressScene load(int level = 0, int lang = 0, bool guonei = false)
    {
        EngineHost.Reset();
        PlayerPrefs.SetInt("level", level);
        DressScene s = DressScene.load(lang, guonei);
        EngineHost.Step();
        return s;
    }
}
