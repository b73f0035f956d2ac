using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    static GameObject Make<T>(string name, bool clickable = true) where T : MonoBehaviour
    {
        GameObject made = Scenes.Button(name, 0, 0, true, clickable);
        made.AddComponent<AudioSource>();
        Scenes.Add<T>(made);
        return made;
    }

    static Music MakeMusic()
    {
        Music music = Make<Music>("Music", false).GetComponent<Music>();
        music.audio.clip = music.bluz;
        return music;
    }

    [Fact]
    public void OneMusicPlaysThroughLoadsAndTheButtonMutesIt()
    {
        World.Start();
        Engine.RegisterScene("Play", () => { MakeMusic(); Make<MusicButton>("MusicButton"); });
        Engine.LoadScene("Play");
        World.Frame();
        Music music = Music.instance;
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
        Assert.Equal("BtnNormalOff", button.GetComponent<SpriteRenderer>().sprite.name);
        Engine.Click(button);
        World.Frame();
        Assert.True(music.audio.isPlaying);
        Assert.Equal("BtnNormal", button.GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void MusicTakesItsTrackAfterEachLoadAndStaysMuted()
    {
        World.Start();
        Engine.RegisterScene("Game", () => { });
        Music music = MakeMusic();
        World.Frame();
        Engine.LoadScene("Game");
        World.Frame();
        Assert.Equal("cantry", music.audio.clip.name);
        Assert.True(music.audio.isPlaying);
        Engine.LoadScene("Mode");
        World.Frame();
        Assert.Equal("bluz", music.audio.clip.name);
        Assert.True(music.audio.isPlaying);

        music.audioOff = true;
        World.Frame();
        Engine.LoadScene("Game");
        World.Frame();
        Assert.Equal("cantry", music.audio.clip.name);
        Assert.False(music.audio.isPlaying);
        music.audioOff = false;
        World.Frame();
        Assert.True(music.audio.isPlaying);
    }

    [Fact]
    public void PlayLoadsModeAfterATenthOfASecondOnce()
    {
        World.Start();
        GameObject play = Make<PlayBtnPlay>("BtnPlay");
        World.Frame();
        Assert.True(Engine.Click(play));
        Assert.True(play.audio.isPlaying);
        Assert.False(Engine.Click(play));
        World.Frame();
        Assert.Equal("", Application.loadedLevelName);
        Engine.Run(0.1f);
        Assert.Equal("Mode", Application.loadedLevelName);
    }

    [Fact]
    public void TheOtherMenuButtonsLoadTheirScenesOnce()
    {
        foreach (System.Func<GameObject> make in new System.Func<GameObject>[] { () => Make<PlayBtnSurvival>("Button"),
            () => Make<PlaySurvival>("Button"), () => Make<PlayBtnMemory>("Button"), () => Make<BtnAchiv>("Button") })
        {
            World.Start();
            GameObject button = make();
            World.Frame();
            Assert.True(Engine.Click(button));
            Assert.False(Engine.Click(button));
            Engine.Run(0.12f);
            Assert.Equal(button.GetComponent<PlayBtnMemory>() != null ? "GameMemory" : button.GetComponent<BtnAchiv>() != null
                ? "Achivments" : "Mode", Application.loadedLevelName);
        }
    }

    [Fact]
    public void MoreOpensTheGamesPageAndCreditsSwapWithTheLogo()
    {
        World.Start();
        GameObject logo = Scenes.Thing("Logo", 0, 0, true);
        GameObject back = Scenes.Button("Cred", 0, 0, false, false);
        Credits credits = Make<Credits>("BtnCredits").GetComponent<Credits>();
        credits.Logo = logo;
        credits.Cred = back;
        back.AddComponent<CreditsBack>().Logo = logo;
        World.Frame();

        Engine.Click(Make<BtnMore>("BtnMore"));
        Assert.Equal("window.open('http://gameportal.example/games-for-your-site', '_blank').focus()", Engine.PageCalls.Single());
        Engine.Click(credits.gameObject);
        Assert.False(logo.renderer.enabled);
        Assert.True(back.renderer.enabled);
        Assert.True(Engine.Click(back));
        Assert.True(logo.renderer.enabled);
        Assert.False(back.renderer.enabled);
        Assert.False(Engine.Clickable(back));
    }

    /// <summary>
    /// The menu's two screens: the arrow's CameraMove and the modes' buttons.
    /// </summary>
    static void Screens()
    {
        new GameObject("Global").AddComponent<Global>();
        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        CameraMove move = Make<CameraMove>("Arrow").GetComponent<CameraMove>();
        move.colliderSurvival = Make<PlayBtnSurvival>("BtnSurvival", false);
        move.colliderMemory = Make<PlayBtnMemory>("BtnMemory", false);
    }

    [Fact]
    public void TheCameraSlidesToTheSecondScreenAndBackOpeningItsButtons()
    {
        World.Start();
        Engine.RegisterScene("Play", Screens);
        Engine.LoadScene("Play");
        World.Frame();
        GameObject arrow = World.Find("Arrow");
        Engine.Click(arrow);
        Assert.False(Engine.Clickable(arrow));
        Engine.Run(4);

        Assert.Equal(9.59f, Camera.main.transform.position.x);
        Assert.False(Global.global.firstScreen);
        Assert.True(new[] { "Arrow", "BtnSurvival", "BtnMemory" }.All(n => Engine.Clickable(World.Find(n))));
        Engine.LoadScene("Play");
        Engine.Run(0.04f);
        Assert.Equal(9.59f, Camera.main.transform.position.x);
        Assert.True(Engine.Clickable(World.Find("BtnMemory")));

        Engine.Click(World.Find("Arrow"));
        Engine.Run(4);
        Assert.Equal(0, Camera.main.transform.position.x);
        Assert.True(Global.global.firstScreen);
        Assert.False(Engine.Clickable(World.Find("BtnSurvival")) || Engine.Clickable(World.Find("BtnMemory")));
    }

    [Fact]
    public void CloudsDriftLeftAndComeBackWhenOutOfSight()
    {
        World.Start();
        GameObject cloud = Scenes.Thing("Cloud", 2, 1, true);
        cloud.AddComponent<CloudMove>().speedMove = 3;
        Engine.Run(1);
        Assert.Equal(-1, cloud.transform.position.x, 3);
        cloud.SendMessage("OnBecameInvisible");
        Assert.Equal(6, cloud.transform.position.x);
    }

    [Fact]
    public void AButtonSwapsItsSpritesOnHoverPressAndRelease()
    {
        World.Start();
        GameObject button = Make<Button>("Button");
        SpriteRenderer sprite = button.GetComponent<SpriteRenderer>();
        World.Frame();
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
        Assert.Equal(4, Global.global.numberTypeAnimalsScene);

        Engine.LoadScene("Mode");
        World.Frame();
        Engine.Click(World.Find("ModeBtnBack"));
        World.Frame();
        Assert.Equal("Play", Application.loadedLevelName);
    }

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
        Assert.Equal(normalBest >= 500, World.Find("DlgHard").GetComponent<SpriteRenderer>().sprite != null);
    }

    [Fact]
    public void EachModeButtonSetsItsKindsOfAnimals()
    {
        foreach (var (button, kinds) in new[] { ("ModeBtnEasy", 2), ("ModeBtnNormal", 4), ("ModeBtnHard", 6) })
        {
            World.Start();
            PlayerPrefs.SetInt("faHighScoreY", 500);
            PlayerPrefs.SetInt("faHighScoreN", 500);
            Engine.LoadScene("Mode");
            World.Frame();
            Engine.Click(World.Find(button));
            Assert.False(Engine.Clickable(World.Find(button)));
            World.Frame();
            Assert.Equal("Game", Application.loadedLevelName);
            Assert.Equal(kinds, Global.global.numberTypeAnimalsScene);
        }
    }
}
