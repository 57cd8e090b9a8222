/*
 * Declares asynchronous organization reads, a stats read keyed by organization id, and a call that
 * takes an ObjectSeed body and returns an ObjectSeed.
 */
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Services
{
    public interface IOrganizationService
    {
        Task<IEnumerable<BrideRen.Models.Organization>> GetOrganizationList();
        Task<BrideRen.Models.Organization> GetOrganization(int OrganizationId);
        Task<BrideRen.Models.OrganizationStats> GetOrganizationStats(int OrganizationId);
        Task<BrideRen.Models.ObjectSeed> GetNextObjectSeed(BrideRen.Models.ObjectSeed Body);
    }
}
