#!/usr/bin/env bash
# Makes a fresh database, starts the site with run.sh, runs the tests against it and stops the site.
cd "$(dirname "$0")"
rm -f src/telretor_app/App_Data/CeaseFire.db
./run.sh &
site=$!
for i in $(seq 120); do
    curl -sf -o /dev/null http://127.0.0.1:8080/LogIn.aspx && break
    kill -0 $site 2>/dev/null || exit 1
    sleep 1
done
dotnet test tests
rc=$?
kill $site
wait $site
exit $rc
