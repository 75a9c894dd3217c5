using System;
using System.Collections.Generic;

/// <summary>
/// One state of a unit's turn (attacking, dying, ...), run by the unit's GameStateMachine: it
/// enters, runs each frame until it is finished, and exits.
/// </summary>
public abstract class GameState
{
	public Character owner { get; private set; }

	public object caller { get; private set; }
	public object[] parameters { get; private set; }

	public bool isFinished { get; protected set; }

	internal void Setup(Character owner, object caller, object[] parameters)
	{
		this.owner = owner;
		this.caller = caller;
		this.parameters = parameters ?? new object[0];
	}

	public virtual void Enter()
	{
	}

	public virtual void Execute()
	{
		isFinished = true;
	}

	public virtual void Exit()
	{
	}
}

public class AttackState : GameState
{
	public override void Enter()
	{
		owner.StartAction();
	}

	public override void Exit()
	{
		owner.EndAction();
	}
}

/// <summary>
/// The unit dies: it announces its death on entering; when the state ends the unit is dead
/// (Character.OnExitState).
/// </summary>
public class DeathState : GameState
{
	public override void Enter()
	{
		owner.CallDieHandler();
	}
}

/// <summary>
/// The unit is down but not yet dead (it can still be revived); the state lasts while its health is
/// gone, and attacks on it cannot miss.
/// </summary>
public class MoribundState : GameState
{
	public override void Execute()
	{
		isFinished = !owner.stats.IsDead();
	}
}

/// <summary>
/// The states of a unit (Character.states): the one it is in and those queued after it, run in
/// turn from the unit's Update. When a state ends the unit is told (Character.OnExitState).
/// </summary>
public class GameStateMachine
{
	private readonly LinkedList<GameState> _queue = new LinkedList<GameState>();

	public GameStateMachine(Character owner)
	{
		this.owner = owner;
	}

	public Character owner { get; private set; }

	public GameState current { get; private set; }

	public bool HasState<T>() where T : GameState
	{
		if (current is T)
			return true;
		foreach (GameState state in _queue)
		{
			if (state is T)
				return true;
		}
		return false;
	}

	public T PushToBack<T>(object caller, object[] parameters) where T : GameState, new()
	{
		T state = new T();
		state.Setup(owner, caller, parameters);
		_queue.AddLast(state);
		return state;
	}

	public void Update()
	{
		if (current == null)
		{
			if (_queue.Count == 0)
				return;
			current = _queue.First.Value;
			_queue.RemoveFirst();
			current.Enter();
		}

		current.Execute();
		if (current.isFinished)
		{
			GameState exited = current;
			current = null;
			exited.Exit();
			owner.OnExitState(exited);
		}
	}
}
