#!/usr/bin/env bash
# Starts the NordeTix web service stand-in (bin/NordeTix.exe, built with MesClient.slnx) in the background
# on http://127.0.0.1:8091/NORDETIX/NordeTixService.asmx. Idempotent: a running service is reused.
set -eu
here=$(cd "$(dirname "$0")" && pwd)
top=$(cd "$here/../.." && pwd)
url=http://127.0.0.1:8091/NORDETIX/NordeTixService.asmx
curl -sf "$url" >/dev/null 2>&1 && exit 0
[ -f "$top/bin/NordeTix.exe" ] || (cd "$top" && dotnet build stubs/nordetix/NordeTix.csproj >/dev/null)
cd "$top/bin"
nohup mono NordeTix.exe >>"${TMPDIR:-/tmp}/nordetix.log" 2>&1 &
for i in $(seq 1 60); do
    curl -sf "$url" >/dev/null 2>&1 && exit 0
    sleep 0.25
done
echo "NordeTix stand-in did not start" >&2
exit 1
