using System;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

// The game keeps its singletons and the stand-in engine its scene in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class TestDevice
{
    /// <summary>
    /// Each run starts on a device with no saved data (PlayerPrefs and files under persistentDataPath).
    /// </summary>
    [ModuleInitializer]
    internal static void freshDeviceData()
    {
        Environment.SetEnvironmentVariable("GAME_PERSISTENT_DATA", Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId));
    }
}
