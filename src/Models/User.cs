/*
 * User account data whose email and password are marked Required, so validation rejects either one
 * when it is missing or empty.
 */
namespace SoldaNo.Models
{
    using System.ComponentModel.DataAnnotations;
    
    public partial class User
    {
        public int Id { get; set; }
        [Required]
        public string Email { get; set; }
        [Required]
        public string Password { get; set; }
    }
}
