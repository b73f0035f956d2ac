using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MemoryTests
{
    /// <summary>
    /// The GameMemory scene's objects and the prefabs that it loads, as the engine's scene would
    /// hold them, then its first frame.
    /// </summary>
    static GameManagerMemory Memory(int best, int level = 0)
    {
        World.Start();
        PlayerPrefs.SetInt("faHighScoreM", best);
        foreach (string kind in new[] { "Dog", "Cat", "Pig", "Cow", "Chicken", "Rabbit" })
            Engine.RegisterPrefab("Prefabs/" + kind + "Memory", () => Scenes.Animal<AnimalClickMemory>(kind + "Memory", true));
        Engine.RegisterPrefab("MoneyMemory", () => Scenes.Popup<Money>("MoneyMemory"));
        Engine.RegisterPrefab("MemoryHelp", Help);
        Engine.RegisterScene("GameMemory", Scene);
        Engine.LoadScene("GameMemory");
        GameManagerMemory manager = World.Find("GameManager").GetComponent<GameManagerMemory>();
        manager.cyrLevel = level;
        World.Frame();
        return manager;
    }

    static void Scene()
    {
        GameObject grayFon = Scenes.Button("gray_fon", 0, 0, false, false);
        GameObject complete = Scenes.Thing("DlgComplete", 0, 0, false);
        GameObject manager = new GameObject("GameManager");
        manager.AddComponent<AudioSource>();
        GameManagerMemory memory = Scenes.Add<GameManagerMemory>(manager);
        memory.gameScore = Scenes.Text("GameScore", -3, 3, "00000", true);
        memory.gameLevel = Scenes.Text("GameLevel", 0, 3, "0", true);
        memory.gameComplete = complete;
        memory.dialogGrayFon = grayFon;

        GameObject pause = Scenes.Button("BtnPause", 4, 3, true, true);
        GameObject dialog = Scenes.Thing("DlgPause", 0, 0, false);
        GameObject play = Scenes.Button("PauseBtnPlay", -1, -1, false, false);
        GameObject main = Scenes.Button("PauseBtnMain", 0, -1, false, false);
        GameObject restart = Scenes.Button("PauseBtnRestart", 1, -1, false, false);
        GameMemoryPause pauseButton = Scenes.Add<GameMemoryPause>(pause);
        pauseButton.dialogPause = dialog;
        pauseButton.dialogGrayFonPause = grayFon;
        GameMemoryDlgPause pauseDialog = dialog.AddComponent<GameMemoryDlgPause>();
        pauseDialog.gamePauseBtnPlay = play;
        pauseDialog.gamePauseBtnMain = main;
        pauseDialog.gamePauseBtnRestart = restart;
        GameMemoryBtnPlay playButton = Scenes.Add<GameMemoryBtnPlay>(play);
        playButton.dialogPause = dialog;
        playButton.dialogGrayFonPause = grayFon;
        playButton.gamePauseBtnPlay = play;
        playButton.gamePauseBtnMain = main;
        playButton.gamePauseBtnRestart = restart;
        playButton.gameBtnPause = pause;
        Scenes.Add<GameMemoryBtnMainMenu>(main);
        Scenes.Add<GameMemoryBtnRestart>(restart);

        complete.AddComponent<AudioSource>();
        GameDlgCompleteMemory end = complete.AddComponent<GameDlgCompleteMemory>();
        end.gameScore = memory.gameScore.gameObject;
        end.gameCompleteScore = Scenes.Text("CompleteScore", 0, 0.5f, "", false).gameObject;
        end.gameCompleteBestScore = Scenes.Text("CompleteBestScore", 0, -0.5f, "", false).gameObject;
        end.gamePauseBtnMain = Scenes.Button("CompleteBtnMain", -1, -2, false, false);
        Scenes.Add<GameMemoryBtnMainMenu>(end.gamePauseBtnMain);
        end.gamePauseBtnRestart = Scenes.Button("CompleteBtnRestart", 0, -2, false, false);
        Scenes.Add<GameMemoryBtnRestart>(end.gamePauseBtnRestart);
        end.gamePauseBtnVideo = Scenes.Button("BtnVideo", 1, -2, false, false);
        end.gamePauseBtnVideo.AddComponent<BtnVideo>();
        end.gameStar1 = Scenes.Thing("Star1", -1, 1.5f, false);
        end.gameStar2 = Scenes.Thing("Star2", 0, 1.5f, false);
        end.gameStar3 = Scenes.Thing("Star3", 1, 1.5f, false);
    }

    static GameObject Help()
    {
        GameObject help = Scenes.Thing("MemoryHelp", 0, 0, true);
        GameObject hand = Scenes.Thing("Hand", 0, 0, true);
        hand.AddComponent<Animator>().enabled = false;
        hand.AddComponent<AudioSource>();
        HandMemory memory = hand.AddComponent<HandMemory>();
        memory.nadpis1 = Scenes.Thing("nadpis1", 0, 2, false);
        memory.nadpis2 = Scenes.Thing("nadpis2", 0, 2, false);
        memory.nadpis3 = Scenes.Thing("nadpis3", 0, 2, false);
        memory.num1 = Scenes.Thing("num1", -1, 1, false);
        memory.num2 = Scenes.Thing("num2", 0, 1, false);
        memory.num3 = Scenes.Thing("num3", 1, 1, false);
        memory.arrow1 = Scenes.Thing("arrow1", -0.5f, 0, false);
        memory.arrow2 = Scenes.Thing("arrow2", 0.5f, 0, false);
        memory.gray = Scenes.Button("HelpGray", 0, 0, false, false);
        memory.gray.AddComponent<GrayHelp>();
        for (int i = 0; i < 3; i++) memory.mas[i] = Scenes.Animal<AnimalMemoryHelp>("HelpAnimal" + (i + 1), true);
        foreach (GameObject part in new[] { memory.num1, memory.num2, memory.num3 })
            part.AddComponent<AudioSource>().enabled = false;
        foreach (GameObject part in new[] { hand, memory.nadpis1, memory.nadpis2, memory.nadpis3, memory.num1, memory.num2,
            memory.num3, memory.arrow1, memory.arrow2, memory.gray, memory.mas[0], memory.mas[1], memory.mas[2] })
            part.transform.parent = help.transform;
        Clip.Add(hand, null, 1, "jumpAnimal1", "jumpAnimal2", "jumpAnimal3", "EndMemoryHelp", "endHelpF");
        return help;
    }

    static GameObject[] Animals()
    {
        return Engine.Objects.Where(o => o.GetComponent<AnimalClickMemory>() != null).ToArray();
    }

    /// <summary>
    /// Runs the frames up to the next "Repeat", and gives the animals that jumped, in order.
    /// </summary>
    static List<GameObject> Playback()
    {
        List<GameObject> jumped = new List<GameObject>();
        HashSet<GameObject> up = new HashSet<GameObject>();
        int repeats = World.All("Repeat(Clone)").Length;
        for (int frame = 0; frame < 2000 && World.All("Repeat(Clone)").Length == repeats; frame++)
        {
            World.Frame();
            foreach (GameObject animal in Animals())
                if (!animal.GetComponent<Animator>().GetBool("Jump")) up.Remove(animal);
                else if (up.Add(animal)) jumped.Add(animal);
        }
        return jumped;
    }

    static string Text(string name)
    {
        return World.Find(name).GetComponent<TextMesh>().text;
    }

    /// <summary>
    /// The end dialog shown, as the round's end shows it, over a score.
    /// </summary>
    static void End(int score)
    {
        World.Find("GameScore").GetComponent<TextMesh>().text = score.ToString("00000");
        World.Find("DlgComplete").renderer.enabled = true;
    }

    [Fact]
    public void ARepeatedSequenceScoresAndTheNextLevelAddsAStep()
    {
        GameManagerMemory manager = Memory(50);
        Assert.Equal(14, Animals().Length);
        Assert.Equal(new[] { 2, 3, 3, 2, 2, 2 }, new[] { "Rabbit", "Dog", "Cat", "Pig", "Cow", "Chicken" }
            .Select(kind => World.All(kind + "Memory(Clone)").Length));
        Assert.Single(World.All("Watch(Clone)"));
        List<GameObject> first = Playback();
        Assert.Single(first);
        Assert.True(Animals().All(Engine.Clickable));

        World.Find("GameScore").GetComponent<TextMesh>().text = "00095";
        Engine.Click(first[0]);
        Engine.Run(0.1f);
        Assert.Equal("00100", Text("GameScore"));
        Assert.Single(World.All("Money(Clone)"));
        Engine.Run(4.2f);

        Assert.Equal(1, new[] { "Exellent", "Nice", "Cool", "Beautiful", "Amazing", "Wonderful", "Great" }
            .Sum(praise => World.All(praise + "(Clone)").Length));
        Assert.Equal("2", Text("GameLevel"));
        Assert.Equal(2, World.All("Watch(Clone)").Length);
        List<GameObject> second = Playback();
        Assert.Equal(2, second.Count);
        Assert.Same(first[0], second[0]);
    }

    [Fact]
    public void AWrongClickEndsTheRoundAndBlocksThePauseButton()
    {
        GameManagerMemory manager = Memory(50);
        GameObject right = Playback()[0];
        Engine.Click(Animals().First(a => a != right));
        Engine.Run(0.1f);

        Assert.Single(World.All("Wrong(Clone)"));
        Assert.True(manager.blockDLG);
        Engine.Click(World.Find("BtnPause"));
        Engine.Run(2);
        Assert.False(World.Find("DlgPause").renderer.enabled);
        Assert.True(World.Find("DlgComplete").renderer.enabled);
    }

    [Fact]
    public void ClicksMadeDuringPlaybackOrBeforeTheNextLevelDoNotCount()
    {
        GameManagerMemory manager = Memory(50);
        Assert.False(Engine.Click(Animals()[0]));
        GameObject right = Playback()[0];
        Engine.Click(right);
        Engine.Run(0.5f);
        Engine.Click(Animals().First(a => a != right));
        Engine.Run(3.8f);
        List<GameObject> sequence = Playback();

        Assert.Empty(World.All("Wrong(Clone)"));
        Assert.Empty(manager.clickProcessor);
        Assert.Equal("00005", Text("GameScore"));
        Assert.Equal(2, sequence.Count);
    }

    [Fact]
    public void LevelTenIsAwardedOnce()
    {
        GameManagerMemory manager = Memory(50, 9);

        Assert.Equal("10", Text("GameLevel"));
        Assert.Equal(1, PlayerPrefs.GetInt("fa10", 0));
        Assert.Equal(50, PlayerPrefs.GetInt("faScoreKiz10", 0));
        Assert.Equal(new[] { "Kiz10API.submitAchievProgress(\"cod10\", 1)", "Kiz10API.submitStat(\"score\", 50)" }, Engine.PageCalls);

        manager.cyrLevel = 9;
        manager.fillGameBoard = true;
        World.Frame();
        Assert.Equal("10", Text("GameLevel"));
        Assert.Equal(2, Engine.PageCalls.Count);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void TutorialShowsThreeJumpsAndTheHandThenClosesByClickOrAtItsEnd(bool click)
    {
        GameManagerMemory manager = Memory(0);
        Assert.True(World.Find("gray_fon").renderer.enabled);
        Assert.Empty(Animals());
        Engine.Run(1.3f);
        Assert.True(World.Find("HelpAnimal1").GetComponent<Animator>().GetBool("Jump"));
        Engine.Run(3.6f);
        Assert.True(new[] { "num1", "num2", "num3" }.All(n => World.Find(n).renderer.enabled));
        Engine.Run(3);
        Assert.Single(World.All("MoneyMemory(Clone)"));
        Assert.True(World.Find("HelpAnimal3").GetComponent<Animator>().GetBool("Jump"));
        Assert.False(Engine.Clickable(World.Find("HelpGray")));
        Engine.Run(1);
        Assert.True(World.Find("nadpis3").renderer.enabled);
        Assert.Empty(Animals());

        if (click) Engine.Click(World.Find("HelpGray"));
        else Engine.Run(1);
        Engine.Run(0.04f);
        Assert.Empty(World.All("MemoryHelp(Clone)"));
        Assert.False(World.Find("gray_fon").renderer.enabled);
        Assert.Equal(14, Animals().Length);
        Assert.Equal("1", Text("GameLevel"));
    }

    [Fact]
    public void TutorialOnlyWithNoMemoryBest()
    {
        Memory(30);
        Assert.Empty(World.All("MemoryHelp(Clone)"));
        Assert.Equal(14, Animals().Length);
    }

    [Fact]
    public void AHelpAnimalJumpsWithAMoneyWhenClicked()
    {
        Memory(0);
        World.Frame();
        GameObject animal = World.Find("HelpAnimal2");
        Engine.Click(animal);
        Assert.True(animal.GetComponent<Animator>().GetBool("Jump"));
        Assert.Single(World.All("Money(Clone)"));
    }

    [Fact]
    public void PauseHoldsTheRoundPlayResumesRestartAndMainLeave()
    {
        GameManagerMemory manager = Memory(50);
        Engine.Click(World.Find("BtnPause"));
        Engine.Run(3);
        Assert.True(manager.memoryPause);
        Assert.True(new[] { "DlgPause", "PauseBtnPlay", "PauseBtnMain", "PauseBtnRestart" }.All(n => World.Find(n).renderer.enabled));
        Assert.Empty(World.All("Repeat(Clone)"));

        Engine.Click(World.Find("PauseBtnPlay"));
        Engine.Run(0.1f);
        Assert.False(manager.memoryPause);
        Assert.Single(World.All("Repeat(Clone)"));
        Assert.False(World.Find("DlgPause").renderer.enabled);

        Engine.Click(World.Find("BtnPause"));
        World.Frame();
        Engine.Click(World.Find("PauseBtnRestart"));
        World.Frame();
        Assert.Equal("GameMemory", Application.loadedLevelName);
        World.Frame();
        Engine.Click(World.Find("BtnPause"));
        World.Frame();
        Engine.Click(World.Find("PauseBtnMain"));
        World.Frame();
        Assert.Equal("Play", Application.loadedLevelName);
    }

    [Fact]
    public void EndDialogKeepsABeatenBestCountsUpAndShowsStars()
    {
        Memory(50);
        End(120);
        World.Frame();

        Assert.Equal(120, PlayerPrefs.GetInt("faHighScoreM", 0));
        Assert.Equal("120", Text("CompleteBestScore"));
        Assert.False(Engine.Clickable(World.Find("CompleteBtnRestart")));
        Engine.Run(3);
        Assert.Equal("120", Text("CompleteScore"));
        Assert.Equal(new[] { true, true, false }, new[] { "Star1", "Star2", "Star3" }.Select(s => World.Find(s).renderer.enabled));
        Assert.True(Engine.Clickable(World.Find("CompleteBtnRestart")) && Engine.Clickable(World.Find("CompleteBtnMain")));
    }

    [Fact]
    public void EndDialogKeepsTheBestWhenNotBeaten()
    {
        Memory(50);
        End(30);
        World.Frame();

        Assert.Equal(50, PlayerPrefs.GetInt("faHighScoreM", 0));
        Assert.Equal("50", Text("CompleteBestScore"));
    }

    [Theory]
    [InlineData(40, 0)]
    [InlineData(41, 1)]
    [InlineData(100, 1)]
    [InlineData(101, 2)]
    [InlineData(300, 2)]
    [InlineData(301, 3)]
    public void StarsAbove40And100And300(int score, int stars)
    {
        Memory(50);
        End(score);
        Engine.Run(2);

        Assert.Equal(stars, new[] { "Star1", "Star2", "Star3" }.Count(s => World.Find(s).renderer.enabled));
    }
}
