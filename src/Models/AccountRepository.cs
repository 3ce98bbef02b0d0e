/*
 * Checks login credentials and adds or looks up users in the Users table through its own
 * RecipesEntities context; IsAdmin reuses IsValid and, on success for one fixed email, stores the
 * user in the session.
 */
using System;
using System.Linq;
using System.Web;

namespace SoldaNo.Models
{
    public class AccountRepository:IAccount
    {
        RecipesEntities db = new RecipesEntities();
        
        public bool IsValid(string Email, string Password)
        {
            bool b = false;
            User U=db.Users.FirstOrDefault(x => x.Email.Equals(Email));
            // True only when a user with this email exists and the stored password equals the
            // given one exactly.
            if (U != null && U.Password == Password)
            {
                b = true;
            }
            return b;
        }
        public bool IsAdmin(string Email, string Password)
        {
            bool b = false;
            var c = db.Users.FirstOrDefault(x => x.Email.Equals(Email));
            if (IsValid(Email, Password))
            {
                if (Email == "admin@recipedesk.example")
                {
                    b = true;
                    // Needs session state on the current request; c is the user looked up above.
                    HttpContext.Current.Session["UserProfile"] = c;
                }
            }
            return b;
        }

        public void AddUser(User u)
        {
            db.Users.Add(u);
            db.SaveChanges();       
        }

        public User VerifyEmail(string Email)
        {
            return db.Users.FirstOrDefault(x => x.Email.Equals(Email));
        }
    }
}
