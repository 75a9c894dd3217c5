using System;

/// <summary>
/// A camera zoom of the battle (GameRule's lists for tagging in and counter attacks, set in the
/// inspector): the camera's size at the zoom and how long the zoom takes.
/// </summary>
[Serializable]
public class CameraZoomInfo
{
	public float zoomSize;
	public float zoomTime;
}

/// <summary>
/// The camera zoom of one skill's cast.
/// </summary>
[Serializable]
public class SkillCameraZoomInfo : CameraZoomInfo
{
	public int skillId;
}
