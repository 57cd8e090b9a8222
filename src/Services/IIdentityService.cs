using Microsoft.EntityFrameworkCore;

namespace BrideRen.Services
{
    /// <summary>
    /// Contract for users, roles and the link between them.
    /// </summary>
    public interface IIdentityService
    {
        Task<IEnumerable<BrideRen.Models.AspnetUser>> GetUserList();
        Task<IEnumerable<BrideRen.Models.AspnetUser>> GetUserListByRole(string RoleId);
        Task<IEnumerable<BrideRen.Models.AppRole>> GetRoleList();
        Task<IEnumerable<BrideRen.Models.AppRole>> GetRoleListByUser(string UserId);
        /// <summary>
        /// Role membership is changed through an AspnetUser body, and the outcome comes back as a
        /// string.
        /// </summary>
        Task<string> AddUserToRole(BrideRen.Models.AspnetUser Body);
        Task<string> RemoveUserFromRole(BrideRen.Models.AspnetUser Body);
        /// <summary>
        /// An AppUser is looked up by organization and user name together.
        /// </summary>
        Task<BrideRen.Models.AppUser> GetAppUser(int OrganizationId, string Username);
    }
}
