/*
 * Daily plan: the fee equals the base rate (a rate of 10 gives 10), with a fixed expiry reminder.
 */
using GymProd.Interfaces;
namespace GymProd.Services.Plans
{
    public class DailyMembership : IMembershipPlan
    {
        public string GetPlanName() => "Daily Plan";
        public decimal CalculateFee(decimal baseRate) => baseRate * 1m;
        public string GetReminderMessage() => "Your daily pass expires today!";
    }
}
