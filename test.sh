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
goes() { curl -s -o /dev/null -w "%{http_code} %{redirect_url}" -b $jar -c $jar "$url$1" "${@:2}"; }

check "GET / ends on the home page" grep -q 'href="/Account/Register"' <<< "$(page /)"
check "the Login page shows its form" grep -q 'action="/Account/VerifyLogin"' <<< "$(page /Account/Login)"
check "Dashboard without a session goes to Login" test "$(goes /Home/Dashboard)" = "302 $url/Account/Login"
check "then Login says why" grep -q "First Login to Proceed" <<< "$(page /Account/Login)"

echo "$pass passed, $fail failed"
[ $fail = 0 ]
