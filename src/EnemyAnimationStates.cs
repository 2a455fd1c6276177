/// <summary>
/// Animation states that the scripts name.
/// </summary>
public enum EnemyAnimationStates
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
