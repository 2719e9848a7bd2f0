#!/bin/bash
# Builds the program, its stand-ins and the tests, and runs the tests on a virtual display.
set -e -o pipefail
cd "$(dirname "$0")"
source ./env.sh
dotnet build tests/EvteLin.Tests.csproj
# The runner goes beside the tests and runs them in its own application domain, from the tests'
# folder: that is then the program's folder, where it looks for conf/ (by its base folder and by
# relative paths).
out=tests/bin/Debug/net48
prepare $out fresh
cp "$(dotnet nuget locals global-packages -l | sed 's/^[^:]*: //')"/xunit.runner.console/2.9.3/tools/net48/* $out/
# The Firebird server that replication and the registration of a copy reach (127.0.0.2).
fbserver=$(db/fb-server.sh $out/fbserver)
trap 'kill $fbserver 2> /dev/null || true' EXIT
log=$(mktemp)
status=0
(cd $out && xvfb-run -a mono xunit.console.exe EvteLin.Tests.dll -noappdomain "$@") | tee "$log" || status=$?
# The runner's summary line as a plain count: "N passed, N failed".
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$log" |
    awk '{ print "tests: " ($1 - $2 - $3 - $4) " passed, " ($2 + $3) " failed, " $4 " skipped" }'
rm -f "$log"
exit $status
