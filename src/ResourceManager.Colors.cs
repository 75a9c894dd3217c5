using UnityEngine;

/// <summary>
/// The colours the texts give an equipment by its quality (the chat's equipment links): white for the
/// lowest qualities, then green, blue, purple, and orange for Legend; a transcended equipment is red
/// whatever its quality.
/// </summary>
public partial class ResourceManager
{
	private static readonly Color[] equipQualityColors =
	{
		Color.white,
		Color.white,
		new Color(0.27f, 0.85f, 0.27f),
		new Color(0.27f, 0.6f, 1f),
		new Color(0.72f, 0.36f, 1f),
		new Color(1f, 0.6f, 0.1f),
	};

	private static readonly Color transcendEquipColor = new Color(1f, 0.25f, 0.25f);

	public static Color GetEquipQualityColor(EquipQuality quality, bool isTranscend)
	{
		if (isTranscend)
			return transcendEquipColor;
		int index = Mathf.Clamp((int)quality, 0, equipQualityColors.Length - 1);
		return equipQualityColors[index];
	}
}
