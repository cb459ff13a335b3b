#!/usr/bin/env bash
# Builds and starts the game server stand-in on loopback, then the example against it. Arguments are the
# server's settings, e.g. CurrentVer=13 or MinVer=13.
set -e
cd "$(dirname "$0")/.."
dotnet build -v q -nologo -clp:ErrorsOnly stubs/GameServer/GameServer.csproj
dotnet build -v q -nologo -clp:ErrorsOnly example/Example.csproj
url=http://127.0.0.1:${PORT:-5080}/
mono stubs/GameServer/bin/Debug/net48/GameServer.exe "$url" "$@" &
server=$!
trap 'kill $server' EXIT
sleep 1
GAME_SERVER_URL=$url mono example/bin/Debug/net48/Example.exe
