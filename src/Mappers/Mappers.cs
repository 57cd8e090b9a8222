namespace BrideRen.Mappers
{
    /// <summary>
    /// Namespace of the model mappers; ActivityDM imports it and maps its rows by hand for now.
    /// </summary>
    internal static class Mappers
    {
    }
}
