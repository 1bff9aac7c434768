/// <summary>
/// PackageBox.boxState: 0 an empty slot, 1 a slot holding an item (S_PackManager). Locked is not fixed: next number.
/// </summary>
public enum PackeState
{
    PackeState_ANLY = 1,
    PackeState_LOCKED = 2,
}
