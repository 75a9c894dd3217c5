using UnityEngine;
using Xunit;

public class FaceDataManagerTests : GameTest
{
    [Fact]
    public void FaceLookupsReadTheRowsOfTheTableAsset()
    {
        WriteTable("facedata", new[]
        {
            new { _faceillust = "hero_a", _emo1 = "smile", _emo1x = 1.5f, _emo1y = 2f },
            new { _faceillust = "hero_b", _emo1 = "", _emo1x = 0f, _emo1y = 0f },
        });

        var row = FaceDataManager.instance.GetFaceData("hero_a");
        Assert.Equal("smile", FaceDataManager.instance.GetFaceName(row, 1));
        Assert.Equal(new Vector3(1.5f, 2f, 0f), FaceDataManager.instance.GetFacePosition(row, 1));
        Assert.Equal(string.Empty, FaceDataManager.instance.GetFaceName(row, 5));
        Assert.Null(FaceDataManager.instance.GetFaceData("nobody"));
        Assert.Same(FaceDataManager.GetDataAtIndex(1), FaceDataManager.GetDataWithValue(0, "hero_b"));
        Assert.Equal(1, FaceDataManager.GetIndexWithValue(0, "hero_b"));
        Assert.Equal(-1, FaceDataManager.GetIndexWithValue(0, "hero_c"));
    }
}
