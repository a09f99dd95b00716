#!/bin/bash
# Builds and serves the site until stopped; given a command, runs it once the page answers, then stops.
set -e
cd "$(dirname "$0")"
dotnet build src
nginx -p "$PWD" -c nginx.conf
fastcgi-mono-server4 --applications=/:"$PWD/src" --socket=tcp:127.0.0.1:9000 &
trap 'kill %1; nginx -p "$PWD" -c nginx.conf -s stop' EXIT
[ $# -gt 0 ] || { wait; exit; }
until curl -sf -o /dev/null http://127.0.0.1:8080/CompanyList.aspx; do sleep 1; done
"$@"
