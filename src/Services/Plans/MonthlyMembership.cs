/*
 * Monthly plan: the fee equals the base rate (a rate of 50 gives 50), with a fixed expiry
 * reminder.
 */
using GymProd.Interfaces;

namespace GymProd.Services.Plans
{
    public class MonthlyMembership : IMembershipPlan
    {
    public string GetPlanName() => "Monthly Plan";
    public decimal CalculateFee(decimal baseRate) => baseRate * 1m;
    public string GetReminderMessage() => "Your monthly pass expires today!";
    }
}
