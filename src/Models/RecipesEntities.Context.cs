/*
 * Entity Framework context bound to the connection string named RecipesEntities, exposing
 * ingredients, recipes and users.
 */
namespace SoldaNo.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public partial class RecipesEntities : DbContext
    {
        public RecipesEntities()
            : base("name=RecipesEntities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here stops the context from building its model by Code First, so the
            // connection string must carry the model metadata.
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<Ingredient> Ingredients { get; set; }
        public DbSet<Recipe> Recipes { get; set; }
        public DbSet<User> Users { get; set; }
    }
}
