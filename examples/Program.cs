// Runs job 2 against the running stand-ins (stubs/start.sh): creates, updates and deletes an
// address through HomeService, then lists the alerts and the reference lists.
using System.Text.Json;
using BrideRen.Models;
using BrideRen.Services;

var home = new HomeService(new HttpClient());
void Show(string what, object value) => Console.WriteLine($"{what}: {JsonSerializer.Serialize(value)}");

var address = await home.CreateAddress(new Address { Label = "Head office", Street = "1 Main St", City = "Springfield",
    StateCode = "CA", PostalCode = "90001", CountryCode = "US", OrganizationId = 1, IsBillingAddress = true, UpdatedBy = "example" });
Show("created", address);
address.Street = "2 Main St";
address = await home.UpdateAddress(address);
Show("updated", address);
Show("deleted", await home.DeleteAddress(address));

Show("alerts", await home.GetAlertList(1));
Show("countries", await home.GetIsoCountry());
Show("states", await home.GetIsoState());
Show("billing periods", await home.GetBillingPeriod());
Show("label types", await home.GetLabelType());
Show("years", await home.GetYear(3));
