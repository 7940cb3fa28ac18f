// Does the host's part: starts the plugin as Unity does, then calls Player.UpdateTeleport every frame.
using System;
using System.Globalization;
using System.Reflection;
using QuickPortal;

// Awake is non-public, so reflection finds it and runs it on a new instance before any setting is
// changed or any teleport starts.
typeof(QuickPortalPlugin).GetMethod("Awake", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new QuickPortalPlugin(), null);
// Settings are overridden only when three arguments are given, parsed with the invariant culture
// so a decimal point reads the same in any locale.
if (args.Length > 2)
{
    QuickPortalPlugin.MoveAfter.Value = float.Parse(args[1], CultureInfo.InvariantCulture);
    QuickPortalPlugin.MinTotal.Value = float.Parse(args[2], CultureInfo.InvariantCulture);
}

var player = Player.m_localPlayer = new Player();
// Any first argument other than "distant" starts a short teleport.
player.TeleportTo(args[0] == "distant");
float time = 0f;
bool moved = false;
while (player.IsTeleporting())
{
    player.UpdateTeleport(0.02f);
    time += 0.02f;
    // Prints once, on the first frame Moved is true.
    if (player.Moved && !moved) Console.WriteLine($"Moved after {time:0.00} s");
    moved = player.Moved;
}
Console.WriteLine($"Arrived after {time:0.00} s");
