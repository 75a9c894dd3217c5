/// <summary>
/// The face a creature shows with a comment (CommentData.creatureFace): its normal face, or one of
/// the three emotions of its face row (FaceData.emo1 to emo3).
/// </summary>
public enum CreatureFaceType
{
	Normal = 0,
}
