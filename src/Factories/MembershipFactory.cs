/*
 * Maps a plan name from a request to its IMembershipPlan implementation.
 */
using GymProd.Interfaces;
using GymProd.Services.Plans;
namespace GymProd.Factories
{
    public class MembershipFactory
    {
        public static IMembershipPlan CreateMembership(string planType)
        {
            // Matching ignores case, so "Weekly" and "WEEKLY" both give WeeklyMembership; any
            // other text throws ArgumentException.
            return planType.ToLower() switch
            {
                "daily" => new DailyMembership(),
                "weekly" => new WeeklyMembership(),
                "monthly" => new MonthlyMembership(),
                "annual" => new AnnualMembership(),
                _ => throw new ArgumentException("Invalid membership plan")
            };
        }
    }
}
