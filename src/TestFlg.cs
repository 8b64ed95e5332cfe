/// <summary>
/// Two bit flags, combinable with bitwise OR; each value is one bit.
/// </summary>
[System.Flags]
public enum TestFlg
{
    UnnkoFlg = 1,
    DoorTapFlg = 2,
}
