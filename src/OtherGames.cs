/// <summary>
/// Other games, named like their DESCR keys in Sentences; nothing means none.
/// </summary>
public enum OtherGames
{
    nothing,
    lyokowanderer,
    doctorwho
}
