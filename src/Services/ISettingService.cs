/*
 * Declares one asynchronous call listing outlets for an organization id.
 */
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Services
{
    public interface ISettingService
    {
        Task<IEnumerable<BrideRen.Models.Outlet>> GetOutletList(int OrganizationId);
    }
}
