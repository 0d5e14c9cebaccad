/*
 * These tests check what the program shows at startup and on the home screen. A first launch shows
 * the loading scene, which goes to the intro after one second. Once the intro has been seen, a
 * relaunch from the same folder skips it and goes home. The home buttons each open their scene.
 */
using System.Linq;
using Xunit;

public class LaunchTests
{
    [Fact]
    public void FirstLaunchOpensIntroAfterOneSecondAndBackKeyOpensHome()
    {
        var o = new Play().Run("wait 0.9", "show", "wait 0.2", "show");
        // The cartoon header appears twice: once for the scene switch after the first show, and
        // once for the second show.
        Assert.EndsWith("scene loading\nLM Untagged (0, 0) 0°\nscene cartoon\nscene cartoon\nCM Untagged (0, 0) 0°\n", o);
        Assert.EndsWith("scene home\nscene home\nHM Untagged (0, 0) 0°\n", new Play().Run("back", "show"));
    }

    [Fact]
    public void RelaunchAfterIntroGoesHomeWithTheSavedCat()
    {
        var p = new Play();
        // Choosing cat1 with one right-arrow click needs no purchase.
        p.Run("wait 1.1", "click btHome", "click btItemB", "click CbtR", "click btSelect", "wait 0.1");
        var o = p.Run("wait 1.1", "wait 0.1", "show");
        Assert.DoesNotContain("cartoon", o);
        Assert.StartsWith("scene home\n", Play.Last(o));
        Assert.Contains("cat1(Clone) CAT", o);
    }

    [Fact]
    public void IntroButtonOpensHome()
    {
        Assert.EndsWith("scene cartoon\nscene home\n", new Play().Run("wait 1.1", "click btHome"));
    }

    [Fact]
    public void HomeShowsSavedCatLayersAndMusicAndEachButtonOpensItsScene()
    {
        var o = new Play().Run("back", "wait 0.1", "click btItemB", "click btHome", "wait 0.1", "show",
            "click btItemC", "click btHome", "click btMenu 2", "wait 0.1", "show", "click btOK", "click btGame");
        // Index 1 is loading. The back key, the shop and home make 2 to 4, so index 5 is the home
        // show. The menu opened with argument 2 shows at index 9.
        var s = o.Split("scene ");
        var home = s[5];
        foreach (var part in new[] { "sky", "cloud", "forest1", "forest2", "ground" })
            Assert.Single(home.Split('\n'), l => l.StartsWith("bg1" + part + "(Clone) Untagged (-1.5, 4)"));
        Assert.Single(home.Split('\n'), l => l.StartsWith("cat0(Clone) CAT (-1.799, -2.785) 0° STATE 4"));
        Assert.Contains("bgmusic(Clone) BGMUSIC (0, 0) 0° clip bgm2 vol 1 playing", home);
        Assert.Equal("itemC\n", s[6]);
        var menu = s[9];
        Assert.Contains("\nme2 ", menu);
        Assert.DoesNotContain("\nme1 ", menu);
        Assert.EndsWith("scene home\nscene game\n", o);
    }
}
