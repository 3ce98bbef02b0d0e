/*
 * Serves recipes and ingredients over Web API through one RecipesEntities context that the
 * controller creates and disposes with itself; each write adds, marks or removes an entity and
 * calls SaveChanges at once.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using SoldaNo.Models;
using System.Data.Entity;

namespace SoldaNo.Controllers
{
    public class ValuesController : ApiController
    {
        RecipesEntities db = new RecipesEntities();
        // GET api/values
        public IEnumerable<Recipe> GetRecipe()
        {
            return db.Recipes;
        }
        public IEnumerable<Ingredient> GetIngredient()
        {
            return db.Ingredients;
        }
        // GET api/values/5
        public Recipe GetRecipe(int id)
        {
            // Find returns an entity the context already tracks if there is one, otherwise
            // queries, and gives null when no row has the key.
            return db.Recipes.Find(id);
        }
        public Ingredient GetIngredient(int id)
        {
            return db.Ingredients.Find(id);
        }

        // POST api/values
        public void PostRecipe([FromBody]Recipe value)
        {
            db.Recipes.Add(value);
            db.SaveChanges();
        }
        public void PostIngredient([FromBody] Ingredient value)
        {
            db.Ingredients.Add(value);
            db.SaveChanges();
        }
        // PUT api/values/5
        public void Put(int id, [FromBody]Recipe  value)
        {
            // The route id overrides any Id in the body.
            value.Id = id;
            // Marking the detached entity Modified makes SaveChanges write every mapped column, so
            // fields left out of the body are stored as their defaults.
            db.Entry(value).State = EntityState.Modified;
            db.SaveChanges();
        }

        // DELETE api/values/5
        public void DeleteRecipe(int id)
        {
            var R = db.Recipes.Find(id);
            // A missing row becomes a 404 response.
            if (R == null) throw new HttpResponseException(HttpStatusCode.NotFound);
            db.Recipes.Remove(R);
            db.SaveChanges();
        }
        public void DeleteIngredient(int id)
        {
            var I = db.Ingredients.Find(id);
            if (I == null) throw new HttpResponseException(HttpStatusCode.NotFound);
            db.Ingredients.Remove(I);
            db.SaveChanges();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) db.Dispose();
            base.Dispose(disposing);
        }
    }
}
