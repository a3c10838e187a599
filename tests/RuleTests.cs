// The rules that play rests on, related cases together.
using UnityEngine;
using Xunit;

public class RuleTests : SceneTest
{
    [Fact]
    public void ThePandaLandsOnARaisedLandAndFallsWhenItHasPassed()
    {
        StartRun();
        Place("Land", 200).transform.localPosition += new Vector3(0, 110, 0);
        Do("key Space", "wait 0.8");
        Assert.Equal(-149, Panda.localPosition.y);
        Do("wait 1.5");
        Assert.Equal(-299, Panda.localPosition.y);
    }

    [Fact]
    public void AHeldJumpGoesHigherAndADiveShakesTheScreenOnLanding()
    {
        StartRun();
        float tap = Peak("key Space"), held = Peak("key Space 0.2");
        Assert.True(held > tap + 50);
        Transform shaken = Game.mUICamera.transform.parent;
        Do("key Space", "wait 0.2", "key Space", "wait 0.25");
        Assert.Equal(-299, Panda.localPosition.y);
        Assert.NotEqual(Vector3.zero, shaken.localPosition);
        Do("wait 0.5");
        Assert.Equal(0, shaken.localPosition.x, 4);
    }

    [Theory]
    [InlineData("Enemy_1", true)]
    [InlineData("Bullet_3", true)]
    [InlineData("Bullet_4", false)]
    [InlineData("Item_Trap", false)]
    public void LandingOnAThingFromAboveStompsItUnlessItIsATrap(string name, bool stomped)
    {
        StartRun();
        GameObject thing = DropOn(name);
        Do("wait 0.5");
        Assert.Equal(stomped, thing == null);
        Assert.Equal(stomped ? "3" : "2", Hearts);
        Assert.Equal(stomped, Panda.localPosition.y > -100);
    }

    [Fact]
    public void TouchingAnEnemyOtherwiseThanFallingOnItHurtsThenBlinksWithoutHurt()
    {
        StartRun();
        GameObject enemy = Place("Enemy_1", 40);
        Do("wait 0.1");
        Assert.Equal("2", Hearts);
        Assert.True(enemy != null);
        Assert.Equal("Face_Cry", Game.mPlayer.mRender.GetSpriteTransform("head").overrideSprite.name);
        Place("Enemy_1", 40);
        Place("Bullet_4", 40);
        float alpha = Game.mPlayer.mRender.color.a;
        Do("wait 0.2");
        Assert.Equal("2", Hearts);
        Assert.NotEqual(alpha, Game.mPlayer.mRender.color.a);
        Do("wait 1.5");
        Assert.Equal(1, Game.mPlayer.mRender.color.a);
        Do("key Space", "wait 0.1");
        Place("Enemy_1", 40).transform.localPosition += new Vector3(0, 60, 0);
        Do("wait 0.1");
        Assert.Equal("1", Hearts);
    }

    [Fact]
    public void SuperModeGrowsThePandaSpeedsTheWorldAndDestroysWhatItTouches()
    {
        StartRun();
        Place("Item_1", 40);
        Do("wait 0.7");
        Assert.Equal(2, Panda.localScale.x, 3);
        Assert.Equal(3, Game.mMoveScale, 3);
        Assert.Equal("Face_Happy", Game.mPlayer.mRender.GetSpriteTransform("head").overrideSprite.name);
        GameObject enemy = Place("Enemy_1", 40), trap = Place("Item_Trap", 40);
        Do("wait 0.1");
        Assert.True(enemy == null);
        Assert.Equal("3", Hearts);
        Do("wait 4");
        Assert.Equal(1, Panda.localScale.x, 3);
        Assert.Equal(1.2f, Game.mMoveScale, 3);
    }

    [Fact]
    public void AnItemJumpSpringsFromAboveOnlyAndTheCameraFollows()
    {
        StartRun();
        Place("Item_Jump", 40);
        Do("wait 0.1");
        Assert.Equal(-299, Panda.localPosition.y);
        DropOn("Item_Jump");
        Do("wait 1");
        Assert.True(Panda.localPosition.y > 500);
        Assert.True(Game.mPlayer.mCamera.localPosition.y > 100);
    }

    [Fact]
    public void ASecondDialogDoesNotOpenWhileOneIsOpen()
    {
        Do("wait 0.1", "click Btn_Setting", "wait 0.5", "click Btn_AboutUs", "wait 0.5");
        Assert.Null(GameObject.Find("Panel_AboutUs"));
        Do("click Btn_Back", "wait 1.1", "click Btn_AboutUs", "wait 0.1");
        Assert.NotNull(GameObject.Find("Panel_AboutUs"));
    }

    [Fact]
    public void WinterParticlesRunInTheFourthSeasonOnly()
    {
        StartRun();
        BGControler.mAllMoveDistance = 11520 * 3 - 1;
        Do("wait 0.1");
        Assert.True(Game.mParticle[2].isPlaying);
        Assert.Equal("collceting_4", Get<UISprite>("Sprite_Food").spriteName);
        BGControler.mAllMoveDistance = 11520 * 4 - 1;
        Do("wait 0.1");
        Assert.False(Game.mParticle[2].isPlaying);
        Assert.Equal("collceting_1", Get<UISprite>("Sprite_Food").spriteName);
    }

    [Fact]
    public void RainFallsInTheFirstSeasonFromTheSecondYearOn()
    {
        StartRun();
        Assert.False(Game.mRainParticle.mParticle.isPlaying);
        BGControler.mAllMoveDistance = 11520 * 4 - 50;
        Do("wait 2");
        Assert.True(Game.mRainParticle.mParticle.isPlaying);
        Assert.InRange(Get<AudioSource>("Sound/Rain").volume, 0.1f, 0.4f);
        BGControler.mAllMoveDistance = 11520 * 5 - 1;
        Do("wait 4.1");
        Assert.Equal(0, Get<AudioSource>("Sound/Rain").volume);
        Assert.False(Game.mRainParticle.mParticle.isPlaying);
    }

    [Fact]
    public void APieceOutOfViewLeapfrogsItsPartnerAndGoesRoundAfterTheSixteenth()
    {
        StartRun();
        MoveBG piece = GameObject.Find("BG_1").GetComponent<MoveBG>();
        piece.mIdx = 15;
        piece.transform.parent.localPosition = new Vector3(-3000, 0, 0);
        Do("wait 0.05");
        Assert.Equal(1, piece.mIdx);
        Assert.Equal(piece.mOther.transform.localPosition.x + piece.mOther.width, piece.transform.localPosition.x);
    }

    static float Peak(string jump)
    {
        float peak = Panda.localPosition.y;
        Do(jump);
        for (int i = 0; i < 60; i++)
        {
            Do("wait 0.02");
            peak = Mathf.Max(peak, Panda.localPosition.y);
        }
        return peak;
    }
}
