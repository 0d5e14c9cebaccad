using Xunit;

public class LaunchTests
{
    [Fact]
    public void J1_FirstLaunchOpensIntroAfterOneSecondAndBackKeyOpensHome()
    {
        var o = new Play().Run("wait 0.9", "show", "wait 0.2", "show");
        Assert.EndsWith("scene loading\nLM Untagged (0, 0) 0°\nscene cartoon\nscene cartoon\n", o);
        Assert.EndsWith("scene home\nscene home\nHM Untagged (0, 0) 0°\n", new Play().Run("back", "show"));
    }
}
