/*
 * Holds the shared HttpClient and the endpoint settings that derived services build URLs from.
 * Base URIs come from environment variables read once per instance, with fallbacks when a variable
 * is unset.
 */
using BrideRen.Models;
using System.Net.Http.Json;

namespace BrideRen.Services;

public class BaseService
{
    protected readonly HttpClient httpClient;
    protected readonly string WebApiBaseUri = Environment.GetEnvironmentVariable("WebApiBaseUri") ?? "https://dev-apiv7.records.example";
    protected readonly string FunctionBaseUri = Environment.GetEnvironmentVariable("FunctionBaseUri") ?? "https://dev-fnv7.records.example";
    protected readonly string WebApiKey = "";
    protected readonly string FunctionKey = "<FUNCTION_KEY>";

    public BaseService(HttpClient httpClient)
    {
        this.httpClient = httpClient;
        // Removing the header before adding it keeps a single cdb-token value when several
        // services share one HttpClient, since Add would otherwise append another value.
        this.httpClient.DefaultRequestHeaders.Remove("cdb-token");
        this.httpClient.DefaultRequestHeaders.Add("cdb-token", WebApiKey);
    }
}
