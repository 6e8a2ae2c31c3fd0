// Level scenes "City-NN": built by Level().
using UnityEngine;

public static partial class Scenes
{
    static void Level()
    {
    }
}
