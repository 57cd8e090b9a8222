/*
 * Holds a time zone's code, display name and UTC offset, the offset as a nullable double.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace BrideRen.Models
{
    public class TimeZone
    {
        public string? TimeZoneCode { get; set; }
        public string? TimeZoneName { get; set; }
        public Double? UtcOffset { get; set; }
    }
}
