#!/bin/bash
# Builds the program, its stand-ins and the tests, and runs the tests on a virtual display.
set -e -o pipefail
cd "$(dirname "$0")"
source ./env.sh
dotnet build tests/EvteLin.Tests.csproj
runner="$(dotnet nuget locals global-packages -l | sed 's/^[^:]*: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
log=$(mktemp)
status=0
xvfb-run -a mono "$runner" tests/bin/Debug/net48/EvteLin.Tests.dll "$@" | tee "$log" || status=$?
# The runner's summary line as a plain count: "N passed, N failed".
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$log" |
    awk '{ print "tests: " ($1 - $2 - $3 - $4) " passed, " ($2 + $3) " failed, " $4 " skipped" }'
rm -f "$log"
exit $status
