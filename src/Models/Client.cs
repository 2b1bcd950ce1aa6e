/*
 * Client record used for request bodies and listings; when a body omits them, strings stay empty,
 * amounts stay zero and RegisterDate takes the server's local time.
 */
namespace GymProd.Models
{
    public class Client
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public string Email { get; set; } = "";
        public string Phone { get; set; } = "";
        public string PlanType { get; set; } = "";
        public DateTime RegisterDate { get; set; } = DateTime.Now;
        public decimal BaseRate { get; set; } = 0;
        public decimal Balance { get; set; } = 0;
    }
}
