/// <summary>
/// Item inventory events, values 0 and 1: an item updated or removed.
/// </summary>
public enum ItemInventoryEventType
{
    UpdateItem,
    RemoveItem,
}
