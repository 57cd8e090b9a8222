using Microsoft.EntityFrameworkCore;

namespace BrideRen.Services
{
    /// <summary>
    /// Contract for users, roles and the link between them.
    /// </summary>
    public interface IIdentityService
    {
        Task<IEnumerable<BrideRen.Models.IdentityUser>> GetUserList();
        Task<IEnumerable<BrideRen.Models.IdentityUser>> GetUserListByRole(string RoleId);
        Task<IEnumerable<BrideRen.Models.IdentityRole>> GetRoleList();
        Task<IEnumerable<BrideRen.Models.IdentityRole>> GetRoleListByUser(string UserId);
        /// <summary>
        /// Role membership is changed through an IdentityUser body, and the outcome comes back as a
        /// string.
        /// </summary>
        Task<string> AddUserToRole(BrideRen.Models.IdentityUser Body);
        Task<string> RemoveUserFromRole(BrideRen.Models.IdentityUser Body);
        /// <summary>
        /// An AppUser is looked up by organization and user name together.
        /// </summary>
        Task<BrideRen.Models.AppUser> GetAppUser(int OrganizationId, string Username);
    }
}
