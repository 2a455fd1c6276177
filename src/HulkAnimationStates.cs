/// <summary>
/// Animation states that the scripts name.
/// </summary>
public enum HulkAnimationStates
{
    Idle,
    Run,
    Punch,
    Kick,
    GotHit,
    Death,
    Shoot,
    Fall
}
