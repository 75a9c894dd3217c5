// Stand-in for 2D Toolkit's sprite collection: a named collection of sprites; GetSpriteIdByName gives a
// sprite's id in it, the given default for a name it does not hold.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteCollectionData : MonoBehaviour
{
    public string spriteCollectionName;
    public List<string> spriteNames = new List<string>();

    public int GetSpriteIdByName(string name, int defaultValue)
    {
        int id = spriteNames.IndexOf(name);
        return id < 0 ? defaultValue : id;
    }
}
