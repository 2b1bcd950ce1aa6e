/*
 * Response shape for a plan lookup: plan name, computed fee and reminder text.
 */
namespace GymProd.Models
{
    public class Membership
    {
        public string Plan { get; set; }="";
        public decimal Fee { get; set; }
        public string Reminder { get; set; }="";
    }
}
