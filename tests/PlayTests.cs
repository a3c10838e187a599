// What a player does in the game, played as a player would and read as a player would see it.
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class PlayTests : SceneTest
{
    [Fact]
    public void TitleOpensTheMaskPlaysItsMusicAndSetsTheSolarTermsRound()
    {
        Do("wait 1.5");
        Assert.Null(GameObject.Find("Mask"));
        Assert.Equal("Music/BGM_Title", Get<AudioSource>("OOAudioPlayer").clip.name);
        Assert.True(Game.mParticle[0].isPlaying);
        for (int i = 1; i <= 24; i++)
        {
            Assert.Equal("JieQi_" + i, GameObject.Find("Session_" + i).GetComponent<UISessionRotater>().Spr_Txt.spriteName);
            Assert.Equal((i - 1) * 15, GameObject.Find("Session_" + i).transform.localEulerAngles.z, 3);
        }
        Assert.Equal(new Vector3(-200, 100, 0), GameObject.Find("Bird_1").transform.localPosition);
    }

    [Fact]
    public void ClickOnTheTitleStartsARun()
    {
        StartRun();
        Assert.Equal(EGameStatus.Playing, Game.mGameStatus);
        Assert.Equal("Music/BGM_Game", Get<AudioSource>("OOAudioPlayer").clip.name);
        Assert.False(Game.mParticle[0].isPlaying);
        Assert.NotEqual(new Vector3(-200, 100, 0), GameObject.Find("Bird_1").transform.localPosition);
        Assert.Equal(Vector3.zero, GameObject.Find("GameUI_TopLeft").transform.localPosition);
        Assert.Equal(Vector3.zero, Game.Panel_Game.transform.localPosition);
        Assert.Equal("0", Get<UILabel>("Label_Food").text);
        Assert.Equal("3", Hearts);
        Assert.Equal(0, Game.Panel_Title.Title_Name.GetComponent<UIWidget>().alpha);
        Assert.Null(GameObject.Find("Panel_Title"));
        Assert.False(Game.Panel_Title.GetComponent<BoxCollider>().enabled);
    }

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
    public void FoodAndHeartsAreCounted()
    {
        StartRun();
        GameObject food = Place("Food", 40), heart = Place("Heart", 200);
        Do("wait 0.6");
        Assert.Equal("1", Get<UILabel>("Label_Food").text);
        Assert.Equal("4", Hearts);
        Assert.True(food == null && heart == null);
    }

    [Fact]
    public void SeasonsTurnWithTheDistanceRun()
    {
        StartRun();
        Assert.Equal("collceting_1", Get<UISprite>("Sprite_Food").spriteName);
        BGControler.mAllMoveDistance = 11515;
        Do("wait 0.1");
        Assert.Equal("collceting_2", Get<UISprite>("Sprite_Food").spriteName);
        Place("Food", 0);
        Do("wait 0.1");
        Assert.Equal(1, Game.GetSeasonFood(1));
        Assert.Equal("1", Get<UILabel>("Label_Food").text);
        Assert.True(Get<UISessionCircle>("Session_Circle").transform.localEulerAngles.z < 360 - 3);
        Assert.True(Label(1).transform.localScale.x > Label(2).transform.localScale.x);
        Assert.True(Label(7).alpha < 0.3f);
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

    [Fact]
    public void RunningLeavesDustOnLayerEnemy()
    {
        StartRun();
        int dust = DustCount();
        Do("wait 1");
        Assert.True(DustCount() >= dust + 2);
        Do("key Space", "wait 0.2");
        dust = DustCount();
        Do("wait 0.4");
        Assert.Equal(dust, DustCount());
    }

    [Fact]
    public void LosingTheLastHeartShowsTheLosePanelWithTheDaysRun()
    {
        StartRun();
        Game.mHeartCount = 1;
        BGControler.mAllMoveDistance = 126.246574f * 400.5f;
        Place("Enemy_1", 40);
        Do("wait 0.1");
        Assert.Equal(EGameStatus.Die, Game.mGameStatus);
        Assert.False(Game.mPlayer.collider.enabled);
        Assert.True(Game.mUICamera.GetComponent<BlurEffect>().enabled);
        Do("wait 4");
        Assert.Equal(Vector3.zero, GameObject.Find("Panel_Lose").GetComponent<PanelLose>().Group_Main.transform.localPosition);
        Assert.Equal("0", Get<UILabel>("Label_Count_2").text);
        Assert.Equal("35", Get<UILabel>("Label_Days").text);
        Assert.Equal("1", Get<UILabel>("Label_Years").text);
        Assert.Equal(1, Get<UILabel>("Label_Years").alpha);
    }

    [Fact]
    public void PauseStopsTimeAndContinueCountsDownOnRealTime()
    {
        StartRun();
        Do("click Btn_Pause", "wait 1");
        float distance = BGControler.mAllMoveDistance;
        Assert.Equal(0, Time.timeScale);
        Assert.True(Game.mUICamera.GetComponent<BlurEffect>().enabled);
        Assert.Equal(Vector3.zero, Game.Panel_Pause.Group_Main.transform.localPosition);
        Do("click Btn_Continue", "wait 0.9");
        Assert.NotNull(GameObject.Find("Panel_Pause"));
        Do("wait 0.2");
        Assert.Null(GameObject.Find("Panel_Pause"));
        Assert.Equal("Count_3", Get<UISprite>("Count_Down").spriteName);
        Do("wait 1");
        Assert.Equal("Count_2", Get<UISprite>("Count_Down").spriteName);
        Do("wait 1");
        Assert.Equal("Count_1", Get<UISprite>("Count_Down").spriteName);
        Assert.Equal(distance, BGControler.mAllMoveDistance);
        Do("wait 1");
        Assert.Equal(1, Time.timeScale);
        Do("wait 0.5");
        Assert.True(BGControler.mAllMoveDistance > distance);
    }

    [Theory]
    [InlineData("Btn_Pause", "Btn_Retry", EGameStatus.Playing)]
    [InlineData(null, "Btn_Home", EGameStatus.Title)]
    public void RetryRunsAgainAndHomeGoesToTheTitle(string pause, string button, EGameStatus status)
    {
        StartRun();
        GameMainManager first = Game;
        if (pause != null)
        {
            Do("click " + pause, "wait 0.6");
        }
        else
        {
            Game.mHeartCount = 1;
            Place("Enemy_1", 40);
            Do("wait 1");
        }
        Do("click " + button, "wait 1");
        Assert.True(GameObject.Find("Mask").transform.localScale.x < 2);
        Do("wait 1");
        Assert.NotSame(first, Game);
        Assert.Equal(status, Game.mGameStatus);
        Assert.Equal(status == EGameStatus.Title, GameObject.Find("Panel_Title") != null);
    }

    [Fact]
    public void SettingsSlideInAndBackUndoesThem()
    {
        Do("wait 0.1", "click Btn_Setting", "wait 1.1");
        Assert.Equal(Vector3.zero, Game.Panel_Setting.Group_Main.transform.localPosition);
        Assert.Equal(new Vector3(600, 180, 0), Game.Panel_Title.Title_Name.transform.localPosition);
        Assert.Equal(0, Get<UIWidget>("Group_TopLeft").alpha);
        Assert.True(Game.mUICamera.GetComponent<BlurEffect>().enabled);
        Assert.False(Game.Panel_Title.GetComponent<BoxCollider>().enabled);
        Do("click Btn_Back", "wait 1.1");
        Assert.Null(GameObject.Find("Panel_Setting"));
        Assert.Equal(new Vector3(0, 180, 0), Game.Panel_Title.Title_Name.transform.localPosition);
        Assert.True(Game.Panel_Title.GetComponent<BoxCollider>().enabled);
        Assert.False(Game.mUICamera.GetComponent<BlurEffect>().enabled);
        Assert.False(Game.mIsOpenDialog);
    }

    [Fact]
    public void AboutUsPopsTheHeadsInAndAClickedHeadCriesAndHops()
    {
        Do("wait 0.1", "click Btn_AboutUs", "wait 1.2");
        for (int i = 1; i <= 5; i++) Assert.Equal(Vector3.one, GameObject.Find("Head_" + i).transform.localScale);
        Do("click Head_3");
        Assert.Contains(Engine.mObjects, g => g.name.StartsWith("Sound/Hurt_Enemy_") || g.name == "Sound/PandaCry");
        Do("wait 0.15");
        Assert.True(GameObject.Find("Head_3").transform.localPosition.y > 0);
        Do("wait 0.5", "click Btn_Back", "wait 1.2");
        Assert.Null(GameObject.Find("Panel_AboutUs"));
        Assert.False(Game.mIsOpenDialog);
    }

    [Fact]
    public void MusicAndSoundButtonsToggleTheVolumesAndIcons()
    {
        Do("wait 0.1", "click Btn_Music", "click Btn_Sound");
        Assert.Equal("Music_Off", Get<UISprite>("Btn_Music").spriteName);
        Assert.Equal("Sound_Off", Get<UISprite>("Btn_Sound").spriteName);
        Assert.Equal(0, Get<AudioSource>("OOAudioPlayer").volume);
        StartRun();
        Place("Heart", 40);
        Do("wait 0.1");
        Assert.Equal(0, Get<AudioSource>("Sound/EatFood").volume);
        Do("click Btn_Pause", "click Btn_Home", "wait 2.5");
        Assert.Equal("Music_Off", Get<UISprite>("Btn_Music").spriteName);
        Assert.Equal(0, Get<AudioSource>("OOAudioPlayer").volume);
    }

    [Fact]
    public void KeysSpeedTimeUpAddHeartsAndQuit()
    {
        StartRun();
        float distance = BGControler.mAllMoveDistance;
        Do("key F 0.1");
        Assert.True(BGControler.mAllMoveDistance - distance > 420 * 0.1f * 10);
        Do("wait 0.05");
        Assert.Equal(1, Time.timeScale);
        Do("key A 0.1");
        Assert.Equal("9", Hearts);
        Do("key Escape");
        Assert.True(Engine.mQuit);
    }

    [Fact]
    public void UniDragonClassLogsTheSkeletonFile()
    {
        string file = Path.GetTempFileName();
        File.WriteAllText(file, "{\"name\":\"Panda\",\"version\":2.3,\"frameRate\":24,\"armature\":[{\"skin\":[{\"name\":\"\",\"slot\":[{\"display\":[{\"transform\":{\"pX\":12.5}}]}]}]}]}");
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            Host.Start(file);
            Do("wait 0.05");
        }
        finally
        {
            Console.SetOut(console);
            File.Delete(file);
        }
        Assert.Contains(string.Join(Environment.NewLine, "Panda", "2.3", "24", "1", "12.5"), output.ToString());
    }

    [Fact]
    public void TestOverlayShowsTheResolutionAndAsksFor1366x768InFullScreen()
    {
        Screen.fullScreen = true;
        Do("wait 0.05");
        Assert.Equal(new[] { "1920_1080", "1366_768", "set .............\n" }, GUI.mTexts);
    }

    static UISprite Label(int session)
    {
        return Get<UISessionRotater>("Session_" + session).Spr_Txt;
    }

    static int DustCount()
    {
        return Engine.mObjects.FindAll(g => g.name == "PandaDust(Clone)" && g.transform.parent == Game.Layer_Enemy.transform).Count;
    }

    static UITexture Piece(int layer, string name)
    {
        return Engine.mObjects.Find(g => g.name == name && g.transform.parent.name == "Layer_" + layer).GetComponent<UITexture>();
    }
}
