/// <summary>
/// Kinds of local push notice, for expedition endings and stamina recovery.
/// </summary>
public enum LocalPushType
{
	FinishExpedition,
	FinishExpeditionWithArtifact,
	FullyRecoverStamina,
	EnableReceiptStamina
}
