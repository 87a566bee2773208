#!/usr/bin/env bash
# Installs what is needed, starts Xvfb and the stand-ins' services, builds everything and runs the tests.
set -euo pipefail
. "$(dirname "$0")/scripts/setup.sh"
cd "$ROOT"
dotnet build DevTools.sln -nologo -v q
dotnet test DevTools.sln --no-build -nologo
