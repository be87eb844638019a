#!/usr/bin/env bash
# Builds the solution and runs every test under Mono on a virtual display.
set -eo pipefail
cd "$(dirname "$0")/.."
dotnet build WireScan.sln -nologo -v:q
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" tests/bin/Debug/WireScan.Tests.dll -noshadow "$@"
