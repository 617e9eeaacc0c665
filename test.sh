#!/usr/bin/env bash
# Builds everything, starts the stand-ins and runs all tests (the README's test command).
set -eu
cd "$(dirname "$0")"
dotnet build MesClient.slnx
bash stubs/start.sh
DISPLAY=:99 dotnet test MesClient.slnx --no-build
