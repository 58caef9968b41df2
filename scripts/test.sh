#!/usr/bin/env bash
# Runs the tests against a fresh database and a freshly started site (scripts/start.sh).
set -euo pipefail
top=$(cd "$(dirname "$0")/.." && pwd)
bash "$top/scripts/stop.sh"
rm -rf "$top/run/db"
bash "$top/scripts/start.sh"
export TZDIR=$top/run/tz MONO_IOMAP=all
dotnet test "$top/tests/dorronia.Tests" -nologo 2>&1 | tee "$top/run/test.log"
# The closing line in the plain form: "N passed, N failed".
sed -nE 's/.*Failed: +([0-9]+), Passed: +([0-9]+),.*/\2 passed, \1 failed/p' "$top/run/test.log" | tail -1
