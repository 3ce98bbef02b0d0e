using SoldaNo.Models;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;


namespace SoldaNo.Controllers
{
    public class HomeController : Controller
    {
        
        private IHome home;
        
        //This is Constructor Dependency Inejction With Ninject 
        public HomeController(IHome hm)
        {
            home = hm;
        }

        //THis Page Provide Home Page.
        public ActionResult Index()
        {

            return View();
        }

        //THis Page Provide Dashboard Page.
        public ActionResult Dashboard()
        {
            
            // A non-null UserProfile is the whole login check here. Its value is never read.
            if (Session["UserProfile"]!=null)
            {
                return View();
            }
            else
            { 
                // AccountController.Login reads this after the redirect, so the key must stay
                // "LoginMsg" there and in LoginFirst.
                TempData["LoginMsg"]="First Login to Proceed";
                return RedirectToAction("Login", "Account");
            }
        }

          //THis Page Provide First Step of Add Recipe.
        public ActionResult AddIngredient()
        {   
            if (Session["UserProfile"] != null)
            {
                return View();
            }
            else
            {
                TempData["LoginMsg"] = "First Login to Proceed";
                return RedirectToAction("Login", "Account");
            }

        }
         //THis Page Provide Ingredient Page.
        public ActionResult Ingredient()
        {
            if (Session["UserProfile"] != null)
            {
                return View();
            }
            else
            {
                TempData["LoginMsg"] = "First Login to Proceed";
                return RedirectToAction("Login", "Account");
            }
            
        }

        //TThis Page Provide view of recipe details(that created from admin).
        public ActionResult RecipeDetails(int id)
        {
            return View(home.RecipeDetails(id));
        }

         //This method submits Ingredient details in database.
        public ActionResult SubmitIngredient(Ingredient I)
        {
            // The session check comes first so nothing is stored for a visitor without a session.
            if (Session["UserProfile"] == null) return LoginFirst();
            home.SubmitIngredient(I);

            // Redirecting instead of rendering means a browser refresh reloads Ingredient rather
            // than repeating the submit.
            return RedirectToAction("Ingredient");

        }

         //THis Page Provide Second Step of Add Recipe
        public ActionResult AddRecipe()
        {
            if (Session["UserProfile"] != null)
            {
                return View();
            }
            else
            {
                TempData["LoginMsg"] = "First Login to Proceed";
                return RedirectToAction("Login", "Account");
            }
        }

         //This method submits recipe details in database.
        public ActionResult SubmitRecipe(Recipe R)
        {
            if (Session["UserProfile"] == null) return LoginFirst();
            home.SubmitRecipe(R);

            return RedirectToAction("Dashboard");

        }


        //This Action Provide Partial View of Recipe Details(that created from Admin).
        public PartialViewResult SearchRecipes(string  keyword)
        {
            
            
            // This returns only the "Search" partial, to be inserted into the calling page. The
            // keyword is passed on unchanged, including null or empty.
            return PartialView("Search", home.SearchRecipe(keyword));
        }


        //This Action Provide Partial View of all Ingredients.
        public PartialViewResult Dropdown()
        {
            return PartialView("Dropdown", home.Dropdown());
        }

        //This Action Provide Partial View of all Ingredients(that entered by Admin).
        public PartialViewResult SearchIngredients(string keyword)
        {

            return PartialView("SearchIng", home.SearchIngredient(keyword));
        }

        //This Action provide Edit Recipe Page.
        public ActionResult EditRecipe(int id)
        {
            if (Session["UserProfile"]!=null)
            {
                return View(home.EditRecipe(id));
            }
            else
            {
                TempData["LoginMsg"] = "First Login to Proceed";
                return RedirectToAction("Login", "Account");
            }
               
        }

        //This Action navigate to Edit Ingredient page.
        public ActionResult EditIngredient(int id)
        {
            if (Session["UserProfile"]!=null)
            {
                return View(home.EditIngredient(id));
            }
            else
            {
                TempData["LoginMsg"] = "First Login to Proceed";
                return RedirectToAction("Login", "Account");
            }
               
       }

         ////THis method use to delete the recipes from table from 
         //recipe details page(that created from admin).
        public ActionResult Delete(int id)
        {
            if (Session["UserProfile"] == null) return LoginFirst();
            // Deletion happens on this request itself, and home.Delete receives the id as given.
            home.Delete(id);
            return RedirectToAction("Dashboard");
        }


        //This method use to make the recipes public from
        //recipe details page(that created from admin).
        public ActionResult UpdateConfirm(int id)
        {
            if (Session["UserProfile"] == null) return LoginFirst();
            home.UpdateConfirm(id);
            return RedirectToAction("Dashboard");
        }


         //This action use to update the ingredient from Ingredient Page.
        public ActionResult UpdateIngredient(int id)
        {
            if (Session["UserProfile"] == null) return LoginFirst();
            home.UpdateIngredient(id);
            return RedirectToAction("Ingredient");
        }

        //This sends a visitor without a session to the Login page, as the pages above do.
        private ActionResult LoginFirst()
        {
            TempData["LoginMsg"] = "First Login to Proceed";
            return RedirectToAction("Login", "Account");
        }
    }
}
