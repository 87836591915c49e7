namespace Brarevel.AppsSaaS.Repository
{
    /// <summary>
    /// Cel zgody przekazywany do IZgoda.ShowDialog. Its members belong to the SaaS repository that
    /// implements the consents; nothing in this library reads any, so the class is empty here.
    /// </summary>
    public class BRAREVEL_AppsSaaS_Purposes
    {
    }
}
