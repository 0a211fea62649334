/// <summary>
/// Modes the base menu can be in; nothing, listed first, is the default value.
/// </summary>
public enum MenuBaseModes
{
    nothing,
    main,
    campagne,
    partieperso,
    config_generale,
    config_xana,
    options,
    othergames,
    insideOther,
    credits,
    pause
}
