/*
 * Holds the shared HttpClient through BaseService and sends no requests of its own.
 */
using System.Net.Http;

namespace BrideRen.Services
{
    public class AdminService : BaseService, IAdminService
    {
        public AdminService(HttpClient httpClient) : base(httpClient)
        {

        }

    }
}
