using UnityEngine;
using System.Collections.Generic; 

public class temptk2dCollectionList {
	public List<tk2dSpriteCollectionData> tk2dCollectionList = new List<tk2dSpriteCollectionData>();
	
	public temptk2dCollectionList ()
	{
	
	}
	
	public void AddCollectionData (tk2dSpriteCollectionData newColltionData)
	{
		if (tk2dCollectionList.Count == 0)
		{
			tk2dCollectionList.Add(newColltionData);
			return;
		}
		
		for(int i =0;i< tk2dCollectionList.Count;i++)
		{
			// Names are compared exactly, so the first collection added under a name is kept and
			// later ones are ignored.
			if(tk2dCollectionList[i].spriteCollectionName == newColltionData.spriteCollectionName)
			{
				return;
			}
		}
		tk2dCollectionList.Add (newColltionData);
	}
	
	public tk2dSpriteCollectionData GetSpriteCollectionData (string spriteName)
	{
		for(int i =0;i< tk2dCollectionList.Count;i++)
		{
			int index = tk2dCollectionList[i].GetSpriteIdByName(spriteName, -1);
			// A collection counts as holding the sprite only when a valid id is returned, and
			// the first such collection in insertion order is returned.
			if(index >= 0)
			{
				return tk2dCollectionList[i];
			}
		}
		
		return null;
	}
	
	public void DestroyCollectionData()
	{
		for(int i =0;i< tk2dCollectionList.Count;i++)
		{
			tk2dCollectionList[i] = null;
		}
		
		tk2dCollectionList.Clear();
		
		// After this, AddCollectionData and GetSpriteCollectionData throw NullReferenceException.
		tk2dCollectionList = null;
	}
}
