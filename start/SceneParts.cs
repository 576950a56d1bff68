// The start: what the scene file and the prefabs would hold that the wiring can't tell from the fields alone:
// the components of prefabs, the length of arrays, the prefabs that Resources.Load asks for.
using System;
using UnityEngine;

public static class SceneParts
{
    public static void Define()
    {
    }

    public static void Prefabs()
    {
    }
}
