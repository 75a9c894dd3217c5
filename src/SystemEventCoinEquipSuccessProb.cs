/// <summary>
/// Plain data row of integer fields plus float and int arrays.
/// </summary>
public class SystemEventCoinEquipSuccessProb
{
	public int idx;
	public int base_equip_enchant;
	public int event_code;
	public float[] event_prob;
	public int[] coin_cost;
}
