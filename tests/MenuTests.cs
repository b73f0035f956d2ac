using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// The example's Play scene, on its second screen if the first has been left.
    /// </summary>
    static void Play(bool firstScreen = true)
    {
        // The first load and frame bring up Global.global, and its firstScreen then decides how
        // the second load of Play starts.
        World.Start();
        Engine.LoadScene("Play");
        World.Frame();
        Global.global.firstScreen = firstScreen;
        Engine.LoadScene("Play");
        World.Frame();
    }

    [Fact]
    public void OneMusicPlaysThroughLoadsAndTheButtonMutesIt()
    {
        World.Start();
        Engine.LoadScene("Play");
        World.Frame();
        Music music = Music.instance;
        // A second load of the same scene must leave the first Music in place and keep no copy, as
        // the next two checks show.
        Engine.LoadScene("Play");
        Engine.Run(0.04f);

        Assert.Same(music, Music.instance);
        Assert.Single(World.All("Music"));
        Assert.True(music.audio.isPlaying);
        GameObject button = World.Find("MusicButton");
        Engine.Click(button);
        World.Frame();
        Assert.True(music.audioOff);
        Assert.False(music.audio.isPlaying);
        // The mute state shows in the button's sprite name: "BtnNormalOff" when muted, "BtnNormal"
        // when playing.
        Assert.Equal("BtnNormalOff", button.GetComponent<SpriteRenderer>().sprite.name);
        Engine.Click(button);
        World.Frame();
        Assert.True(music.audio.isPlaying);
        Assert.Equal("BtnNormal", button.GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void MusicTakesItsTrackAfterEachLoadAndStaysMuted()
    {
        Play();
        Music music = Music.instance;
        Engine.LoadScene("Game");
        World.Frame();
        Assert.Equal("cantry", music.audio.clip.name);
        Assert.True(music.audio.isPlaying);
        Engine.LoadScene("Mode");
        World.Frame();
        Assert.Equal("bluz", music.audio.clip.name);
        Assert.True(music.audio.isPlaying);

        // The mute flag is set directly, and a frame is run so that the music reacts to it.
        music.audioOff = true;
        World.Frame();
        Engine.LoadScene("Game");
        World.Frame();
        Assert.Equal("cantry", music.audio.clip.name);
        // Loading a scene while muted still changes the clip, but it does not start it playing.
        Assert.False(music.audio.isPlaying);
        music.audioOff = false;
        World.Frame();
        Assert.True(music.audio.isPlaying);
    }

    [Fact]
    public void PlayLoadsModeAfterATenthOfASecondOnce()
    {
        Play();
        GameObject play = World.Find("PlayBtnPlay");
        // The first click is taken and plays the button's sound. A second click is refused, and
        // the scene changes only after 0.1 s.
        Assert.True(Engine.Click(play));
        Assert.True(play.audio.isPlaying);
        Assert.False(Engine.Click(play));
        World.Frame();
        Assert.Equal("Play", Application.loadedLevelName);
        Engine.Run(0.1f);
        Assert.Equal("Mode", Application.loadedLevelName);
    }

    [Fact]
    public void TheOtherMenuButtonsLoadTheirScenesOnce()
    {
        // Play(false) starts on the second screen, where PlayBtnSurvival and PlayBtnMemory can be
        // clicked. On the first screen they are closed, as the camera test shows.
        foreach (var (name, scene) in new[] { ("PlaySurvival", "Mode"), ("BtnAchiv", "Achivments"),
            ("PlayBtnSurvival", "Mode"), ("PlayBtnMemory", "GameMemory") })
        {
            Play(false);
            GameObject button = World.Find(name);
            Assert.True(Engine.Click(button));
            Assert.False(Engine.Click(button));
            // 0.12 s is just past the tenth of a second that the Play button waits.
            Engine.Run(0.12f);
            Assert.Equal(scene, Application.loadedLevelName);
        }
    }

    [Fact]
    public void MoreOpensTheGamesPageAndCreditsSwapWithTheLogo()
    {
        Play();
        GameObject logo = World.Find("Logo");
        GameObject back = World.Find("CreditsBack");

        Engine.Click(World.Find("BtnMore"));
        // The More button opens the games page in a new browser tab.
        Assert.Equal("window.open('http://gameportal.example/games-for-your-site', '_blank').focus()", Engine.PageCalls.Last());
        Engine.Click(World.Find("Credits"));
        Assert.False(logo.renderer.enabled);
        Assert.True(back.renderer.enabled);
        // The credits back button closes itself, and after that it can no longer be clicked.
        Assert.True(Engine.Click(back));
        Assert.True(logo.renderer.enabled);
        Assert.False(back.renderer.enabled);
        Assert.False(Engine.Clickable(back));
    }

    [Fact]
    public void TheCameraSlidesToTheSecondScreenAndBackOpeningItsButtons()
    {
        Play();
        GameObject arrow = World.Find("Arrow");
        Engine.Click(arrow);
        // The arrow is closed while the camera moves.
        Assert.False(Engine.Clickable(arrow));
        Engine.Run(4);

        // The slide ends at x 9.59. Because firstScreen is now false, a reload starts there again.
        Assert.Equal(9.59f, Camera.main.transform.position.x);
        Assert.False(Global.global.firstScreen);
        Assert.True(new[] { "Arrow", "PlayBtnSurvival", "PlayBtnMemory" }.All(n => Engine.Clickable(World.Find(n))));
        Engine.LoadScene("Play");
        Engine.Run(0.04f);
        Assert.Equal(9.59f, Camera.main.transform.position.x);
        Assert.True(Engine.Clickable(World.Find("PlayBtnMemory")));

        Engine.Click(World.Find("Arrow"));
        Engine.Run(4);
        Assert.Equal(0, Camera.main.transform.position.x);
        Assert.True(Global.global.firstScreen);
        Assert.False(Engine.Clickable(World.Find("PlayBtnSurvival")) || Engine.Clickable(World.Find("PlayBtnMemory")));
    }

    [Fact]
    public void CloudsDriftLeftAndComeBackWhenOutOfSight()
    {
        Play();
        Transform cloud = World.Find("Cloud").transform;
        float x = cloud.position.x;
        Engine.Run(1);
        // The cloud drifts left by 0.5 each second, checked to three decimal places.
        Assert.Equal(x - 0.5f, cloud.position.x, 3);
        cloud.gameObject.SendMessage("OnBecameInvisible");
        // Going out of sight puts the cloud back at x 6.
        Assert.Equal(6, cloud.position.x);
    }

    [Fact]
    public void AButtonSwapsItsSpritesOnHoverPressAndRelease()
    {
        Play();
        GameObject button = World.Find("BtnMore");
        SpriteRenderer sprite = button.GetComponent<SpriteRenderer>();
        // Hover shows "BtnActive", press "BtnPress", release goes back to "BtnActive", and leaving
        // gives "BtnNormal".
        Engine.Hover(button);
        Assert.Equal("BtnActive", sprite.sprite.name);
        button.SendMessage("OnMouseDown");
        Assert.Equal("BtnPress", sprite.sprite.name);
        button.SendMessage("OnMouseUp");
        Assert.Equal("BtnActive", sprite.sprite.name);
        Engine.Leave(button);
        Assert.Equal("BtnNormal", sprite.sprite.name);
    }

    [Fact]
    public void ModeScreenShowsBestsUnlocksNormalAndLoadsTheGame()
    {
        World.Start();
        // The Easy best of 500 opens Normal. The Normal best of 120 is under 500, so Hard stays
        // closed.
        PlayerPrefs.SetInt("faHighScoreY", 500);
        PlayerPrefs.SetInt("faHighScoreN", 120);
        Engine.LoadScene("Mode");
        World.Frame();

        Assert.Equal("500", World.Find("EasyScore").GetComponent<TextMesh>().text);
        Assert.True(World.Find("EasyScore").renderer.enabled && World.Find("EasyBest").renderer.enabled);
        Assert.Equal("DlgActive", World.Find("DlgNormal").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("120", World.Find("NormalScore").GetComponent<TextMesh>().text);
        Assert.False(Engine.Clickable(World.Find("ModeBtnHard")) || World.Find("HardScore").renderer.enabled);
        Assert.True(Engine.Click(World.Find("ModeBtnNormal")));
        World.Frame();
        Assert.Equal("Game", Application.loadedLevelName);
        // Normal sets four kinds of animals.
        Assert.Equal(4, Global.global.numberTypeAnimalsScene);

        Engine.LoadScene("Mode");
        World.Frame();
        Engine.Click(World.Find("ModeBtnBack"));
        World.Frame();
        Assert.Equal("Play", Application.loadedLevelName);
    }

    /// <summary>
    /// The limit is inclusive: 499 keeps the next mode closed and 500 opens it.
    /// </summary>
    [Theory]
    [InlineData(499, 500)]
    [InlineData(500, 499)]
    public void NormalAndHardOpenAtABestOf500BeforeThem(int easyBest, int normalBest)
    {
        World.Start();
        PlayerPrefs.SetInt("faHighScoreY", easyBest);
        PlayerPrefs.SetInt("faHighScoreN", normalBest);
        Engine.LoadScene("Mode");
        World.Frame();

        Assert.Equal(easyBest >= 500, Engine.Clickable(World.Find("ModeBtnNormal")));
        Assert.Equal(normalBest >= 500, Engine.Clickable(World.Find("ModeBtnHard")));
        // A closed Hard mode shows no sprite on its dialog.
        Assert.Equal(normalBest >= 500, World.Find("DlgHard").GetComponent<SpriteRenderer>().sprite != null);
    }

    [Fact]
    public void EachModeButtonSetsItsKindsOfAnimals()
    {
        // Easy sets 2 kinds, Normal 4 and Hard 6. Both bests are 500, so all three modes are open,
        // and World.Start resets everything on each pass.
        foreach (var (button, kinds) in new[] { ("ModeBtnEasy", 2), ("ModeBtnNormal", 4), ("ModeBtnHard", 6) })
        {
            World.Start();
            PlayerPrefs.SetInt("faHighScoreY", 500);
            PlayerPrefs.SetInt("faHighScoreN", 500);
            Engine.LoadScene("Mode");
            World.Frame();
            Engine.Click(World.Find(button));
            // Right after a click the button closes, so the scene loads only once.
            Assert.False(Engine.Clickable(World.Find(button)));
            World.Frame();
            Assert.Equal("Game", Application.loadedLevelName);
            Assert.Equal(kinds, Global.global.numberTypeAnimalsScene);
        }
    }
}
