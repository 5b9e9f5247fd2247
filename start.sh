#!/usr/bin/env bash
# Starts the backend stand-in on a free loopback port and the Player against it.
# Player commands come on standard input (README, "Running the app").
set -euo pipefail
cd "$(dirname "$0")"
dotnet build FENVALIX.sln -v:q -nologo >/dev/null
export FENVALIX_DATA=${FENVALIX_DATA:-$HOME/.fenvalix}
mkdir -p "$FENVALIX_DATA"
# Port 0 (or a port that is taken) makes the backend take a free one; its first line names it.
dotnet stubs/Server/bin/Debug/net10.0/FENVALIX.Server.dll "${FENVALIX_PORT:-0}" > "$FENVALIX_DATA/server.log" 2>&1 &
server=$!
trap 'kill $server 2>/dev/null' EXIT
for _ in $(seq 100); do grep -q "listening on" "$FENVALIX_DATA/server.log" && break; sleep 0.1; done
export FENVALIX_SERVER=${FENVALIX_SERVER:-$(grep -o -m1 'http://127.0.0.1:[0-9]*' "$FENVALIX_DATA/server.log" | head -1)}
echo "backend stand-in: $FENVALIX_SERVER (codes sent: $FENVALIX_SERVER/_outbox, log: $FENVALIX_DATA/server.log)" >&2
dotnet stubs/Player/bin/Debug/net10.0/FENVALIX.Player.dll
