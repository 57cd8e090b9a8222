/*
 * Declares asynchronous reads and writes for Employee and Department records. The two list methods
 * take an organization id, and the six create, update and delete methods each take a whole entity
 * and return a task of that same entity type.
 */
using Microsoft.EntityFrameworkCore;

namespace BrideRen.Services
{
    public interface IEmployeeService
    {
        Task<IEnumerable<BrideRen.Models.Employee>> GetEmployeeList(int OrganizationId);
        Task<IEnumerable<BrideRen.Models.Department>> GetDepartmentList(int OrganizationId);
        Task<BrideRen.Models.Department> CreateDepartment(BrideRen.Models.Department item);
        Task<BrideRen.Models.Department> UpdateDepartment(BrideRen.Models.Department item);
        Task<BrideRen.Models.Department> DeleteDepartment(BrideRen.Models.Department item);
        Task<BrideRen.Models.Employee> CreateEmployee(BrideRen.Models.Employee item);
        Task<BrideRen.Models.Employee> UpdateEmployee(BrideRen.Models.Employee item);
        Task<BrideRen.Models.Employee> DeleteEmployee(BrideRen.Models.Employee item);
    }
}
