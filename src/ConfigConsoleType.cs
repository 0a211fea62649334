// configuration de la console de code
public enum ConfigConsoleType
{
    nothing,
    rvlp
}
