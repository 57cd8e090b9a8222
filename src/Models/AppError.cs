/*
 * Logs one application error with its message, its creation stamp, and the request URL, HTTP
 * method and user host.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BrideRen.Models;

public class AppError
{
    [Key]
    public long AppErrorId { get; set; }

    public string ErrorMessage { get; set; }

    public DateTime? CreatedDate { get; set; }

    public string CreatedBy { get; set; }

    public string Url { get; set; }

    public string HttpMethod { get; set; }
    public string UserHost { get; set; }
}
