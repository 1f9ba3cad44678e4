#!/bin/bash
# Builds and starts the program under Mono with the stand-ins from stubs/ (needs an X display, e.g. Xvfb).
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build src/ExchangeArchive.csproj -nologo -v q
bash stubs/Directory/start.sh
trap "bash '$PWD/stubs/Directory/stop.sh'" EXIT
export MONO_IOMAP=all
export PATH="$PWD/stubs/path:$PATH"
export MONO_HELP_VIEWER="${MONO_HELP_VIEWER:-help-viewer}"
cd src/bin/Debug/net48
mono ExchangeArchive.exe "$@"
