#!/usr/bin/env bash
# Starts the stand-in game servers and the player, with http_proxy at the resource server; the
# servers stop when the player ends. The player's data folder is examples/Player/run.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
root=$(cd "$here/../.." && pwd)
dotnet build "$root/Game.sln" --nologo -v q > /dev/null
dotnet "$root/stubs/GameServer/bin/Debug/net10.0/GameServer.dll" "$here/Server" 18181 127.0.0.1 8010 &
server=$!
trap 'kill $server 2> /dev/null' EXIT
sleep 1
http_proxy=http://127.0.0.1:18181 dotnet "$root/examples/Player/bin/Debug/net10.0/Player.dll" "$here/StreamingAssets" "$here/run"
