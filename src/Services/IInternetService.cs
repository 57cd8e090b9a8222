/*
 * Declares an asynchronous IPAddress lookup and a geolocation lookup keyed by an IP string.
 */
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Services
{
    public interface IInternetService
    {
        Task<BrideRen.Models.IPAddress> GetUserIPAsync();
        Task<BrideRen.Models.IPAddressGeolocation> GetLocationAsync(string userIp);
    }
}
