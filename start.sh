#!/usr/bin/env bash
# Starts the backend stand-in on a free loopback port and the Player against it.
# Player commands come on standard input (README, "Running the app").
set -euo pipefail
cd "$(dirname "$0")"
dotnet build FENVALIX.sln -v:q -nologo >/dev/null
port=${FENVALIX_PORT:-$(python3 -c 'import socket; s=socket.socket(); s.bind(("127.0.0.1",0)); print(s.getsockname()[1])')}
export FENVALIX_SERVER=${FENVALIX_SERVER:-http://127.0.0.1:$port}
export FENVALIX_DATA=${FENVALIX_DATA:-$HOME/.fenvalix}
mkdir -p "$FENVALIX_DATA"
dotnet stubs/Server/bin/Debug/net10.0/FENVALIX.Server.dll "$port" > "$FENVALIX_DATA/server.log" 2>&1 &
server=$!
trap 'kill $server 2>/dev/null' EXIT
echo "backend stand-in: $FENVALIX_SERVER (codes sent: $FENVALIX_SERVER/_outbox, log: $FENVALIX_DATA/server.log)" >&2
dotnet stubs/Player/bin/Debug/net10.0/FENVALIX.Player.dll
