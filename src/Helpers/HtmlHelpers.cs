/*
 * Returns the CSS class text for navigation links: active when the current page path contains the
 * link text, otherwise empty, and always empty from the parameterless overload.
 */
using System;
using System.Linq;

namespace BrideRen.Helpers
{
    public static class HtmlHelpers
    {
        public static string IsSelected()
        {
            return "";
        }

        public static string IsSelected(string CurrentPage, string CurrentLink)
        {
            if (CurrentPage.EndsWith(CurrentLink) || CurrentPage.Contains(CurrentLink))
            {
                return "active";
            }
            else
            {
                return "";
            }
        }

    }




}
