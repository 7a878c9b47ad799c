/// <summary>
/// While active, the players may spawn minions; the end of a round switches it off until Reset.
/// </summary>
public static class Spawn
{
    public static bool active = true;
}
