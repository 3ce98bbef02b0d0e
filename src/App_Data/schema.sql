CREATE TABLE Ingredients (Id integer PRIMARY KEY AUTOINCREMENT, Name nvarchar, Type nvarchar, Image nvarchar,
    Urdu nvarchar, Unit nvarchar, NutritionFact nvarchar);
CREATE TABLE Recipes (Id integer PRIMARY KEY AUTOINCREMENT, Title nvarchar, Category nvarchar, Image nvarchar,
    PrepTime int NOT NULL, CookTime int NOT NULL, Ingredients nvarchar, Quantity nvarchar, Unit nvarchar, Method nvarchar);
CREATE TABLE Users (Id integer PRIMARY KEY AUTOINCREMENT, Email nvarchar NOT NULL, Password nvarchar NOT NULL);
