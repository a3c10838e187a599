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
}
