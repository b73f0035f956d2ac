/*
 * Checks the achievements screen, the material button and three small components, either by
 * loading a scene or by building objects and then driving them with clicks, hovers and timed runs.
 * The saved list holds every key the games write, so the reset test can fill all of them and then
 * check each one.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenTests
{
    static readonly string[] saved = { "faHighScoreY", "faHighScoreN", "faHighScoreH", "faHighScoreM", "fa1", "fa2", "fa3",
        "fa4", "fa5", "fa6", "fa7", "fa8", "fa9", "fa10", "fa11", "fa12", "fa13", "fa131", "fa132", "fa133", "fa14", "fa15",
        "faScoreKiz10" };

    [Fact]
    public void AchievementsShowTheirIconsByFlagAndBackLoadsPlay()
    {
        World.Start();
        PlayerPrefs.SetInt("fa2", 1);
        PlayerPrefs.SetInt("fa15", 1);
        Engine.LoadScene("Achivments");
        World.Frame();

        // Only achievements whose flag is set show an active icon, in this order; the other 13
        // show inactive ones.
        Assert.Equal(new[] { "7_alarms_active(Clone)", "650_hard_active(Clone)" },
            Engine.Objects.Select(o => o.name).Where(n => n.EndsWith("_active(Clone)")));
        Assert.Equal(13, Engine.Objects.Count(o => o.name.EndsWith("_noactive(Clone)")));
        Vector3 at = World.Find("7_alarms_active(Clone)").transform.position;
        Assert.Equal((-3.89f, 0.64f), (at.x, at.y));
        // Back loads Play.
        Engine.Click(World.Find("BtnBackAchiv"));
        World.Frame();
        Assert.Equal("Play", Application.loadedLevelName);
    }

    [Fact]
    public void ResetClearsEveryKeyTheGamesWriteAndSendsTheZeros()
    {
        World.Start();
        // Putting 700 in every key makes each reset visible.
        foreach (string key in saved) PlayerPrefs.SetInt(key, 700);
        Engine.LoadScene("Achivments");
        World.Frame();
        Engine.Click(World.Find("RestoreHightScore"));

        Assert.True(World.Find("RestoreHightScore").audio.isPlaying);
        // The reset sends a zero score, then zero progress for cod1 to cod15 in order.
        Assert.Equal(new[] { "Kiz10API.submitStat(\"score\", 0)" }.Concat(Enumerable.Range(1, 15)
            .Select(i => "Kiz10API.submitAchievProgress(\"cod" + i + "\", 0)")), Engine.PageCalls);
        Engine.Reset();
        // Reading with a default of 700 shows that each key was written as 0 rather than removed.
        Assert.All(saved, key => Assert.Equal(0, PlayerPrefs.GetInt(key, 700)));
    }

    static MaterialButton MakeMaterialButton(string url)
    {
        // A base scale of 2 and a click scale of 1.5 give the sizes expected later: 2.4 on hover
        // and 3 when clicked.
        GameObject button = Scenes.Button("MaterialButton", 0, 0, true, true);
        button.transform.localScale = new Vector3(2, 2, 1);
        MaterialButton material = button.AddComponent<MaterialButton>();
        material.buttonTransform = button.transform;
        material.materialOnHover = new Material();
        material.onClickScale = 1.5f;
        material.openUrl = url;
        World.Frame();
        return material;
    }

    [Fact]
    public void MaterialButtonGrowsOnHoverOpensItsPageAndHides()
    {
        World.Start();
        MaterialButton button = MakeMaterialButton("http://localhost/more");
        Transform shape = button.buttonTransform;
        Material normal = shape.renderer.material;

        Engine.Hover(button.gameObject);
        // Hover scales by 1.2, from 2 to 2.4, and swaps in the hover material; leaving restores
        // both.
        Assert.Equal(2.4f, shape.localScale.x, 3);
        Assert.Same(button.materialOnHover, shape.renderer.material);
        Engine.Leave(button.gameObject);
        Assert.Equal(2, shape.localScale.x);
        Assert.Same(normal, shape.renderer.material);

        Engine.Click(button.gameObject);
        Assert.True(button.pressed);
        Assert.Equal("window.open('http://localhost/more', '_blank').focus()", Engine.PageCalls.Single());
        // The clicked state grows to 2 × 1.5 = 3 and is back to 2 after 0.24 s.
        button.ChangeToClicked();
        Assert.Equal(3, shape.localScale.x);
        Engine.Run(0.24f);
        Assert.Equal(2, shape.localScale.x);

        // Hide and Show switch both the object and the visible flag.
        button.Hide();
        Assert.False(button.gameObject.activeSelf || button.visible);
        button.Show();
        Assert.True(button.gameObject.activeSelf && button.visible);
    }

    [Fact]
    public void MaterialButtonEscapesItsUrlAndIgnoresHoverWhileClicked()
    {
        World.Start();
        MaterialButton button = MakeMaterialButton(@"http://localhost/a\b'c");
        Engine.Click(button.gameObject);
        // The backslash and the single quote in the URL are escaped inside the script string.
        Assert.Equal(@"window.open('http://localhost/a\\b\'c', '_blank').focus()", Engine.PageCalls.Single());

        button.ChangeToClicked();
        Engine.Run(0.1f);
        // Hover is ignored while the clicked size lasts and works again once 0.24 s have passed.
        Engine.Hover(button.gameObject);
        Assert.Equal(3, button.buttonTransform.localScale.x);
        Engine.Run(0.14f);
        Engine.Hover(button.gameObject);
        Assert.Equal(2.4f, button.buttonTransform.localScale.x, 3);
    }

    [Fact]
    public void SmallPartsDeleteSortAndJump()
    {
        World.Start();
        GameObject popup = Scenes.Thing("Popup", 0, 0, true);
        popup.AddComponent<DeleteObject>();
        GameObject text = Scenes.Text("Text", 0, 0, "", true).gameObject;
        text.AddComponent<SortingLayer>().sortingLayer = 7;
        GameObject jumper = Scenes.Button("Jumper", 0, 0, true, true);
        jumper.AddComponent<Animator>();
        jumper.AddComponent<Test>();
        World.Frame();

        // SortingLayer sets the renderer's sorting order from its field.
        Assert.Equal(7, text.renderer.sortingOrder);
        popup.SendMessage("DestroyObject");
        // DestroyObject removes the object after more than 1.4 s and within 1.54 s.
        Engine.Run(1.4f);
        Assert.Single(World.All("Popup"));
        Engine.Run(0.14f);
        Assert.Empty(World.All("Popup"));

        Engine.Click(jumper);
        Assert.True(jumper.GetComponent<Animator>().GetBool("Jump"));
        // While Jump is set the button takes no clicks; endAnim clears it and makes the button
        // clickable again.
        Assert.False(Engine.Click(jumper));
        jumper.SendMessage("endAnim");
        Assert.False(jumper.GetComponent<Animator>().GetBool("Jump"));
        Assert.True(Engine.Clickable(jumper));
    }
}
