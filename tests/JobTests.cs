// One test a job of shared/JOBS.md, played as a player would and read as a player would see it.
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class JobTests : SceneTest
{
    [Fact]
    public void SpaceJumpsThePandaAndItLandsBackOnTheLand()
    {
        StartRun();
        Do("key Space", "wait 0.2");
        Assert.True(Panda.localPosition.y > -250);
        Do("wait 1");
        Assert.Equal(-299, Panda.localPosition.y);
        Assert.Equal(0, Game.mPlayer.mVSpeed);
    }

    [Fact]
    public void BackgroundPiecesShowTheirPictureOrTakeTheLayersWidth()
    {
        string dir = Path.Combine("Season", "BG", "S1", "L2");
        Directory.CreateDirectory(dir);
        File.WriteAllBytes(Path.Combine(dir, "1.png"), Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAA+gAAAABCAAAAABoa9vvAAAAEUlEQVR42mNgGAWjYBQMewAAA+kAAQgrTBsAAAAASUVORK5CYII="));
        try
        {
            Do("wait 0.1");
        }
        finally
        {
            Directory.Delete("Season", true);
        }
        Assert.Equal(1002, Piece(2, "BG_1").width);
        Assert.Equal(GameMainManager.GetLayerDistance(2), Piece(2, "BG_2").width);
    }

    static UITexture Piece(int layer, string name)
    {
        return Engine.mObjects.Find(g => g.name == name && g.transform.parent.name == "Layer_" + layer).GetComponent<UITexture>();
    }
}
