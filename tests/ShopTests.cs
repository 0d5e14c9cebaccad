/*
 * These tests check the cat shop scene: arrows that step through cats and backgrounds, price and
 * skill text, failed buys and selections, and the quit dialog. The shop starts on cat0, so from a
 * fresh start the number of arrow clicks gives the cat index.
 */
using Xunit;

public class ShopTests
{
    const string enter = "click btItemB";

    [Fact]
    public void CatArrowsWrapOverSixteenAndBackgroundArrowsSwitchMusic()
    {
        // A left click from cat0 wraps to cat15, and three right clicks then go 15, 0, 1, 2.
        var o = new Play().Run("back", enter, "click CbtL", "wait 0.1", "show", "click CbtR", "click CbtR", "click CbtR", "wait 0.1", "show",
            "click btR", "wait 0.1", "show");
        var s = o.Split("scene itemB\n");
        Assert.Contains("CbuyT Untagged (0, 0) 0° \"300 NB\"", s[2]);
        Assert.Contains("skill Untagged (0, 0) 0° \"<능력>\\n3단 점프\"", s[2]);
        Assert.Contains("cat15(Clone) CAT", s[2]);
        Assert.Contains("CbuyT Untagged (0, 0) 0° \"30 NB\"", s[3]);
        Assert.DoesNotContain("skill", s[3]);
        Assert.Contains("cat2(Clone) CAT", s[3]);
        Assert.DoesNotContain("cat15", s[3]);
        Assert.Contains("Bt Untagged (0, 0) 0° \"밤하늘 아래\"", s[4]);
        Assert.Contains("\nbg1 Untagged", s[4]);
        Assert.Contains("bgmusic(Clone) BGMUSIC (0, 0) 0° clip bgm1 vol 1 playing", s[4]);
        Assert.DoesNotContain("bg1sky", s[4]);
    }

    [Fact]
    public void TooFewPointsShowsTheShortfall()
    {
        // Cat2 costs 30 and a fresh start has 0 points, so the failure text gives 30 as the
        // shortfall.
        var o = new Play().Run("back", enter, "click CbtR", "click CbtR", "click Buyitem", "show", "click GetItemFailCLbt", "show");
        var s = o.Split("scene itemB\n");
        Assert.Contains("GetItemFail Untagged (0, 0) 0°\ngetitemfailtext Untagged (0, 0) 0° \"30NB가 모자라요.\"", s[2]);
        Assert.DoesNotContain("GetItemFail", s[3]);
    }

    [Fact]
    public void SelectNeedsOwnedCatAndHomeCancels()
    {
        // Cat2 is not owned, so selecting it opens saveItemFail2. Cat1 can be selected. A later
        // change to cat0 ends with home and no select, so home still shows cat1.
        var o = new Play().Run("back", enter, "click CbtR", "click CbtR", "click btSelect", "show", "click saveItemFail2OKbt", "show",
            "click CbtL", "click btSelect", "wait 0.1", enter, "click CbtL", "click btHome", "wait 0.1", "show");
        var s = o.Split("scene itemB\n");
        Assert.Contains("\nsaveItemFail2 ", s[2]);
        Assert.DoesNotContain("saveItemFail2", s[3]);
        Assert.StartsWith("scene home\n", Play.Last(o));
        Assert.Contains("cat1(Clone) CAT", Play.Last(o));
        Assert.DoesNotContain("cat0", Play.Last(o));
    }

    [Fact]
    public void BackKeyAsksToQuit()
    {
        var o = new Play().Run("back", enter, "back", "show", "click quitcl", "show", "back", "click quitok", "show");
        var s = o.Split("scene itemB\n");
        Assert.Contains("\nquit ", s[2]);
        Assert.DoesNotContain("quit", s[3]);
        // Three itemB headers means the show after quitok printed nothing.
        Assert.Equal(4, s.Length);
    }
}
