// William passé sous le contrôle de XANA : une créature unique de la partie.
public class DarkWilliamFonctions : CreatureUnique
{
}
