/// <summary>
/// The guide's steps. Global starts every guide at Move.
/// </summary>
public enum GuideState
{
    Move,
    Attack,
    Bullet,
    BulletAttack,
    Weapon,
    WeaponAttack,
    Star,
    Go
}
