#!/bin/bash
# Builds the program and its tests, then runs them under Mono and Xvfb.
set -e
cd "$(dirname "$0")/.."
dotnet build tests/Vtrade.Tests.csproj -nologo -v q
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
cd tests/bin/Debug/net48
xvfb-run -a mono "$runner" Vtrade.Tests.dll -parallel none -noshadow
