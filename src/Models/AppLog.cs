/*
 * One log entry for a job step within a batch, with start and end stamps and a decimal duration.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class AppLog
{
    [Key]
    public long AppLogId { get; set; }
    public string BatchId { get; set; }
    public string JobName { get; set; }
    public string StepName { get; set; }
    public string Comment { get; set; }
    public DateTime? StartTimeStamp { get; set; }
    public string CreatedBy { get; set; }
    public DateTime? EndTimeStamp { get; set; }
    public decimal? Duration { get; set; }
    /// <summary>
    /// IsStep is a non-nullable int, so it is 0 when never set.
    /// </summary>
    public int IsStep { get; set; }
}
