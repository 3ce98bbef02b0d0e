#!/usr/bin/env bash
# Builds the site and serves it on http://127.0.0.1:${PORT:-8080}/ until stopped:
# nginx in front of mono-fastcgi-server4, in place of IIS.
set -e
root=$(cd "$(dirname "$0")" && pwd)
port=${PORT:-8080}

missing=""
for p in mono-complete mono-fastcgi-server4 nginx-light sqlite3 libsqlite3-dev gcc; do
    dpkg -s $p >/dev/null 2>&1 || missing="$missing $p"
done
if [ -n "$missing" ]; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q $missing
fi

dotnet build "$root/src/SoldaNo.csproj" -nologo -v q -clp:ErrorsOnly
db="$root/src/App_Data/recipes.db"
[ -f "$db" ] || sqlite3 "$db" < "$root/src/App_Data/schema.sql"

run=$(mktemp -d)
cat > "$run/nginx.conf" <<CONF
user $(id -un);
worker_processes 1;
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
    access_log off;
    client_body_temp_path $run;
    fastcgi_temp_path $run;
    proxy_temp_path $run;
    uwsgi_temp_path $run;
    scgi_temp_path $run;
    server {
        listen 127.0.0.1:$port;
        root $root/src;
        # Mono maps / to a default document, which MVC answers with 404.
        location = / { return 302 /Home/Index; }
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass unix:$run/mono.sock;
        }
    }
}
CONF

fastcgi-mono-server4 /applications=/:"$root/src" /socket=unix /filename="$run/mono.sock" &
mono=$!
nginx -p "$run" -c "$run/nginx.conf" -e "$run/error.log" -g "daemon off;" &
web=$!
trap 'kill $mono $web 2>/dev/null; wait; rm -rf "$run"' EXIT
trap 'exit 143' INT TERM
echo "Serving http://127.0.0.1:$port/"
wait -n
