/// <summary>
/// Kinds of pickup; PlayerController reacts only to Shield, by arming the shield.
/// </summary>
public enum ItemType
{
    Coin,
    Shield
}
