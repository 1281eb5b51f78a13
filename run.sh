#!/usr/bin/env bash
# Builds CeaseFireLibrary, makes the database when it is missing, and serves the site
# at http://127.0.0.1:8080/ (nginx in front of fastcgi-mono-server4) until stopped.
set -e
cd "$(dirname "$0")"
site="$PWD/src/telretor_app"

dotnet build src/CeaseFireLibrary -nologo -v q
npm install --prefix "$site" --no-audit --no-fund
[ -f "$site/App_Data/CeaseFire.db" ] || sqlite3 "$site/App_Data/CeaseFire.db" < "$site/App_Data/CeaseFire.sql"

scratch=$(mktemp -d)
trap 'kill $mono $nginx 2>/dev/null; wait; rm -rf "$scratch"' EXIT
trap 'exit 0' INT TERM
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:9000 &
mono=$!
nginx -p "$scratch" -c "$PWD/nginx.conf" -e stderr &
nginx=$!
echo "Serving http://127.0.0.1:8080/"
wait
