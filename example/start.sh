#!/usr/bin/env bash
# Starts the score server stand-in on 127.0.0.1:5089, then the game with the settings that point
# its requests and pings at this machine; the typed commands come from standard input.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build IdleBusiness.slnx >&2
dotnet stubs/ScoreServer/bin/Debug/net10.0/ScoreServer.dll --urls http://127.0.0.1:5089 >&2 &
server=$!
trap 'kill $server' EXIT
until (echo >/dev/tcp/127.0.0.1/5089) 2>/dev/null; do sleep 0.2; done
export WWW_PROXY=http://127.0.0.1:5089 PING_ADDRESS=127.0.0.1 PERSISTENT_DATA_PATH="${PERSISTENT_DATA_PATH:-persistent}"
dotnet example/bin/Debug/net10.0/Example.dll
