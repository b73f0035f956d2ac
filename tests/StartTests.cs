/*
 * Runs the preloader scene. On a normal page it fills a loading bar, then loads Play while keeping
 * a single shared Global. On a blocked page it leaves the camera off and loads Play at once.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartScreenKeepsOneGlobalFillsTheBarAndLetsThePageIn()
    {
        World.Start();
        Engine.LoadScene("Preloader");
        World.Frame();
        Global global = Global.global;
        Transform bar = World.Find("Bar").transform;
        Preloader preloader = World.Find("Preloader").GetComponent<Preloader>();

        Engine.Run(1.18f);

        Assert.True(World.Find("Camera").GetComponent<Camera>().enabled);
        // At 1.18 s the load is 40%; the bar's scale is 1.6, and its left edge stays at -2 as it
        // grows.
        Assert.Equal(40, preloader.percentageLoaded, 3);
        Assert.Equal(1.6f, bar.localScale.x, 3);
        Assert.Equal(-2, bar.position.x - bar.localScale.x / 2, 3);
        Assert.Equal(-0.3f, preloader.bg.renderer.material.GetTextureOffset("_MainTex").y, 3);

        Engine.Run(1.9f);

        Assert.Equal("Play", Application.loadedLevelName);
        Assert.Same(global, Global.global);
        Assert.Single(World.All("Global"));
        Assert.Equal(6, global.numberTypeAnimalsScene);
        Assert.True(global.firstScreen);
        // The only page call is the site API's init.
        Assert.Equal(new[] { "Kiz10API.init(0, \"YOUR_API_KEY\")" }, Engine.PageCalls);
    }

    /// <summary>
    /// Blocked pages are matched regardless of letter case.
    /// </summary>
    [Theory]
    [InlineData("http://www.flashgamelicense.com/view_game.php")]
    [InlineData("HTTPS://WWW.FlashGameLicense.com/")]
    [InlineData("http://Junior.AB.example/games/")]
    public void BlockedPageKeepsTheCameraOffAndLoadsPlay(string page)
    {
        World.Start(page);
        Engine.LoadScene("Preloader");
        Camera camera = World.Find("Camera").GetComponent<Camera>();

        World.Frame();

        Assert.False(camera.enabled);
        Assert.Equal("Play", Application.loadedLevelName);
    }
}
