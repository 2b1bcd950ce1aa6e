/*
 * Declares MembershipService with no members, so it holds no state or logic.
 */
namespace GymProd.Services
{
    public class MembershipService
    {
    }
}
