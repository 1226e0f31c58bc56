#!/usr/bin/env bash
# Builds and starts the site, runs the tests against it, then stops what it started.
set -e
cd "$(dirname "$0")"
setsid ./start.sh &
site=$!
trap 'kill -- -$site' EXIT
for i in $(seq 120); do
    curl -sf -o /dev/null http://127.0.0.1:8080/Default && break
    sleep 1
done
dotnet test tests
