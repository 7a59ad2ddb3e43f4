using UnityEngine;

/// <summary>
/// One entry of HudCameraScript.levels: the end point, whose parent is the level's bay, and the
/// level's time in seconds.
/// </summary>
[System.Serializable]
public class LevelInfo
{
    public GameObject EndPoint;
    public float levelTime;
}
