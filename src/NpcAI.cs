/*
 * Drives an Npc through DefaultAI; when an attack state exits with the owner dead, it queues a
 * death state instead of forwarding the exit.
 */
using UnityEngine;

public class NpcAI : DefaultAI
{
	public NpcAI(Character owner) : base(owner)
	{

	}

	public override void StartGame(){
		base.StartGame();
	}

	public override void Execute()
	{
		base.Execute();
	}

	private void OnExitState(GameState exitedState)
	{
		if( exitedState is AttackState && owner.stats.IsDead())
		{
			owner.states.PushToBack<DeathState>(null, new object[0]);
		}
		else {
			owner.OnExitState(exitedState);
		}
	}
}
