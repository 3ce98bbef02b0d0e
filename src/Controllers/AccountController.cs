using SoldaNo.Models;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;


namespace SoldaNo.Controllers
{
    public class AccountController : Controller
    {       
        private IAccount account;
        
        //This is Constructor Dependency Inejction With Ninject 
        public AccountController( IAccount acc)
        {
            account = acc;

        }

         //This Method is only for navigating to Login Page.
        public ActionResult Login()
        {
            // HomeController puts "LoginMsg" in TempData before redirecting here, and it survives
            // only that one redirect.
            if (TempData["LoginMsg"]!=null)
            {
                 ViewBag.LoginMessage=TempData["LoginMsg"] as string;    
            }

            return View();
        }
         
         //This method takes the login input from view.
        public ActionResult VerifyLogin(User u)
        {
            if (account.IsAdmin(u.Email,u.Password))
            {
                return RedirectToAction("Dashboard", "Home");
            }
            else
            {
                ViewBag.LoginMessage = "Enter Valid Email or Password";
                // The view is rendered directly rather than redirected to, because ViewBag would
                // not survive a redirect.
                return View("Login"); 
            }
        }

        //This method give the Registration page.
        public ActionResult Register()
        {

            return View();
        }

        public ActionResult Logout()
        {
            // With UserProfile null, every guarded HomeController action sends the visitor back to
            // Login.
            Session["UserProfile"] = null;
            return RedirectToAction("Index", "Home");
        }

        //This is POST method for take the Registration details of User.
        [HttpPost] 
        public ActionResult Register(User u)
        {
            // On invalid input the form is shown again with the entered values, and no user is
            // added.
            if (!ModelState.IsValid)
            {
                return View(u);
                
            }
            account.AddUser(u);
            return RedirectToAction("Login");
        }

        
        public JsonResult VerifyEmail(string Email)
        {
            User u = account.VerifyEmail(Email);
            if (u != null)
            {
                // AllowGet is needed because MVC refuses JSON responses to GET requests by
                // default.
                return Json(new MessageResult<string>("Already Registered"), JsonRequestBehavior.AllowGet);
            }
            else
            {
                return Json(new MessageResult<string>("Valid Email"), JsonRequestBehavior.AllowGet);
            }

        }
    }
}
