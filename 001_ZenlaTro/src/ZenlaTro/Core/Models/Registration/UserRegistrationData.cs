/*
 * Holds the names, email, username and password entered for user registration.
 */
namespace ZenlaTro.Core.Models.Registration
{
    public class UserRegistrationData
    {
        public string FirstName { get; set; }
        public string Lastname { get; set; }
        public string Email { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
