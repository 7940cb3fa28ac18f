// Plain stand-in for the game's Player: only its teleport, with the game's fixed steps.
public class Player
{
    public static Player m_localPlayer;
    public bool Moved;

    private bool m_teleporting;
    private bool m_distantTeleport;
    private float m_teleportTimer;

    public void TeleportTo(bool distantTeleport)
    {
        m_teleporting = true;
        m_distantTeleport = distantTeleport;
        m_teleportTimer = 0f;
        Moved = false;
    }

    public bool IsTeleporting() => m_teleporting;

    // Called every frame: moved once the timer passes 2 s, then ended; a distant one after 8 s.
    public void UpdateTeleport(float dt)
    {
        if (!m_teleporting) return;
        m_teleportTimer += dt;
        if (m_teleportTimer <= 2f) return;
        Moved = true;
        if (!m_distantTeleport || m_teleportTimer > 8f) m_teleporting = false;
    }
}
