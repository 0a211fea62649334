// programmes du lecteur CD
public enum ProgramsTypes
{
    /// <summary>
    /// nothing is 0, the value of an unset field.
    /// </summary>
    nothing,
    mataelita,
    reboot,
    cloneaelita,
    firewall
}
