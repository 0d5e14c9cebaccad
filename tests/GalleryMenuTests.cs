/*
 * The tests play the host's commands and check the printed screens of the gallery and menu scenes.
 * Each test splits the output at its scene's header, which both a load and a show print, so piece
 * 2 is the first show and later pieces follow later shows and loads.
 */
using Xunit;

public class GalleryMenuTests
{
    [Fact]
    public void ArrowsWrapOverSevenAndOneCatStays()
    {
        var o = new Play().Run("back", "click btItemC", "wait 0.2", "show", "click CLbt", "wait 0.2", "show", "click CRbt", "wait 0.2", "show");
        var s = o.Split("scene itemC\n");
        Assert.Contains("cm0(Clone) Untagged (0, 0) 0°\nicat0(Clone)", s[2]);
        Assert.Contains("Cntxt1 Untagged (0, 0) 0° \"노랑이\"\nCntxt2 Untagged (0, 0) 0° \"노랑이\"", s[2]);
        Assert.Contains("fly(Clone) Untagged (1, 2.12) 0°", s[2]);
        Assert.Contains("shadow(Clone) Untagged (-1.43, -3.73) 0° scale 0.877", s[2]);
        Assert.Contains("Camera Untagged (-1.587, -1.275) 0° size 4.112", s[2]);
        Assert.Contains("Cntxt2 Untagged (0, 0) 0° \"블루냥\"", s[3]);
        // Entering the gallery shows the first cm and cat pair. The left arrow then wraps to the
        // seventh pair, leaving no first cat, and the right arrow wraps back to the first.
        Assert.EndsWith("cm6(Clone) Untagged (0, 0) 0°\nicat6(Clone) Untagged (0, 0) 0°\n", s[3]);
        Assert.DoesNotContain("icat0", s[3]);
        Assert.EndsWith("cm0(Clone) Untagged (0, 0) 0°\nicat0(Clone) Untagged (0, 0) 0°\n", s[4]);
    }

    [Fact]
    public void SwitchesStopMusicAndMuteEffectsAndBackKeyGoesHome()
    {
        var o = new Play().Run("back", "click btMenu 1", "wait 0.1", "show", "click btme1b1", "wait 0.1", "show",
            "click btme1b1", "click btme1b2", "wait 0.1", "show", "click btme1b2", "back", "click btMenu 1", "wait 1", "show", "click btOK");
        var s = o.Split("scene menu\n");
        Assert.Contains("\nme1S1on Untagged (0, 0) 0°\nme1S2on ", s[2]);
        Assert.Contains("bgmusic(Clone) BGMUSIC", s[2]);
        Assert.Contains("\nme1S1off Untagged (0, 0) 0°\nme1S2on ", s[3]);
        Assert.DoesNotContain("bgmusic", s[3]);
        Assert.Contains("\nme1S1on Untagged (0, 0) 0°\nme1S2off ", s[4]);
        // Turning switch 2 off sets the kept cat's AudioSource to volume 0, and piece 6 shows it
        // at volume 1 once the switch is on again.
        Assert.Contains("cat0(Clone) CAT (-1.799, -2.785) 0° STATE 0 v (0, 0) vol 0", s[4]);
        Assert.EndsWith("bgmusic(Clone) BGMUSIC (0, 0) 0° clip bgm2 vol 1 playing\nscene home\n", s[4]);
        Assert.Contains("bg1sky(Clone) Untagged (-1.5, 4) 359", s[6]);
        Assert.Contains("cat0(Clone) CAT (-1.799, -2.785) 0° STATE 0 v (0, 0) vol 1", s[6]);
        Assert.EndsWith("scene home\n", s[6]);
    }
}
