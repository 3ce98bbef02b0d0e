/*
 * Credential checks and user creation or lookup by email, implemented by AccountRepository.
 */
using System.Web;

namespace SoldaNo.Models
{
    public interface IAccount
    {
        bool IsAdmin(string Email, string Password);
        bool IsValid(string Email, string Password);

        void AddUser(User u);
        User VerifyEmail(string Email);
    }
}
