/*
 * Declares two async calls, logging an app visitor and sending an email, each returning a string.
 */
using BrideRen.Models;

namespace BrideRen.Services
{
    public interface IAppService
    { 
        Task<string> InsertAppVisitorLog(AppVisitorLog Body);  

        Task<string> SendEmailViaSendGrid(SendGridEmail Body);  
    }
}
