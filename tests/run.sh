#!/usr/bin/env bash
# Builds the solution and runs every test under Mono on a virtual display. The runner is copied beside the
# tests so that Application.StartupPath is the tests' own folder, as it is the exe's folder for the program.
set -eo pipefail
cd "$(dirname "$0")/.."
dotnet build WireScan.sln -nologo -v:q
cp "$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')"xunit.runner.console/2.9.3/tools/net48/xunit.* tests/bin/Debug/
MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x1024x24" mono tests/bin/Debug/xunit.console.exe tests/bin/Debug/WireScan.Tests.dll -noshadow -parallel none "$@"
