/*
 * Answers GET api/Membership/{plan}/{baseRate} by picking a plan through MembershipFactory and
 * returning that plan's name, fee and reminder as a Membership object.
 */
using GymProd.Factories;
using GymProd.Models;
using Microsoft.AspNetCore.Mvc;
namespace GymProd.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class MembershipController : ControllerBase
    {
        [HttpGet("{plan}/{baseRate}")]
        public IActionResult GetMembership(string plan, decimal baseRate)
        {
            // An unrecognised plan throws ArgumentException, which this action does not catch.
            var membership = MembershipFactory.CreateMembership(plan);

            var result = new Membership
            {
                Plan = membership.GetPlanName(),
                Fee = membership.CalculateFee(baseRate),
                Reminder = membership.GetReminderMessage()
            };

            return Ok(result);
        }
    }
}
