/*
 * Looks up the caller's public IP address, and then geolocation data for an address, through two
 * named HttpClient instances from IHttpClientFactory. The relative paths resolve against each
 * named client's BaseAddress.
 */
using BrideRen.Models;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace BrideRen.Services
{
    public class InternetService : IInternetService
    {
        private readonly IHttpClientFactory _httpClientFactory;
        public InternetService(IHttpClientFactory httpClientfactory)
        {
            _httpClientFactory = httpClientfactory;
        }

        public async Task<BrideRen.Models.IPAddress> GetUserIPAsync()
        {
            var client = _httpClientFactory.CreateClient("IP");
            return await client.GetFromJsonAsync<BrideRen.Models.IPAddress>("/");
        } 

        public async Task<BrideRen.Models.IPAddressGeolocation> GetLocationAsync(string userIp)
        {
            var client = _httpClientFactory.CreateClient("Location");
            string path = "/" + userIp + "/json/";
            return await client.GetFromJsonAsync<BrideRen.Models.IPAddressGeolocation>(path);
        }
    }
}
