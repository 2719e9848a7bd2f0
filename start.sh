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
if [ -n "$DISPLAY" ]; then exec mono EvteLin.exe; else exec xvfb-run -a mono EvteLin.exe; fi
