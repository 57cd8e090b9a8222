/*
 * Posts visitor log entries and email requests as JSON to function endpoints under
 * FunctionBaseUri, passing FunctionKey as the code query parameter. Each call checks for a success
 * status and then returns the response body as raw text.
 */
using BrideRen.Models;
using System.Net.Http.Json;

namespace BrideRen.Services;

public class AppService : BaseService, IAppService
{
    public AppService(HttpClient httpClient) : base(httpClient) { }
    
    public async Task<String> InsertAppVisitorLog(AppVisitorLog Body)
    {
        using var response = await httpClient.PostAsJsonAsync(FunctionBaseUri + "/api/htInsertAppVisitorLog?code=" + FunctionKey, Body);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadAsStringAsync();
    }

    public async Task<String> SendEmailViaSendGrid(SendGridEmail Body)
    {
        using var response = await httpClient.PostAsJsonAsync(FunctionBaseUri + "/api/htSendEmailViaSendGrid?code=" + FunctionKey, Body);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadAsStringAsync();
    }
}
