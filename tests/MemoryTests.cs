using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MemoryTests
{
    /// <summary>
    /// The example's GameMemory scene over a memory best, then its first frame.
    /// </summary>
    static GameManagerMemory Memory(int best, int level = 0)
    {
        World.Start();
        PlayerPrefs.SetInt("faHighScoreM", best);
        Engine.LoadScene("GameMemory");
        GameManagerMemory manager = World.Find("GameManager").GetComponent<GameManagerMemory>();
        // The level is set before the first frame so that the frame fills the board from it:
        // LevelTenIsAwardedOnce passes 9 and finds "10" shown.
        manager.cyrLevel = level;
        World.Frame();
        return manager;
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
        // Animals whose Jump flag is up right now. An animal is added to jumped only when its flag
        // rises, and it leaves this set once the flag drops, so an animal that jumps twice in the
        // sequence is listed twice.
        HashSet<GameObject> up = new HashSet<GameObject>();
        // The loop stops once a Repeat clone appears that was not here at the start, or after 2000
        // frames.
        GameObject[] before = World.All("Repeat(Clone)");
        for (int frame = 0; frame < 2000 && World.All("Repeat(Clone)").All(before.Contains); frame++)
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
        // ToString("00000") pads to five digits, so 120 is written as "00120".
        World.Find("GameScore").GetComponent<TextMesh>().text = score.ToString("00000");
        World.Find("DlgComplete").renderer.enabled = true;
    }

    [Fact]
    public void ARepeatedSequenceScoresAndTheNextLevelAddsAStep()
    {
        GameManagerMemory manager = Memory(50);
        // 2 + 3 + 3 + 2 + 2 + 2 animals of the six kinds make the 14.
        Assert.Equal(14, Animals().Length);
        Assert.Equal(new[] { 2, 3, 3, 2, 2, 2 }, new[] { "Rabbit", "Dog", "Cat", "Pig", "Cow", "Chicken" }
            .Select(kind => World.All(kind + "Memory(Clone)").Length));
        Assert.Single(World.All("Watch(Clone)"));
        List<GameObject> first = Playback();
        Assert.Single(first);
        Assert.True(Animals().All(Engine.Clickable));

        // A right click adds 5, as the test on ignored clicks shows by going from 0 to "00005", so
        // starting from 95 here gives "00100".
        World.Find("GameScore").GetComponent<TextMesh>().text = "00095";
        Engine.Click(first[0]);
        Engine.Run(0.1f);
        Assert.Equal("00100", Text("GameScore"));
        Assert.Single(World.All("Money(Clone)"));
        Engine.Run(1.5f);
        // Exactly one of the praise clones is expected, whichever one it is.
        Assert.Equal(1, new[] { "Exellent", "Nice", "Cool", "Beautiful", "Amazing", "Wonderful", "Great" }
            .Sum(praise => World.All(praise + "(Clone)").Length));
        // After about 4.3 s in total, the next level has begun.
        Engine.Run(2.7f);

        Assert.Equal("2", Text("GameLevel"));
        Assert.Single(World.All("Watch(Clone)"));
        List<GameObject> second = Playback();
        Assert.Equal(2, second.Count);
        // The next level keeps the earlier step and adds one, so both playbacks start with the
        // same animal.
        Assert.Same(first[0], second[0]);
    }

    [Fact]
    public void AWrongClickEndsTheRoundAndBlocksThePauseButton()
    {
        GameManagerMemory manager = Memory(50);
        GameObject right = Playback()[0];
        // Any animal other than the one shown counts as wrong.
        Engine.Click(Animals().First(a => a != right));
        Engine.Run(0.1f);

        Assert.Single(World.All("Wrong(Clone)"));
        Assert.True(manager.blockDLG);
        // With blockDLG set, the pause click must not bring up its dialog over the complete
        // dialog.
        Engine.Click(World.Find("BtnPause"));
        Engine.Run(2);
        Assert.False(World.Find("DlgPause").renderer.enabled);
        Assert.True(World.Find("DlgComplete").renderer.enabled);
    }

    [Fact]
    public void ClicksMadeDuringPlaybackOrBeforeTheNextLevelDoNotCount()
    {
        GameManagerMemory manager = Memory(50);
        // Click gives false here because the sequence has not yet been shown.
        Assert.False(Engine.Click(Animals()[0]));
        GameObject right = Playback()[0];
        Engine.Click(right);
        Engine.Run(0.5f);
        // This click falls inside the wait between levels, and it must neither count as wrong nor
        // stay queued in clickProcessor.
        Engine.Click(Animals().First(a => a != right));
        Engine.Run(3.8f);
        List<GameObject> sequence = Playback();

        Assert.Empty(World.All("Wrong(Clone)"));
        Assert.Empty(manager.clickProcessor);
        // Only the one right click scored, taking the score from 0 to 5.
        Assert.Equal("00005", Text("GameScore"));
        Assert.Equal(2, sequence.Count);
    }

    [Fact]
    public void LevelTenIsAwardedOnce()
    {
        GameManagerMemory manager = Memory(50, 9);

        Assert.Equal("10", Text("GameLevel"));
        // The best passed to Memory (50) is the value stored under faScoreKiz10 and sent with the
        // stat call.
        Assert.Equal(1, PlayerPrefs.GetInt("fa10", 0));
        Assert.Equal(50, PlayerPrefs.GetInt("faScoreKiz10", 0));
        Assert.Equal(new[] { "Kiz10API.submitAchievProgress(\"cod10\", 1)", "Kiz10API.submitStat(\"score\", 50)" }, Engine.PageCalls);

        // Going back to level 9 and filling the board again reaches level ten a second time, but
        // the page calls stay at two, so nothing is sent again.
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
        // A memory best of 0 brings up the tutorial instead of the board.
        GameManagerMemory manager = Memory(0);
        Assert.True(World.Find("gray_fon").renderer.enabled);
        Assert.Empty(Animals());
        Engine.Run(1.3f);
        Assert.True(World.Find("HelpAnimal1").GetComponent<Animator>().GetBool("Jump"));
        // About 4.9 s in, the three number labels are shown.
        Engine.Run(3.6f);
        Assert.True(new[] { "num1", "num2", "num3" }.All(n => World.Find(n).renderer.enabled));
        Engine.Run(3);
        Assert.Single(World.All("MoneyMemory(Clone)"));
        Assert.True(World.Find("HelpAnimal3").GetComponent<Animator>().GetBool("Jump"));
        // Up to about 8.9 s the gray cover ignores clicks, so the tutorial cannot be closed early.
        Assert.False(Engine.Clickable(World.Find("HelpGray")));
        Engine.Run(1);
        Assert.True(World.Find("nadpis3").renderer.enabled);
        Assert.Empty(Animals());

        // The tutorial closes either by a click on the gray cover or, after one more second, by
        // itself.
        if (click) Engine.Click(World.Find("HelpGray"));
        else Engine.Run(1);
        // One short step lets the closing take effect before the board is checked.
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
        // One more frame is run so that the help animals are in place before the click.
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
        // Three seconds lets the pause dialog finish appearing. The round is held, so no Repeat
        // clone is made.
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
        // Restart reloads the same scene.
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
        // The stored best is 50, so a score of 120 beats it.
        Memory(50);
        End(120);
        World.Frame();

        Assert.Equal(120, PlayerPrefs.GetInt("faHighScoreM", 0));
        Assert.Equal("120", Text("CompleteBestScore"));
        // The buttons stay unclickable while the score counts up, and the checks after three
        // seconds find them open.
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

    /// <summary>
    /// Each star needs a score strictly above its limit: 40 gives none, 41 gives one, 101 two and
    /// 301 three.
    /// </summary>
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
