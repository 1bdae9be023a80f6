#!/bin/bash
# Builds the program, its stand-ins and the tests, then runs the tests under Mono and Xvfb.
# The runner is started from the tests' output folder, which holds the program as built, so that the program's
# folder (Application.StartupPath) is the program's own, as in a start.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/Tests.csproj -c Release -nologo -v q
export MONO_IOMAP=all
out=tests/bin/Release/net48
cp ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.* "$out/"
timeout 1800 xvfb-run -a mono "$out/xunit.console.exe" "$out/SRS_Reporting_Services_Server.Tests.dll" -noshadow
