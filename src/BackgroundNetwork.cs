using UnityEngine;

/// <summary>
/// A background tile of the match: it wraps around the named plane as background does around the
/// plane tagged Player, since every plane is tagged Player here.
/// </summary>
public class BackgroundNetwork : background
{
    public void AssignBackground(string playerName)
    {
        player = GameObject.Find(playerName);
    }
}
