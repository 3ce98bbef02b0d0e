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

# The first run installs and builds, and the first request compiles the views.
until curl -sf -o /dev/null $url/Home/Index; do
    kill -0 $site 2>/dev/null || { cat test.log; echo "0 passed, 1 failed"; exit 1; }
    sleep 2
done

pass=0 fail=0
check() {
    if "${@:2}"; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $1"; fi
}
# The page at the end of the redirects, and where one request sends the browser; both keep the cookies.
page() { curl -sL -b $jar -c $jar "$url$1" "${@:2}"; }
api() { curl -s -H "Content-Type: application/json" "$url/api/values/$1" "${@:2}"; }
goes() { curl -s -o /dev/null -w "%{http_code} %{redirect_url}" -b $jar -c $jar "$url$1" "${@:2}"; }

check "GET / ends on the home page" grep -q 'href="/Account/Register"' <<< "$(page /)"
check "the Login page shows its form" grep -q 'action="/Account/VerifyLogin"' <<< "$(page /Account/Login)"
check "Dashboard without a session goes to Login" test "$(goes /Home/Dashboard)" = "302 $url/Account/Login"
check "then Login says why" grep -q "First Login to Proceed" <<< "$(page /Account/Login)"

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

echo "$pass passed, $fail failed"
[ $fail = 0 ]
