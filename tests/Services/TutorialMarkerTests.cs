/*
 * Checks that a dungeon list element gets a tutorial marker only while its dungeon is the last one
 * found, and loses the marker when it is removed.
 */
using IXMERO.Tutorial;
using UnityEngine;
using Xunit;

public class TutorialMarkerTests : UITest
{
    [Fact]
    public void TheDungeonIsMarkedWhileItIsTheLastDungeon()
    {
        WriteTable("regiondata", new object[] { new { _regionId = 0x101, _regionType = 0 } });
        WriteTable("dungeondata", new object[] { new { _dgId = 0x101010, _regionId = 0x101, _dgNo = 1 }, new { _dgId = 0x101020, _regionId = 0x101, _dgNo = 2 } });
        WriteTable("routedata", new object[0]);
        var dungeons = DungeonManager.instance;
        dungeons.AddDungeonClear(new ClearStageInfo(0x101010));
        // The last dungeon is found from the clears, so it is searched again after each new clear.
        dungeons.FindLastRegionAndDungeon();

        var element = new GameObject("Dungeon 1");
        MarkerEvaluator.AttachToDungeonElementIfApplicable(element, 0x101010);
        var other = new GameObject("Dungeon 2");
        MarkerEvaluator.AttachToDungeonElementIfApplicable(other, 0x101020);
        // The marker appears only after a frame has run.
        UnityEngine.Player.Frame();
        var marker = element.transform.Find("Marker");
        Assert.NotNull(marker);
        Assert.False(marker.GetComponent<BoxCollider>().enabled);
        Assert.Equal(0, other.transform.childCount);
        // Taken off, the marker goes with its spawner.
        MarkerEvaluator.RemoveFrom(element);
        // Unity destroys objects at the end of the frame, so frames pass before the child count is
        // read.
        Frames(2);
        Assert.Equal(0, element.transform.childCount);

        // The next dungeon cleared: the list shows the element again without the marker.
        dungeons.AddDungeonClear(new ClearStageInfo(0x101020));
        dungeons.FindLastRegionAndDungeon();
        var again = new GameObject("Dungeon 1");
        MarkerEvaluator.AttachToDungeonElementIfApplicable(again, 0x101010);
        UnityEngine.Player.Frame();
        Assert.Equal(0, again.transform.childCount);
    }
}
