/*
 * Declares a service interface that has no members.
 */
namespace BrideRen.Services
{
    public interface IAdminService
    {
    }
}
