#!/bin/bash
# Builds the program and starts it: on this display, or on a virtual one where there is none.
set -e
cd "$(dirname "$0")"
source ./env.sh
dotnet build EvteLin.csproj
prepare bin/Debug/net48
# The ODBC data sources key, which an ODBC install holds on Windows, in Mono's machine registry.
mkdir -p "${MONO_REGISTRY_PATH:-/etc/mono/registry}/LocalMachine/software/odbc/odbc.ini"
cd bin/Debug/net48
# The fiscal printer stand-in on the port that conf/FiscalPrinter.fennerel names; what arrives
# is kept in FiscalPrinter.received.
"$root/stubs/fiscal-device/fiscal-device" FiscalPrinter.tty FiscalPrinter.received & device=$!
# The Firebird server that replication and the registration of a copy reach (127.0.0.2).
fbserver=$("$root/db/fb-server.sh" fbserver)
trap "kill $device $fbserver" EXIT
if [ -n "$DISPLAY" ]; then mono EvteLin.exe; else xvfb-run -a mono EvteLin.exe; fi
