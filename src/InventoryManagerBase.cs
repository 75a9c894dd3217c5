using System.Collections.Generic;

/// <summary>
/// What the inventory managers share: the entries of the player's camp, and the entries of each
/// visited lord's camp in a cache of their own (InventoryVisit). items, GetItem and the changes
/// answer for the camp the screens show.
/// </summary>
public abstract class InventoryManagerBase<T> where T : InventoryDataBase
{
	/// <summary>
	/// The entries of one camp.
	/// </summary>
	protected class Camp
	{
		public readonly List<T> items = new List<T>();
		/// <summary>
		/// The camp's creatures take their potentials into their stats.
		/// </summary>
		public bool updateDynamicPotentialData = true;
	}

	private readonly Camp _ownCamp = new Camp();
	private readonly Dictionary<long, Camp> _visitCamps = new Dictionary<long, Camp>();

	/// <summary>
	/// The camp the screens show.
	/// </summary>
	protected Camp camp
	{
		get
		{
			if (!InventoryVisit.isVisiting)
				return _ownCamp;

			long lordId = InventoryVisit.visitLordId;
			Camp visitCamp;
			if (!_visitCamps.TryGetValue(lordId, out visitCamp))
			{
				visitCamp = new Camp();
				_visitCamps.Add(lordId, visitCamp);
			}
			return visitCamp;
		}
	}

	/// <summary>
	/// The entries held, in the order they came.
	/// </summary>
	public List<T> items { get { return camp.items; } }

	/// <summary>
	/// The entry of an instance id, or null.
	/// </summary>
	public T GetItem(long instanceId)
	{
		foreach (T item in camp.items)
		{
			if (item.instanceId == instanceId)
				return item;
		}
		return null;
	}

	/// <summary>
	/// Forgets what was loaded of a visited lord's camp.
	/// </summary>
	public void ClearVisitCache(long userId)
	{
		_visitCamps.Remove(userId);
	}

	/// <summary>
	/// Holds an entry; one with the same instance id is replaced.
	/// </summary>
	protected void Add(T item)
	{
		if (item == null)
			return;

		List<T> list = camp.items;
		int index = list.FindIndex(held => held.instanceId == item.instanceId);
		if (index >= 0)
			list[index] = item;
		else
			list.Add(item);
	}

	/// <summary>
	/// Takes an entry away and answers it, or null when it was not held.
	/// </summary>
	protected T Remove(long instanceId)
	{
		T item = GetItem(instanceId);
		if (item != null)
			camp.items.Remove(item);
		return item;
	}
}
