/*
 * Reduces a URI to a bare domain, and pulls out the first path segment after a base URI, with
 * empty text for null input or an exact match.
 */
using System;
using System.Linq;

namespace BrideRen.Helpers
{
    public class UriHelper
    {
        public static string GetDomain(string BaseUri)
        {
            if (BaseUri == null)
                return "";
            else
                return BaseUri.Trim().Replace("https://", "").Replace("http://", "").Replace("www.", "").Replace("/", "");
        }

        public static string GetStoreUriName(string BaseUri, string Uri)
        {
            if (Uri == null)
                return "";

            if (BaseUri == Uri)
                return "";

            string tempUri = Uri.Trim();

            // Remove the domain
            tempUri = tempUri.Replace(BaseUri, "");

            // Check for leftover trailing slashes
            if (tempUri.Contains("/"))
            {
                tempUri = tempUri.Substring(0, tempUri.IndexOf("/"));
            }

            return tempUri;
        }
    }
}
