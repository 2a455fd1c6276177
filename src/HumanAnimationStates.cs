/// <summary>
/// Animation states that the scripts name.
/// </summary>
public enum HumanAnimationStates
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
