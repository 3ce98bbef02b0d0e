/*
 * Backs the site's recipe and ingredient pages with adds, lookups, prefix searches, deletes and
 * updates on one RecipesEntities context. The update methods read new values straight from fields
 * of the current HTTP request instead of taking them as arguments, so they only work inside a
 * request that sends those names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace SoldaNo.Models
{
    public class HomeRepository : IHome
    {
        RecipesEntities db = new RecipesEntities();
        
        
        public void SubmitRecipe(Recipe R)
        {
            db.Recipes.Add(R);
            db.SaveChanges();
        }
        
        public void SubmitIngredient(Ingredient I)
        {
            db.Ingredients.Add(I);
            db.SaveChanges();
        }

        public Recipe RecipeDetails(int id)
        {
            return (db.Recipes.Find(id));
        }
        public void Delete(int id)
        {
            var R = db.Recipes.Find(id);
            // A missing id is ignored rather than reported.
            if (R == null) return;
            db.Recipes.Remove(R);
            db.SaveChanges();
        }

        public Recipe EditRecipe(int id)
        {
           return (db.Recipes.Find(id));
        }

        public void DeleteIng(int id)
        {
            var I = db.Ingredients.Find(id);
            if (I == null) return;
            db.Ingredients.Remove(I);
            db.SaveChanges();
        }
        public Ingredient EditIngredient(int id)
        {
            return (db.Ingredients.Find(id));
        }

        public List<Ingredient> Dropdown()
        {
            return (db.Ingredients.ToList());
        }
        public List<Recipe> SearchRecipe(string keyword)
        {
            // StartsWith filters by prefix, so keyword "Ch" matches the title "Chicken" but not
            // "Fried Chicken".
            return (db.Recipes.Where(f => f.Title.StartsWith(keyword)).ToList());
        }

        public List<Ingredient> SearchIngredient(string keyword)
        {
            return (db.Ingredients.Where(f => f.Name.StartsWith(keyword)).ToList());
        }

        public void UpdateConfirm(int id)
        {
            // Find returns a tracked entity, so SaveChanges below writes only the properties whose
            // values changed.
            var r = db.Recipes.Find(id);
            r.Id = id;
            r.Title=HttpContext.Current.Request["Title"];
            r.Category = HttpContext.Current.Request["Category"];
            r.Image = HttpContext.Current.Request["Image"];
            // int.Parse throws if PrepTime or CookTime is absent or not a whole number, and then
            // nothing is saved.
            r.PrepTime = int.Parse(HttpContext.Current.Request["PrepTime"]);
            r.CookTime = int.Parse(HttpContext.Current.Request["CookTime"]);
            r.Ingredients = HttpContext.Current.Request["Ingredients"];
            r.Quantity = HttpContext.Current.Request["Quantity"];
            r.Unit = HttpContext.Current.Request["Unit"];
            r.Method = HttpContext.Current.Request["Method"];
            db.SaveChanges();
        }

        public void UpdateIngredient(int id)
        {
            var i = db.Ingredients.Find(id);
            i.Id = id;
            // The request indexer searches query string, form, cookies and server variables in
            // turn, and an absent field gives null.
            i.Name = HttpContext.Current.Request["Name"];
            i.Type = HttpContext.Current.Request["Type"];
            i.Image = HttpContext.Current.Request["Image"];
            i.Urdu = HttpContext.Current.Request["Urdu"];
            i.Unit = HttpContext.Current.Request["Unit"];
            i.NutritionFact = HttpContext.Current.Request["NutritionFact"];
            db.SaveChanges();
        }
    }
}
