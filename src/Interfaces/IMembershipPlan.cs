/*
 * Contract each plan meets: a display name, a fee from a base rate, and reminder text.
 */
namespace GymProd.Interfaces
{
    public interface IMembershipPlan
    {
        string GetPlanName();
        decimal CalculateFee(decimal baseRate);
        string GetReminderMessage();
    }
}
