/*
 * Weekly plan: the fee equals the base rate (a rate of 20 gives 20), with a fixed expiry reminder.
 */
using GymProd.Interfaces;

namespace GymProd.Services.Plans
{
    public class WeeklyMembership : IMembershipPlan
    {
        public string GetPlanName() => "Weekly Plan";
        public decimal CalculateFee(decimal baseRate) => baseRate * 1m;
        public string GetReminderMessage() => "Your weekly pass expires today!";
    }
}
