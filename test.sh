#!/usr/bin/env bash
# The README's test command: builds and starts the site on a port of its own and an empty
# database, checks its jobs through curl, then stops it. Its last line is "N passed, N failed".
cd "$(dirname "$0")"
export PORT=${TEST_PORT:-8099}
url=http://127.0.0.1:$PORT
db=src/App_Data/recipes.db
jar=$(mktemp)
[ -f $db ] && mv $db $db.keep
./start.sh > test.log 2>&1 &
site=$!
trap 'kill $site; wait $site; rm -f $db $jar; [ -f $db.keep ] && mv $db.keep $db' EXIT

# The first run installs and builds, and the first request compiles the views: half an hour at most.
until curl -sf -o /dev/null $url/Home/Index; do
    kill -0 $site 2>/dev/null && [ $SECONDS -lt 1800 ] || { cat test.log; echo "0 passed, 1 failed"; exit 1; }
    sleep 2
done

pass=0 fail=0
check() {
    if "${@:2}"; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $1"; fi
}
# The page at the end of the redirects, and its status and address; both keep the cookies.
page() { curl -sL -b $jar -c $jar "$url$1" "${@:2}"; }
goes() { curl -sL -o /dev/null -w "%{http_code} %{url_effective}" -b $jar -c $jar "$url$1" "${@:2}"; }
api() { curl -s -H "Content-Type: application/json" "$url/api/values/$1" "${@:2}"; }
guarded() { for p in "$@"; do test "$(goes $p)" = "200 $url/Account/Login" || return 1; done; }

check "GET / ends on the home page" test "$(goes /)" = "200 $url/Home/Index"
check "the Login page shows its form" grep -q 'action="/Account/VerifyLogin"' <<< "$(page /Account/Login)"
check "Dashboard without a session goes to Login, which says why" grep -q "First Login to Proceed" <<< "$(page /Home/Dashboard)"

api PostRecipe -d '{"Title":"Biryani","Category":"Rice","PrepTime":20,"CookTime":40,"Method":"Layer"}'
api PostRecipe -d '{"Title":"Kheer","Category":"Dessert","PrepTime":10,"CookTime":30}'
api PostIngredient -d '{"Name":"Rice","Type":"Grain","Urdu":"Chawal"}'
api PostIngredient -d '{"Name":"Milk","Type":"Dairy","Urdu":"Doodh"}'
check "api lists the recipes" grep -q '^\[{"Id":1,"Title":"Biryani","Category":"Rice",.*"PrepTime":20,"CookTime":40,.*"Method":"Layer"},{"Id":2,"Title":"Kheer"' <<< "$(api GetRecipe)"
check "api lists the ingredients" grep -q '^\[{"Id":1,"Name":"Rice","Type":"Grain",.*"Urdu":"Chawal".*},{"Id":2,"Name":"Milk"' <<< "$(api GetIngredient)"
check "api gets one recipe" grep -q '^{"Id":2,"Title":"Kheer","Category":"Dessert"' <<< "$(api GetRecipe/2)"
api Put/1 -X PUT -d '{"Title":"Pulao","Category":"Rice","PrepTime":20,"CookTime":40}'
check "api put changes the title" grep -q '^{"Id":1,"Title":"Pulao"' <<< "$(api GetRecipe/1)"
api DeleteRecipe/1 -X DELETE
api DeleteIngredient/1 -X DELETE
check "api deletes a recipe" test "$(api GetRecipe | grep -o '"Id":[0-9]*')" = '"Id":2'
check "api deletes an ingredient" test "$(api GetIngredient | grep -o '"Id":[0-9]*')" = '"Id":2'
check "api answers null for a missing recipe" test "$(api GetRecipe/1)" = null

admin="Email=admin@recipedesk.example"
check "Register goes to Login" test "$(goes /Account/Register -d $admin -d Password=secret)" = "200 $url/Account/Login"
check "VerifyEmail knows a registered address" test "$(page /Account/VerifyEmail?$admin)" = '{"Message":"Already Registered"}'
check "VerifyEmail passes a new address" test "$(page /Account/VerifyEmail?Email=cook@recipedesk.example)" = '{"Message":"Valid Email"}'
check "Register wants both fields" grep -q "The Email field is required." <<< "$(page /Account/Register -d Email= -d Password=)"
check "and then adds no user" test "$(sqlite3 $db 'SELECT count(*) FROM Users')" = 1
page /Account/Register -d Email=cook@recipedesk.example -d Password=secret > /dev/null
check "VerifyLogin refuses a wrong password" grep -q "Enter Valid Email or Password" <<< "$(page /Account/VerifyLogin -d $admin -d Password=wrong)"
check "VerifyLogin refuses all but the admin" grep -q "Enter Valid Email or Password" <<< "$(page /Account/VerifyLogin -d Email=cook@recipedesk.example -d Password=secret)"
check "and opens no session for them" guarded /Home/Dashboard
check "the admin's login opens Dashboard" test "$(goes /Account/VerifyLogin -d $admin -d Password=secret)" = "200 $url/Home/Dashboard"

page /Home/SubmitIngredient -d Name=Saffron -d Type=Spice -d Urdu=Zafran > /dev/null
page /Home/SubmitIngredient -d Name=Salt -d Type=Mineral > /dev/null
check "Ingredient shows both" test "$(page /Home/Ingredient | grep -c -e '>Saffron<' -e '>Salt<')" = 2
check "a prefix finds only its ingredient" test "$(page /Home/Ingredient?keyword=Saf | grep -o 'EditIngredient/[0-9]*')" = EditIngredient/3
check "EditIngredient shows its values" grep -q 'name="Urdu" type="text" value="Zafran"' <<< "$(page /Home/EditIngredient/3)"
page /Home/UpdateIngredient/3 -d Name=Saffron -d Type=Spice -d Urdu=Kesar > /dev/null
check "UpdateIngredient changes them" grep -q 'value="Kesar"' <<< "$(page /Home/EditIngredient/3)"
check "AddRecipe offers the ingredients" grep -q '<option>Saffron</option>.*<option>Salt</option>' <<< "$(page /Home/AddRecipe | tr -d '\n')"
page /Home/SubmitRecipe -d Title=Zarda -d Category=Rice -d PrepTime=15 -d CookTime=35 -d Ingredients=Saffron > /dev/null
page /Home/SubmitRecipe -d Title=Halwa -d Category=Dessert -d PrepTime=5 -d CookTime=25 -d Ingredients=Salt > /dev/null
check "Dashboard shows both" test "$(page /Home/Dashboard | grep -c -e '>Zarda<' -e '>Halwa<')" = 2
check "a prefix finds only its recipe" test "$(page /Home/Dashboard?keyword=Za | grep -o 'RecipeDetails/[0-9]*')" = RecipeDetails/3
check "RecipeDetails shows its fields" grep -q 'Zarda.*Rice.*15.*35.*Saffron' <<< "$(page /Home/RecipeDetails/3 | tr -d '\n')"
page /Home/UpdateConfirm/3 -d Title=Zarda -d Category=Sweet -d PrepTime=20 -d CookTime=40 -d Ingredients=Saffron > /dev/null
check "UpdateConfirm changes them" grep -q 'Zarda.*Sweet.*20.*40' <<< "$(page /Home/RecipeDetails/3 | tr -d '\n')"
page /Home/Delete/3 > /dev/null
check "Delete removes the recipe" test "$(page /Home/Dashboard | grep -c -e '>Zarda<' -e '>Halwa<')" = 1

check "Logout goes to the home page" test "$(goes /Account/Logout)" = "200 $url/Home/Index"
for p in UpdateConfirm/4 UpdateIngredient/2 SubmitRecipe SubmitIngredient Delete/4; do page /Home/$p -d Title=Kulfi -d Name=Ghee -d PrepTime=1 -d CookTime=1 > /dev/null; done
check "and every change is refused" test "$(sqlite3 $db 'SELECT group_concat(Title) FROM Recipes; SELECT group_concat(Name) FROM Ingredients')" = $'Kheer,Halwa\nMilk,Saffron,Salt'
check "then every page wants a login again" guarded /Home/Dashboard /Home/AddIngredient /Home/Ingredient /Home/AddRecipe /Home/EditRecipe/2 /Home/EditIngredient/2

echo "$pass passed, $fail failed"
[ $fail = 0 ]
