/*
 * Drives the menu scene through the engine's frame loop. Each test loads "Menu", taps drawn
 * buttons by name and index, and advances time with Engine.Frame or Engine.Run so slide animations
 * can finish. It then checks opened URLs, saved PlayerPrefs, the drawn items and the loaded scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Stage
{
    /// <summary>
    /// Loads the menu, runs one more frame past Load's own, then returns the Menu object found in
    /// it.
    /// </summary>
    static Menu OpenMenu()
    {
        Load("Menu");
        Engine.Frame();
        return Engine.Find<Menu>();
    }

    [Theory]
    [InlineData(1, "https://play.google.com/store/apps/details?id=com.example.hungrymonsters")]
    [InlineData(3, "http://www.facebook.com/dialog/feed?app_id=YOUR_FACEBOOK_APP_ID&link=https%3A%2F%2Fsocial.example%2FExampleApps&picture=https%3A%2F%2Fimages.example%2Fartwork.png&name=Hungry%20Monster%20Balls&caption=Example%20Apps&description=I%20am%20playing%20Hungry%20Monster%20Balls%20and%20I%20love%20it%21&redirect_uri=https%3A%2F%2Fsocial.example%2FExampleApps")]
    [InlineData(4, "https://play.google.com/store/apps/developer?id=Example+Apps")]
    public void RateShareAndMoreOpenTheirAddressOnce(int button, string address)
    {
        OpenMenu();
        Tap("", button);
        Engine.Frame();
        Assert.Equal(address, Application.openedURL);
        // Clearing the recorded URL and running another frame shows the tap opens its address only
        // once, not on every frame.
        Application.openedURL = null;
        Engine.Frame();
        Assert.Null(Application.openedURL);
        Assert.Equal(5, Buttons().Length);
    }

    [Fact]
    public void SettingsSlideInSaveSoundAndSpeedAndSlideBackToTheMainMenu()
    {
        var menu = OpenMenu();
        Tap("", 0);
        Assert.Single(menu.click.played);
        // After two seconds the buttons are gone; 0.3 seconds more brings "tex3" on screen.
        Engine.Run(2);
        Assert.Empty(Buttons());
        Engine.Run(0.3f);
        Assert.True(Shows("tex3"));
        Tap("", 1);
        Engine.Frame();
        // A default of 1 is passed, so reading 0 proves the tap stored a value.
        Assert.Equal(0, PlayerPrefs.GetInt("SONIDO", 1));
        Assert.True(Shows("tex6"));
        Assert.False(Shows("tex3"));
        var slider = Engine.Drawn.Single(d => d.Kind == "Slider").Rect;
        // Tapping three quarters along the slider is expected to store 20 under VELOCIDAD.
        Engine.Tap(slider.x + slider.width * 3 / 4, slider.y + 1);
        Engine.Frame();
        Assert.Equal(20f, PlayerPrefs.GetFloat("VELOCIDAD"), 3);
        Tap("", 0);
        Assert.Single(menu.click.played);
        Engine.Run(2.3f);
        Assert.Equal(new[] { "", "", "", "", "" }, Buttons());
        // A fresh menu reads the saved value back, so sonido starts false.
        Assert.False(OpenMenu().sonido);
    }

    [Fact]
    public void PlayOpensTheDoorsOntoTheLevelsUpToNivelSixAPage()
    {
        // With NIVEL at 12 there are two pages of six level buttons each.
        PlayerPrefs.SetInt("NIVEL", 12);
        OpenMenu();
        Tap("", 2);
        Engine.Run(5);
        Assert.Empty(Buttons());
        Engine.Run(0.5f);
        Assert.Equal(new[] { "1", "2", "3", "4", "5", "6", "backs", "fleder" }, Buttons());
        Tap("fleder");
        Engine.Frame();
        Assert.Equal(new[] { "7", "8", "9", "10", "11", "12", "backs", "fleiz" }, Buttons());
        Tap("fleiz");
        Engine.Frame();
        Assert.Equal("1", Buttons()[0]);
        Tap("backs");
        // Backs needs 3.1 seconds before the five main buttons return.
        Engine.Run(3.1f);
        Assert.Equal(new[] { "", "", "", "", "" }, Buttons());
        Tap("", 2);
        Engine.Run(5.5f);
        Tap("fleder");
        Engine.Frame();
        // Tap's own frame lets the scene load, so Nivel8 is current right after the tap.
        Tap("8");
        Assert.Equal("Nivel8", Engine.Scene);
    }
}
