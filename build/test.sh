#!/usr/bin/env bash
# Builds the program and its tests, then runs the tests under Mono on a virtual display.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build ME.EShop.csproj -nologo -v q -clp:NoSummary
dotnet build tests/ME.EShop.Tests/ME.EShop.Tests.csproj -nologo -v q -clp:NoSummary
# the shop-server stand-in (stubs/ShopServer, its own program; see README "Start")
dotnet build stubs/ShopServer/ShopServer.csproj -nologo -v q -clp:NoSummary
dotnet build stubs/Setup/Setup.csproj -nologo -v q -clp:NoSummary   # the setup stand-in (served by the shop-server stand-in)
# the SMS gateway stand-in (stubs/SmsGateway, its own program; see README "Start")
dotnet build stubs/SmsGateway/SmsGateway.csproj -nologo -v q -clp:NoSummary
export MONO_IOMAP=all
# The runner runs beside the tests, in their own domain (-noappdomain): Mono can hang for good
# while it unloads a test domain (its timer thread, aborted, dies), after the last test.
BIN=tests/ME.EShop.Tests/bin/Debug/net48
cp ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/{xunit.console.exe,xunit.runner.reporters.net452.dll,xunit.runner.utility.net452.dll} "$BIN/"
xvfb-run -a mono "$BIN/xunit.console.exe" "$BIN/ME.EShop.Tests.dll" -parallel none -noappdomain
