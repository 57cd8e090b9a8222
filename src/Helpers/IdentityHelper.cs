/*
 * Pulls a four-character organization id out of the first claim whose value starts with OrgUser,
 * returning an empty string when the claims are null or none match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;

namespace BrideRen.Helpers
{
    public class IdentityHelper
    {
        public static string? GetOrgIdFromRoles(IEnumerable<Claim>? pValue)
        {
            if (pValue == null)
                return "";

            Claim? tempClaim = pValue.FirstOrDefault(a => a.Value.StartsWith("OrgUser"));
            if (tempClaim == null)
                return "";


            // Example: a claim value of OrgUser0042x yields 0042; at least four characters must
            // follow the marker or Substring throws.
            return tempClaim.ToString().Substring(tempClaim.ToString().IndexOf("OrgUser") + 7, 4); // OrgUser is 7 characters long before the 4 digit organization id.

        }
    }
}
