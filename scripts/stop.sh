#!/usr/bin/env bash
# Stops what scripts/start.sh started.
top=$(cd "$(dirname "$0")/.." && pwd)
run=$top/run
[ -f "$run/nginx/nginx.pid" ] && nginx -c "$run/nginx/nginx.conf" -s stop 2>/dev/null
for f in "$run"/mono.pid "$run"/smtp*.pid "$run"/mariadb.pid; do
  [ -f "$f" ] || continue
  pid=$(cat "$f"); kill "$pid" 2>/dev/null
  for _ in $(seq 30); do kill -0 "$pid" 2>/dev/null || break; sleep 1; done
  rm -f "$f"
done
exit 0
