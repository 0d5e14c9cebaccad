/*
 * Each test here runs the built game in a fresh process with a scripted list of commands and
 * checks the scene dumps it prints. Splitting the output on a scene header puts the first show
 * after that scene opens at index 2, because index 1 holds the scene switch itself. Run and
 * buyCat8 build shared command lists. Points, owned cats and the best score are saved under the
 * Play folder, so a second Run on the same Play sees them.
 */
using System.IO;
using System.Linq;
using Xunit;

public class GameTests
{
    // A run that earns n B pickups (10 points each), ends on the obstacle and goes home.
    static string[] Run(int n)
    {
        // With B worth 10 points, Run(30) earns the 300 that cat8 costs, and Run(31) leaves 10
        // after buying it.
        return new[] { "click btGame" }.Concat(Enumerable.Repeat("hit B", n)).Concat(new[] { "hit HD", "click btHome" }).ToArray();
    }

    /// <summary>
    /// Starting from cat0, eight right-arrow clicks reach cat8. The first show gives the price and
    /// the second shows the state after the purchase is confirmed.
    /// </summary>
    static readonly string[] buyCat8 = new[] { "click btItemB" }.Concat(Enumerable.Repeat("click CbtR", 8))
        .Concat(new[] { "wait 0.1", "show", "click Buyitem", "click GetItemOKbt", "show" }).ToArray();

    [Fact]
    public void CatCtrlJumpsTwiceAndTheObstacleEndsTheRun()
    {
        var o = new Play().Run("back", "click btGame", "wait 0.5", "show", "touch", "show", "wait 0.3", "show", "tap", "wait 0.1", "show",
            "leave", "tap", "wait 0.1", "show", "tap", "wait 0.1", "show", "touch", "hit HD", "wait 0.1", "show", "wait 0.5", "show");
        // Indices 2 to 9 hold the eight shows in order: start, touch, 0.3 s later, then the first,
        // second and third tap, the obstacle hit, and 0.5 s after it.
        var s = o.Split("scene game\n");
        Assert.Contains("bg1sky(Clone) Untagged (-1.5, 4) 359", s[2]);
        Assert.Contains("bg1ground(Clone) Untagged (-1.5, 4) 345", s[2]);
        Assert.Contains("obstacle HD (-1.5, 4) 75", s[2]);
        Assert.Contains("bg1building(Clone) Untagged (-1.5, 4) 179", s[2]);
        // The touch shows collg, and it is gone by the next show 0.3 s later.
        Assert.Contains("collg(Clone)", s[3]);
        Assert.DoesNotContain("collg", s[4]);
        Assert.Contains("cat0(Clone) CAT (-1.799, -2.785) 0° STATE 1 v (0, 4.2) vol 1 playing", s[5]);
        Assert.Contains("cat0(Clone) CAT (-1.799, -2.785) 0° STATE 2 v (0, 5)", s[6]);
        Assert.Contains("cat0(Clone) CAT (-1.799, -2.785) 0° STATE 2 v (0, 5)", s[7]);
        // The third tap leaves the cat in state 2, so cat0 gets no third jump, and only the hit on
        // HD moves it to state 3.
        Assert.Contains("cat0(Clone) CAT (-1.799, -2.785) 0° STATE 3 v (0, 5)", s[8]);
        Assert.Contains("hd Untagged (-1.799, -2.785) 0° vol 1 playing", s[8]);
        // The first listed object is unchanged half a second after the hit.
        Assert.Equal(s[8].Split('\n')[0], s[9].Split('\n')[0]);
    }

    [Fact]
    public void BoughtCat3CtrlJumpsAThirdTime()
    {
        var o = new Play().Run(new[] { "back" }.Concat(Run(30)).Concat(buyCat8).Concat(new[] { "click btSelect", "wait 0.1",
            "click btGame", "wait 0.1", "touch", "tap", "wait 0.1", "leave", "tap", "wait 0.1", "tap", "wait 0.1", "show" }).ToArray());
        // Only cat8 reacts to the third tap, going back to state 1 with upward speed 3.
        Assert.Contains("cat8(Clone) CAT (-1.799, -2.785) 0° STATE 1 v (0, 3)", Play.Last(o));
    }

    [Fact]
    public void RunPointsAddUpAndOnlyABetterBestScoreIsSaved()
    {
        var p = new Play();
        // The runs score 20, 10 and 0 points. The total is 30, but the best score stays 20 because
        // the later runs scored less.
        var o = p.Run(new[] { "back" }.Concat(Run(2)).Concat(Run(1)).Concat(new[] { "click btGame", "touch", "hit HD", "tap", "click btHome",
            "click btGame", "wait 0.1", "show" }).ToArray());
        Assert.Contains("cat0(Clone) CAT (-1.799, -2.785) 0° STATE 4 v (0, 5)", Play.Last(o));
        var prefs = File.ReadAllText(Path.Combine(p.dir, "PlayerPrefs.txt"));
        Assert.Contains("p\t30:", prefs);
        Assert.Contains("bs\t20:", prefs);
    }

    [Fact]
    public void PickupsAddPointsAndShowPopupsThatGo()
    {
        var o = new Play().Run(new[] { "back", "click btGame" }.Concat(Enumerable.Repeat("hit P", 10))
            .Concat(new[] { "hit B", "show", "wait 0.3", "show", "hit HD", "click btHome", "click btItemB", "wait 0.1", "show" }).ToArray());
        var s = o.Split("scene ");
        // Popups are recognised by their fixed position. The first nine P hits show p1 to p9, and
        // the tenth P hit and the B hit each show NB.
        var popups = s[4].Split('\n').Where(l => l.EndsWith("(Clone) Untagged (-1.4, -1.585) 0°")).Select(l => l.Split('(')[0]);
        Assert.Equal(new[] { "p1", "p2", "p3", "p4", "p5", "p6", "p7", "p8", "p9", "NB", "NB" }, popups);
        Assert.Contains("pcrush Untagged (-1.799, -2.785) 0° vol 0.9 playing", s[4]);
        // The 0.3 s wait removes every popup.
        Assert.DoesNotContain("(-1.4,", s[5]);
        // The ten P hits and one B together come to the 20 points shown in the shop.
        Assert.Contains("Ptext Untagged (0, 0) 0° \"20 NB\"", Play.Last(o));
    }

    [Fact]
    public void BuyingSpendsEarnedPointsAndBothStayAfterRelaunch()
    {
        var p = new Play();
        var o = p.Run(new[] { "back" }.Concat(Run(31)).Concat(buyCat8).ToArray());
        // Index 2 is the price view before buying and index 3 is the view after confirming.
        var s = o.Split("scene itemB\n");
        Assert.Contains("CbuyT Untagged (0, 0) 0° \"300 NB\"", s[2]);
        Assert.Contains("Ptext Untagged (0, 0) 0° \"310 NB\"", s[2]);
        Assert.Contains("Ct Untagged (0, 0) 0° \"젬마\"", s[3]);
        Assert.DoesNotContain("CbuyT", s[3]);
        Assert.Contains("Ptext Untagged (0, 0) 0° \"10 NB\"", s[3]);
        // A new process in the same folder still shows cat8 as owned and 10 points left.
        o = Play.Last(p.Run(new[] { "back", "click btItemB" }.Concat(Enumerable.Repeat("click CbtR", 8)).Concat(new[] { "wait 0.1", "show" }).ToArray()));
        Assert.Contains("Ct Untagged (0, 0) 0° \"젬마\"", o);
        Assert.Contains("Ptext Untagged (0, 0) 0° \"10 NB\"", o);
    }
}
