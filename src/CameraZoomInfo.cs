using System;

/// <summary>
/// A camera zoom of the battle (GameRule's lists for tagging in and counter attacks, set in the
/// inspector).
/// </summary>
[Serializable]
public class CameraZoomInfo
{
}

[Serializable]
public class SkillCameraZoomInfo : CameraZoomInfo
{
}
