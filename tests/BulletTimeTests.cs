/*
 * Drives BulletTime's key and tick handlers directly, then checks the speed and timecycle modifier
 * left in the stub's static fields. A speed of 0.3 comes with "None" and 1 with "normal".
 */
using System;
using dorlalin;
using GTA;
using GTA.Native;
using Xunit;

public class BulletTimeTests
{
    readonly BulletTime script = new BulletTime();

    void Expect(float timeScale, string modifier)
    {
        script.OnTick(null, EventArgs.Empty);
        Assert.Equal(timeScale, Game.TimeScale);
        Assert.Equal(modifier, Function.TimecycleModifier);
    }

    [Fact]
    public void XTogglesSlowMotion()
    {
        script.OnKeyDown(null, new KeyEventArgs(System.Windows.Forms.Keys.X));
        Expect(0.3f, "None");
        script.OnKeyDown(null, new KeyEventArgs(System.Windows.Forms.Keys.X));
        script.OnKeyDown(null, new KeyEventArgs(System.Windows.Forms.Keys.Z));
        Expect(0.3f, "None");
        script.OnKeyDown(null, new KeyEventArgs(System.Windows.Forms.Keys.X));
        Expect(1, "normal");
    }

    [Fact]
    public void ControllerButton4TogglesSlowMotion()
    {
        // Button 4 stays held over two ticks, yet the state changes only once; after a release, a
        // second press restores speed 1.
        Function.HeldButton = 4;
        Expect(0.3f, "None");
        Expect(0.3f, "None");
        Function.HeldButton = -1;
        Expect(0.3f, "None");
        Function.HeldButton = 4;
        Expect(1, "normal");
        // HeldButton is static and shared across tests, so it goes back to -1.
        Function.HeldButton = -1;
    }
}
