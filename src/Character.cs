using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A unit on the battle map (Player, Monster, Npc derive from it).
/// </summary>
public class Character : MonoBehaviour
{
	[SerializeField]
	private List<SkillEffectType> _immuneEffects = new List<SkillEffectType>();

	/// <summary>
	/// Set by the derived class when it is initialised (Npc.Init assigns an NpcDataContainer).
	/// </summary>
	public CreatureDataContainer data { get; protected set; }

	public StatContainer stats { get; protected set; }
	public StatusEffectContainer effects { get; protected set; }
	public GameStateMachine states { get; protected set; }
	public SkillContainer skills { get; protected set; }
	public CharacterAsset assets { get; protected set; }
	public DefaultAI ai { get; protected set; }

	/// <summary>
	/// The side the unit fights for; Camp.Add sets it.
	/// </summary>
	public Camp camp { get; set; }

	public CharacterType characterType { get; protected set; }

	public bool isInAction { get; private set; }

	/// <summary>
	/// Raised when the unit starts dying (CallDieHandler) and once it is dead and leaves the map
	/// (CallDeadHandler).
	/// </summary>
	public event Action<Character> OnDie;
	public event Action<Character> OnDead;

	protected virtual void Awake()
	{
		CreateContainers();
	}

	/// <summary>
	/// Sets the unit up for the creature of the record: its battle data, stats and assets. A null
	/// record sets up the containers only, for a class that builds the rest itself (Npc).
	/// </summary>
	public virtual void Init(CreatureData odata)
	{
		CreateContainers();
		if (odata == null)
			return;

		data = new CreatureDataContainer(odata);
		stats = new StatContainer(this);
		assets = new CharacterAsset(this);
		for (int i = 0; i < 5; i++)
			skills.AddSkill(data.skillId(i));
	}

	private void CreateContainers()
	{
		if (effects == null)
			effects = new StatusEffectContainer(this);
		if (states == null)
			states = new GameStateMachine(this);
		if (skills == null)
			skills = new SkillContainer(this);
	}

	protected virtual void Update()
	{
		if (states != null)
			states.Update();
	}

	protected virtual void OnDestroy()
	{
		RemoveAllEvents();
		if (camp != null)
			camp.Remove(this);
	}

	public virtual bool IsAlly(Character rhs)
	{
		if (rhs == null)
			return false;
		return rhs == this || (camp != null && rhs.camp == camp);
	}

	public virtual bool IsOpponent(Character rhs)
	{
		if (rhs == null || rhs == this)
			return false;
		return camp != null && rhs.camp != null && rhs.camp != camp;
	}

	public bool HasImmuneEffect(SkillEffectType type)
	{
		return _immuneEffects.Contains(type);
	}

	public virtual void StartGame()
	{
		if (ai != null)
			ai.StartGame();
	}

	public virtual void StartAction()
	{
		isInAction = true;
	}

	public virtual void EndAction()
	{
		isInAction = false;
	}

	public virtual void CallDieHandler()
	{
		if (OnDie != null)
			OnDie(this);
	}

	/// <summary>
	/// The unit is dead: it leaves its camp and the map (its object is destroyed at the end of the
	/// frame, and until then it takes no part in an action).
	/// </summary>
	public virtual void CallDeadHandler()
	{
		if (OnDead != null)
			OnDead(this);
		if (camp != null)
			camp.Remove(this);
		BattleManager.instance.ReserveDestroy(this);
		Destroy(gameObject);
	}

	public virtual void OnExitState(GameState exitedState)
	{
		if (exitedState is DeathState)
		{
			CallDeadHandler();
		}
		else if (stats != null && stats.IsDead() && !states.HasState<DeathState>())
		{
			states.PushToBack<DeathState>(this, new object[0]);
		}
	}

	protected virtual void RemoveAllEvents()
	{
		OnDie = null;
		OnDead = null;
	}
}
