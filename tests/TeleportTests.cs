/*
 * Checks when a teleport moves the player and when it ends, for several settings, by stepping
 * Player.UpdateTeleport in fixed 0.02 s frames and comparing the two times against expected
 * seconds.
 */
using System.Reflection;
using QuickPortal;
using Xunit;

public class TeleportTests
{
    // Started once, as the host does, so the Harmony patch is in place.
    static TeleportTests() => typeof(QuickPortalPlugin)
        .GetMethod("Awake", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new QuickPortalPlugin(), null);

    /// <summary>
    /// Each row gives whether the teleporting player is the local one, whether the teleport is
    /// distant, MoveAfter, MinTotal, then the expected move and end times; a non-local player
    /// expects the stub's own 2 s and 8 s.
    /// </summary>
    [Theory]
    [InlineData(true, false, 1f, 2.5f, 1f, 1f)]
    [InlineData(true, true, 1f, 2.5f, 1f, 2.5f)]
    [InlineData(true, true, 0f, 0f, 0.25f, 0.5f)]
    [InlineData(true, true, 5f, 20f, 2f, 8f)]
    [InlineData(false, true, 1f, 2.5f, 2f, 8f)]
    public void MovesAndEndsOnTime(bool local, bool distant, float moveAfter, float minTotal, float moved, float ended)
    {
        QuickPortalPlugin.MoveAfter.Value = moveAfter;
        QuickPortalPlugin.MinTotal.Value = minTotal;
        var player = new Player();
        // When local is false, another Player becomes m_localPlayer, so the one teleporting is not
        // the local player.
        Player.m_localPlayer = local ? player : new Player();
        player.TeleportTo(distant);
        float time = 0f, movedAt = 0f;
        // The 10 s cap ends the loop even if a teleport never finishes.
        while (player.IsTeleporting() && time < 10f)
        {
            player.UpdateTeleport(0.02f);
            time += 0.02f;
            if (player.Moved && movedAt == 0f) movedAt = time;
        }
        // The 0.04 s tolerance is two frames.
        Assert.InRange(movedAt, moved - 0.04f, moved + 0.04f);
        Assert.InRange(time, ended - 0.04f, ended + 0.04f);
    }
}
