using System.Collections.Generic;

/// <summary>
/// What the inventory managers share: the entries of the player's camp, and the entries of each
/// visited lord's camp in a cache of their own (InventoryVisit). items, GetItem and the changes
/// answer for the camp the screens show.
/// </summary>
public abstract class InventoryManagerBase<T> where T : InventoryDataBase
{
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

	public List<T> items { get { return camp.items; } }

	public T GetItem(long instanceId)
	{
		foreach (T item in camp.items)
		{
			if (item.instanceId == instanceId)
				return item;
		}
		return null;
	}

	public void ClearVisitCache(long userId)
	{
		_visitCamps.Remove(userId);
	}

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

	protected T Remove(long instanceId)
	{
		T item = GetItem(instanceId);
		if (item != null)
			camp.items.Remove(item);
		return item;
	}
}
