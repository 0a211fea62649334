/// <summary>
/// Three button line actions: Init, Enter and Click.
/// </summary>
public enum BtnLineAction
{
    Init,
    Enter,
    Click
}
