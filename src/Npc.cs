/*
 * Defines a non-player character that counts no one as an ally and players or monsters as
 * opponents. Init builds its stats, data, asset and AI objects from creature data, then loads five
 * skills; when dead it clears all status effects and destroys its game object.
 */
using UnityEngine;

public class Npc : Character
{ 
	public Npc() : base()
	{

	}

	public CreatureData odata {get; private set;}

	public override bool IsAlly(Character rhs)
	{
		return false;
	}

	public override bool IsOpponent(Character rhs)
	{
		return (rhs is Player) || (rhs is Monster);
	}


	public override void Init(CreatureData odata)
	{
		base.Init(null);

		this.odata = odata;

		stats = new StatContainer(this);
		data = new NpcDataContainer(this, odata);
		assets = new CharacterAsset(this);

		ai = new NpcAI(this);

		// Skill ids come from data, so this loop must run after data is assigned.
		for(int i = 0; i < 5; i++){
			skills.AddSkill(data.skillId(i));
		}
	}

	protected override void Awake()
	{
		characterType = CharacterType.Npc;
	}

	protected override void OnDestroy(){
		base.OnDestroy();
	}

	public override void CallDieHandler()
	{

	}

	public override void CallDeadHandler()
	{
		effects.RemoveAllEffects(StatusEffectContainerType.All, false);
		DestroyImmediate(this.gameObject);
	}

	public override void StartGame()
	{

	}

	public override void StartAction()
	{
		base.StartAction();
	}

	public override void EndAction()
	{
		base.EndAction();
	}

	protected override void RemoveAllEvents(){
		base.RemoveAllEvents();

	}
}
