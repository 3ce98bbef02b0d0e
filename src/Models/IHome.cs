/*
 * Recipe and ingredient operations the home pages rely on, implemented by HomeRepository; the
 * update methods take only an id and read new values from the current request.
 */
using System.Collections.Generic;
using System.Web;

namespace SoldaNo.Models
{
    public interface IHome
    {
        void SubmitRecipe(Recipe R);
        void SubmitIngredient(Ingredient I);

        void Delete(int id);
        Recipe EditRecipe(int id);
        Ingredient EditIngredient(int id);

        List<Recipe> SearchRecipe(string keyword);
        List<Ingredient> SearchIngredient(string keyword);

        List<Ingredient> Dropdown();

        void UpdateConfirm(int id);
        void UpdateIngredient(int id);

        Recipe RecipeDetails(int id);
    }
}
