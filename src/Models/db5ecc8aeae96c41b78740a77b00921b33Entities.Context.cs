namespace SoldaNo.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public partial class db5ecc8aeae96c41b78740a77b00921b33Entities : DbContext
    {
        public db5ecc8aeae96c41b78740a77b00921b33Entities()
            : base("name=db5ecc8aeae96c41b78740a77b00921b33Entities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<Ingredient> Ingredients { get; set; }
        public DbSet<Recipe> Recipes { get; set; }
        public DbSet<User> Users { get; set; }
    }
}
