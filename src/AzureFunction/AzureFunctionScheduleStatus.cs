/*
 * Holds the last, next and last-updated timestamps of a schedule.
 */
using System;

namespace BrideRen.AzureFunction
{
    public class AzureFunctionScheduleStatus
    {
        public DateTime Last { get; set; }
        public DateTime Next { get; set; }
        public DateTime LastUpdated { get; set; }
    }
}
