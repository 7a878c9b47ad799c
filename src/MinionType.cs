/// <summary>
/// The kinds of minion; Spawn names each new GameObject after its value.
/// </summary>
public enum MinionType
{
    NEUTRAL,
    DEAD,
    MELEE,
    MINE,
    NECRO,
    NECROBALL,
    GRABBER,
    PINBALL,
    BUMPER,
    PIERCER
}
