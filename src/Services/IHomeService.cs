/*
 * Declares asynchronous lookups and address writes: four parameterless lists, a year list sized by
 * a count, an alert list keyed by an organization id, and create, update and delete calls that
 * each take and return an Address.
 */
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Services
{
    public interface IHomeService
    {
        Task<IEnumerable<BrideRen.Models.BillingPeriod>> GetBillingPeriod();
        Task<IEnumerable<BrideRen.Models.DropDownListItem>> GetYear(int NumberOfItem);
        Task<IEnumerable<BrideRen.Models.LabelType>> GetLabelType();
        Task<IEnumerable<BrideRen.Models.IsoCountry>> GetIsoCountry();
        Task<IEnumerable<BrideRen.Models.IsoState>> GetIsoState();
        Task<IEnumerable<BrideRen.Models.Alert>> GetAlertList(int OrgId);
        Task<BrideRen.Models.Address> CreateAddress(BrideRen.Models.Address item);
        Task<BrideRen.Models.Address> UpdateAddress(BrideRen.Models.Address item);
        Task<BrideRen.Models.Address> DeleteAddress(BrideRen.Models.Address item);
    }
}
