/*
 * Drives the pairs game through scene loads, clicks and timed runs, then checks the score, timer,
 * board and saved values. Enter opens Mode, clicks a mode button and returns the Game scene's
 * manager. Board collects the clickable animals, Spawn adds a prefab at the origin so a test
 * chooses the kinds, and End forces the game over with a chosen score. In these tests each award
 * adds 50 to the site score, and beating the best adds the difference.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PairsTests
{
    /// <summary>
    /// The Mode screen, a click on a mode and the Game scene's first frame: its first board.
    /// </summary>
    static GameManager Enter(string button)
    {
        Engine.LoadScene("Mode");
        World.Frame();
        // The click is asserted so that a missing or unclickable button fails here rather than at
        // a later lookup.
        Assert.True(Engine.Click(World.Find(button)));
        Engine.Run(0.04f);
        return World.Find("GameManager").GetComponent<GameManager>();
    }

    static GameObject[] Board()
    {
        // Every object with AnimalClick counts, so spawned prefabs join the board.
        return Engine.Objects.Where(o => o.GetComponent<AnimalClick>() != null).ToArray();
    }

    static GameObject Spawn(string path)
    {
        // A frame step follows so the new object is set up before a test clicks it.
        GameObject spawned = (GameObject)Object.Instantiate(Resources.Load(path), Vector3.zero, Quaternion.Euler(Vector3.zero));
        World.Frame();
        return spawned;
    }

    static TimeCoundown Timer()
    {
        return World.Find("GameTime").GetComponent<TimeCoundown>();
    }

    static string Text(string name)
    {
        return World.Find(name).GetComponent<TextMesh>().text;
    }

    static void End(int score)
    {
        // The score is written zero-padded to five digits, so 320 becomes "00320", the form
        // GameScore shows. The timer is left at 0.01 s so the 0.1 s run lets it expire and the end
        // dialog opens.
        World.Find("GameScore").GetComponent<TextMesh>().text = score.ToString("00000");
        Timer().time = 0.01f;
        Engine.Run(0.1f);
    }

    [Fact]
    public void TwoTapsOnOneKindScoreTenAndClearThePair()
    {
        World.Start();
        // A nonzero easy best skips the tutorial (see TutorialOnlyOnEasyWithNoBest), so the board
        // of four can be clicked at once.
        PlayerPrefs.SetInt("faHighScoreY", 10);
        GameManager manager = Enter("ModeBtnEasy");
        // Kinds come in even counts, so the first two of any name group make a matching pair.
        GameObject[] pair = Board().GroupBy(o => o.name).First().Take(2).ToArray();

        Assert.True(Engine.Click(pair[0]));
        Assert.True(Engine.Click(pair[1]));
        // A match adds ten, so 0 becomes "00010".
        Assert.Equal("00010", Text("GameScore"));
        World.Frame();
        // The timer text is read only after one more frame step.
        Assert.Equal("01:06", Text("GameTime"));
        // After 0.68 s the pair is gone: four animals drop to two, the manager's count agrees, and
        // one Money clone is left for each cleared animal.
        Engine.Run(0.68f);

        Assert.Equal(2, Board().Length);
        Assert.Equal(2, manager.numberCyrAnimalsScene);
        Assert.Equal(2, World.All("Money(Clone)").Length);
    }

    [Fact]
    public void MismatchLeavesBothClickableAndAMatchKeepsFiveDigits()
    {
        World.Start();
        PlayerPrefs.SetInt("faHighScoreY", 10);
        Enter("ModeBtnEasy");
        // Two cows and a pig beside the easy board give the test one match and one mismatch.
        GameObject cow = Spawn("Prefabs/Cow"), pig = Spawn("Prefabs/Pig"), secondCow = Spawn("Prefabs/Cow");

        Engine.Click(cow);
        Engine.Click(pig);
        // A mismatch marks both animals Angry, keeps both clickable and scores nothing.
        Assert.True(cow.GetComponent<Animator>().GetBool("Angry") && pig.GetComponent<Animator>().GetBool("Angry"));
        Assert.True(Engine.Clickable(cow) && Engine.Clickable(pig));
        Assert.Equal("00000", Text("GameScore"));

        // Presetting 90 shows that a match adds ten and keeps five digits: "00100".
        World.Find("GameScore").GetComponent<TextMesh>().text = "00090";
        Engine.Click(cow);
        Engine.Click(secondCow);
        Assert.Equal("00100", Text("GameScore"));
        Assert.True(cow.GetComponent<Animator>().GetBool("Boom") && secondCow.GetComponent<Animator>().GetBool("Boom"));
    }

    [Fact]
    public void EachClearedBoardGrowsByTwoUpToFourteenAndAddsTwoSeconds()
    {
        World.Start();
        PlayerPrefs.SetInt("faHighScoreY", 10);
        Enter("ModeBtnEasy");
        // Boards go 4, 6, 8, 10, 12 and 14, then stay at 14 after the next clear.
        foreach (int size in new[] { 4, 6, 8, 10, 12, 14, 14 })
        {
            GameObject[] board = Board();
            Assert.Equal(size, board.Length);
            // No two animals on a board share a position.
            Assert.Equal(size, board.Select(o => o.transform.position).Distinct().Count());
            // Only dogs and cats appear, each in an even count, so every animal can be paired.
            Assert.All(board.GroupBy(o => o.name), kind => Assert.True(kind.Count() % 2 == 0
                && (kind.Key == "Dog(Clone)" || kind.Key == "Cat(Clone)")));
            // Remaining time plus elapsed time stays fixed while the clock only counts down. Any
            // change after the run is therefore the board bonus, which must be exactly two seconds
            // to two decimals.
            float total = Timer().time + Time.time;
            // Clicking each kind's animals two at a time clears the whole board.
            foreach (GameObject[] kind in board.GroupBy(o => o.name).Select(g => g.ToArray()))
                for (int i = 0; i < kind.Length; i += 2)
                {
                    Engine.Click(kind[i]);
                    Engine.Click(kind[i + 1]);
                }
            Engine.Run(1);
            Assert.Equal(total + 2, Timer().time + Time.time, 2);
        }
    }

    [Fact]
    public void TwentiethMatchOfAKindAndSeventhClockAwardOnceOnTheSiteScore()
    {
        World.Start();
        PlayerPrefs.SetInt("faHighScoreY", 10);
        // With a site score of 100, each award's 50 shows up as a total of 150.
        PlayerPrefs.SetInt("faScoreKiz10", 100);
        GameManager manager = Enter("ModeBtnEasy");
        // Setting slot 0 of animal_check to 19 makes the next rabbit match the twentieth.
        manager.animal_check[0] = 19;
        Engine.Click(Spawn("Prefabs/Rabbit"));
        Engine.Click(Spawn("Prefabs/Rabbit"));

        // The twentieth rabbit sets fa3 and adds 50, so 100 becomes 150.
        Assert.Equal(1, PlayerPrefs.GetInt("fa3", 0));
        Assert.Equal(150, PlayerPrefs.GetInt("faScoreKiz10", 0));
        // The first page call is skipped; the calls after it are the achievement progress and then
        // the new score.
        Assert.Equal(new[] { "Kiz10API.submitAchievProgress(\"cod3\", 1)", "Kiz10API.submitStat(\"score\", 150)" },
            Engine.PageCalls.Skip(1));
        // A single popup marks the award.
        Assert.Single(World.All("20_rabbits(Clone)"));

        PlayerPrefs.SetInt("faScoreKiz10", 100);
        Engine.PageCalls.Clear();
        // Setting slot 6 to 6 makes this clock the seventh.
        manager.animal_check[6] = 6;
        float time = Timer().time;
        Engine.Click(Spawn("Clock"));

        // The clock adds two seconds, less one 0.02 s frame of countdown.
        Assert.Equal(time + 2 - 0.02f, Timer().time, 3);
        Assert.Equal(1, PlayerPrefs.GetInt("fa2", 0));
        Assert.Equal(new[] { "Kiz10API.submitAchievProgress(\"cod2\", 1)", "Kiz10API.submitStat(\"score\", 150)" },
            Engine.PageCalls);

        // With both counters back just below their thresholds, the same clicks send nothing,
        // because each award is given only once.
        Engine.PageCalls.Clear();
        manager.animal_check[0] = 19;
        manager.animal_check[6] = 6;
        Engine.Click(Spawn("Prefabs/Rabbit"));
        Engine.Click(Spawn("Prefabs/Rabbit"));
        Engine.Click(Spawn("Clock"));
        Assert.Empty(Engine.PageCalls);
    }

    [Fact]
    public void TutorialHoldsTheTimerUntilTheHandHasShownAMatchAndAClock()
    {
        World.Start();
        // No best is saved, so the easy game opens with the tutorial.
        GameManager manager = Enter("ModeBtnEasy");
        Engine.Run(4.3f);
        // While the hand shows a match of help chickens over the gray overlay, the timer stays at
        // 64 and no board is dealt.
        Assert.Equal(64, Timer().time);
        Assert.Empty(Board());
        Assert.True(World.Find("gray_fon").renderer.enabled);
        Assert.All(World.All("ChickenHelp(Clone)"), c => Assert.True(c.GetComponent<Animator>().GetBool("Boom")));

        Engine.Run(0.5f);
        // Next the hand shows a clock, which leaves one Seconds popup.
        Assert.Single(World.All("Seconds(Clone)"));
        Engine.Run(1.2f);

        // Once both steps are shown, the tutorial closes itself, removes its objects and the
        // overlay, and deals the first board of four.
        Assert.False(manager.helpScreen);
        Assert.Empty(World.All("HelpGame(Clone)"));
        Assert.Empty(World.All("ChickenHelp(Clone)"));
        Assert.False(World.Find("gray_fon").renderer.enabled);
        Assert.True(Timer().time < 66);
        Assert.Equal(4, Board().Length);
    }

    [Fact]
    public void TutorialCanBeClosedByAClickOnlyOnceItsLastStepIsShown()
    {
        World.Start();
        Enter("ModeBtnEasy");
        Engine.Run(4);
        // At 4 s the tutorial refuses the click; 0.7 s later its last step is shown and a click
        // closes it.
        Assert.False(Engine.Click(World.Find("HelpGame(Clone)")));
        Engine.Run(0.7f);

        Assert.True(Engine.Click(World.Find("HelpGame(Clone)")));
        Engine.Run(0.1f);
        Assert.Empty(World.All("HelpGame(Clone)"));
        Assert.Equal(4, Board().Length);
    }

    [Theory]
    [InlineData("ModeBtnEasy", 0, true)]
    [InlineData("ModeBtnEasy", 20, false)]
    [InlineData("ModeBtnNormal", 0, false)]
    public void TutorialOnlyOnEasyWithNoBest(string button, int best, bool shown)
    {
        World.Start();
        // Normal rows save 500 for both bests, so only the mode can account for a tutorial there;
        // easy rows vary just the easy best.
        PlayerPrefs.SetInt("faHighScoreY", button == "ModeBtnEasy" ? best : 500);
        PlayerPrefs.SetInt("faHighScoreN", button == "ModeBtnEasy" ? 0 : 500);
        Enter(button);

        Assert.Equal(shown, World.All("HelpGame(Clone)").Length == 1);
        // The timer is paused exactly when the tutorial shows, and the board stays empty until the
        // tutorial closes.
        Assert.Equal(shown, Timer().timeCoundownPause);
        Assert.Equal(shown ? 0 : 4, Board().Length);
    }

    [Fact]
    public void PauseStopsTheTimerAndPlayRunsItAgainRestartAndMainLeave()
    {
        World.Start();
        PlayerPrefs.SetInt("faHighScoreY", 10);
        Enter("ModeBtnEasy");
        // Pausing freezes the timer for a full second, shows the dialog and overlay, and turns off
        // the pause button.
        Engine.Click(World.Find("BtnPause"));
        float time = Timer().time;
        Engine.Run(1);

        Assert.Equal(time, Timer().time);
        Assert.All(new[] { "DlgPause", "gray_fon", "PauseBtnPlay", "PauseBtnMain", "PauseBtnRestart" },
            name => Assert.True(World.Find(name).renderer.enabled));
        Assert.False(Engine.Clickable(World.Find("BtnPause")));

        Assert.True(Engine.Click(World.Find("PauseBtnPlay")));
        Engine.Run(1);
        // Play resumes the countdown, so one second later the timer is one lower.
        Assert.Equal(time - 1, Timer().time, 2);
        Assert.All(new[] { "DlgPause", "gray_fon", "PauseBtnPlay", "PauseBtnMain", "PauseBtnRestart" },
            name => Assert.False(World.Find(name).renderer.enabled));
        Assert.True(Engine.Clickable(World.Find("BtnPause")));

        Engine.Click(World.Find("BtnPause"));
        World.Frame();
        // Restart reloads Game with the pause dialog hidden; the frame steps let each click and
        // scene load take effect.
        Engine.Click(World.Find("PauseBtnRestart"));
        World.Frame();
        Assert.Equal("Game", Application.loadedLevelName);
        Assert.False(World.Find("DlgPause").renderer.enabled);

        World.Frame();
        Engine.Click(World.Find("BtnPause"));
        World.Frame();
        // Main leaves for the Mode screen.
        Engine.Click(World.Find("PauseBtnMain"));
        World.Frame();
        Assert.Equal("Mode", Application.loadedLevelName);
    }

    [Fact]
    public void EndDialogKeepsTheBestCountsUpAndShowsStars()
    {
        World.Start();
        PlayerPrefs.SetInt("faHighScoreY", 500);
        // A score of 320 beats the normal best of 100.
        PlayerPrefs.SetInt("faHighScoreN", 100);
        PlayerPrefs.SetInt("faScoreKiz10", 1000);
        // With fa131 and fa133 already set, this normal run is expected to send cod13.
        PlayerPrefs.SetInt("fa131", 1);
        PlayerPrefs.SetInt("fa133", 1);
        Enter("ModeBtnNormal");
        End(320);

        Assert.True(World.Find("DlgComplete").renderer.enabled);
        Assert.Equal("320", Text("CompleteBestScore"));
        Assert.Equal(320, PlayerPrefs.GetInt("faHighScoreN", 0));
        // 1000, plus the 220 gained over the old best, plus 50 for cod13, gives 1270, and that new
        // total is the last page call.
        Assert.Equal(1270, PlayerPrefs.GetInt("faScoreKiz10", 0));
        Assert.Contains("Kiz10API.submitAchievProgress(\"cod13\", 1)", Engine.PageCalls);
        Assert.Equal("Kiz10API.submitStat(\"score\", 1270)", Engine.PageCalls.Last());
        // The main button stays off while the score counts up; after 3 s the score reads 320 with
        // two of the three stars.
        Assert.False(Engine.Clickable(World.Find("CompleteBtnMain")));
        Engine.Run(3);

        Assert.Equal("320", Text("CompleteScore"));
        Assert.Equal(new[] { true, true, false }, new[] { "Star1", "Star2", "Star3" }.Select(s => World.Find(s).renderer.enabled));
        Assert.True(Engine.Clickable(World.Find("CompleteBtnRestart")));
        // The video button opens a page in a new window.
        Engine.Click(World.Find("BtnVideo"));
        Assert.Equal("window.open('http://gameportal.example/funny-animals/#down-scroll', '_blank').focus()", Engine.PageCalls.Last());
        Engine.Click(World.Find("CompleteBtnMain"));
        Engine.Run(0.04f);
        // Back on the Mode screen, the normal best shows 320.
        Assert.Equal("320", Text("NormalScore"));
    }

    [Fact]
    public void BestNotBeatenStaysAndTheSiteScoreWithIt()
    {
        World.Start();
        // 320 does not beat 400, so the best and the site score are left as they were.
        PlayerPrefs.SetInt("faHighScoreY", 400);
        Enter("ModeBtnEasy");
        End(320);

        Assert.Equal("400", Text("CompleteBestScore"));
        Assert.Equal(400, PlayerPrefs.GetInt("faHighScoreY", 0));
        Assert.Equal(0, PlayerPrefs.GetInt("faScoreKiz10", 0));
    }

    /// <summary>
    /// The rows pin each boundary: above 100 gives one star, above 300 gives two, and 500 gives
    /// three, while 499 still gives two.
    /// </summary>
    [Theory]
    [InlineData(100, 0)]
    [InlineData(101, 1)]
    [InlineData(300, 1)]
    [InlineData(301, 2)]
    [InlineData(499, 2)]
    [InlineData(500, 3)]
    public void StarsAbove100And300And499(int score, int stars)
    {
        World.Start();
        PlayerPrefs.SetInt("faHighScoreY", 10);
        Enter("ModeBtnEasy");
        End(score);
        // Two seconds let the count-up finish before the stars are counted.
        Engine.Run(2);

        Assert.Equal(stars, new[] { "Star1", "Star2", "Star3" }.Count(s => World.Find(s).renderer.enabled));
    }

    [Fact]
    public void FiveHundredAndSixHundredFiftyOnHardAreAwardedOnce()
    {
        World.Start();
        // Both lower bests are 500 and the hard best is unset, so the whole 650 counts toward the
        // site score.
        PlayerPrefs.SetInt("faHighScoreY", 500);
        PlayerPrefs.SetInt("faHighScoreN", 500);
        Enter("ModeBtnHard");
        End(650);

        Assert.Equal(1, PlayerPrefs.GetInt("fa14", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("fa15", 0));
        // 0 + 650 + 50 for fa14 + 50 for fa15 gives 750.
        Assert.Equal(750, PlayerPrefs.GetInt("faScoreKiz10", 0));
        Assert.Single(Engine.PageCalls, "Kiz10API.submitAchievProgress(\"cod14\", 1)");
        Assert.Single(Engine.PageCalls, "Kiz10API.submitAchievProgress(\"cod15\", 1)");

        Engine.Run(3);
        // After a restart, a better 700 adds only its 50 over the new best, giving 800, and
        // neither achievement is sent again.
        Engine.Click(World.Find("CompleteBtnRestart"));
        Engine.Run(0.06f);
        End(700);

        Assert.Equal(800, PlayerPrefs.GetInt("faScoreKiz10", 0));
        Assert.Single(Engine.PageCalls, "Kiz10API.submitAchievProgress(\"cod14\", 1)");
        Assert.Single(Engine.PageCalls, "Kiz10API.submitAchievProgress(\"cod15\", 1)");
    }
}
