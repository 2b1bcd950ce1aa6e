/*
 * Annual plan: the fee equals the base rate (a rate of 300 gives 300), with a fixed expiry
 * reminder.
 */
using GymProd.Interfaces;
namespace GymProd.Services.Plans
{
    public class AnnualMembership : IMembershipPlan
    {
        public string GetPlanName() => "Annual Plan";
        public decimal CalculateFee(decimal baseRate) => baseRate * 1m;
        public string GetReminderMessage() => "Your annual pass expires today!";
    }
}
