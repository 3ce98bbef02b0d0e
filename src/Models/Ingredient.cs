/*
 * Plain settable data for one ingredient: its id, name, type, image, unit, nutrition text and a
 * value named Urdu.
 */
namespace SoldaNo.Models
{
    public partial class Ingredient
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Image { get; set; }
        public string Urdu { get; set; }
        public string Unit { get; set; }
        public string NutritionFact { get; set; }
    }
}
