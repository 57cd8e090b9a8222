/*
 * Pairs an optional schedule status with a flag saying whether it is past due.
 */
namespace BrideRen.AzureFunction
{
    public class AzureFunctionInfo
    {
        public AzureFunctionScheduleStatus? ScheduleStatus { get; set; }
        public bool IsPastDue { get; set; }
    }
}
