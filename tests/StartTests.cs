using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartScreenKeepsOneGlobalFillsTheBarAndLetsThePageIn()
    {
        World.Start();
        Engine.SetSceneOrder("Preloader", "Play");
        Engine.RegisterScene("Play", () => new GameObject("Global").AddComponent<Global>());
        Global global = new GameObject("Global").AddComponent<Global>();
        GameObject bar = Scenes.Thing("Bar", 1, 0, true);
        bar.transform.localScale = new Vector3(4, 1, 1);
        Preloader preloader = new GameObject("Preloader").AddComponent<Preloader>();
        preloader.loadingbar = new GameObject("LoadingBar").AddComponent<LoadingBar>();
        preloader.loadingbar.bar = bar.transform;
        preloader.bg = Scenes.Thing("Background", 0, 0, true).transform;
        SiteLock siteLock = new GameObject("SiteLock").AddComponent<SiteLock>();
        siteLock.mcamera = new GameObject("Camera").AddComponent<Camera>();
        siteLock.mcamera.enabled = false;
        Engine.SetStreamProgress(1, 0.4f);

        Engine.Run(1);

        Assert.True(siteLock.mcamera.enabled);
        Assert.Equal(40, preloader.percentageLoaded, 3);
        Assert.Equal(1.6f, bar.transform.localScale.x, 3);
        Assert.Equal(-1, bar.transform.position.x - bar.transform.localScale.x / 2, 3);
        Assert.Equal(-0.25f, preloader.bg.renderer.material.GetTextureOffset("_MainTex").y, 3);

        Engine.SetStreamProgress(1, 1);
        Engine.Run(0.1f);

        Assert.Equal("Play", Application.loadedLevelName);
        Assert.Same(global, Global.global);
        Assert.Single(World.All("Global"));
        Assert.Equal(6, global.numberTypeAnimalsScene);
        Assert.True(global.firstScreen);
        Assert.Equal(new[] { "Kiz10API.init(0, \"YOUR_API_KEY\")" }, Engine.PageCalls);
    }

    [Theory]
    [InlineData("http://www.flashgamelicense.com/view_game.php")]
    [InlineData("HTTPS://WWW.FlashGameLicense.com/")]
    [InlineData("http://Junior.AB.example/games/")]
    public void BlockedPageKeepsTheCameraOffAndLoadsPlay(string page)
    {
        World.Start(page);
        SiteLock siteLock = new GameObject("SiteLock").AddComponent<SiteLock>();
        siteLock.mcamera = new GameObject("Camera").AddComponent<Camera>();
        siteLock.mcamera.enabled = false;

        World.Frame();

        Assert.False(siteLock.mcamera.enabled);
        Assert.Equal("Play", Application.loadedLevelName);
    }
}
