/*
 * Plain settable data for one recipe, with prep and cook times as whole numbers and the
 * ingredients, quantities, units and method each held as a single string.
 */
namespace SoldaNo.Models
{
    public partial class Recipe
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Category { get; set; }
        public string Image { get; set; }
        public int PrepTime { get; set; }
        public int CookTime { get; set; }
        public string Ingredients { get; set; }
        public string Quantity { get; set; }
        public string Unit { get; set; }
        public string Method { get; set; }
    }
}
