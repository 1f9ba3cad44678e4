#!/bin/bash
# Builds the solution and runs the tests under Xvfb and Mono, with the stand-ins the tests need.
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
export PATH="$PWD/stubs/path:$PATH"
export MONO_HELP_VIEWER="${MONO_HELP_VIEWER:-help-viewer}"
dotnet build MailMigration.slnx -nologo -v q
bash stubs/Directory/start.sh
trap 'bash stubs/Directory/stop.sh' EXIT
xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test MailMigration.slnx --no-build -nologo
