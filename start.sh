#!/bin/bash
# Builds the program and starts it: on this display, or on a virtual one where there is none.
set -e
cd "$(dirname "$0")"
source ./env.sh
dotnet build EvteLin.csproj
cd bin/Debug/net48
if [ -n "$DISPLAY" ]; then exec mono EvteLin.exe; else exec xvfb-run -a mono EvteLin.exe; fi
