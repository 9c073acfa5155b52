// Stands in for the GalroVex payment service, which is not part of this program. Every account is
// unpaid; only MarkPaid, which nothing in the program calls (a test does), makes one paid.
namespace GalroVex.Online;

public class PaymentService
{
    readonly HashSet<string> _paid = [];

    public Task<bool> IsPaidAsync(string username) => Task.FromResult(_paid.Contains(username));

    /// <summary>For tests only: the account has paid.</summary>
    public void MarkPaid(string username) => _paid.Add(username);
}
