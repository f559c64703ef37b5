#!/bin/bash
# Builds the program, its stand-ins and the tests, then runs the tests under Xvfb inside a private
# network namespace (lo up, default route on lo), so that nothing the program sends leaves the machine.
# The serial tests make their line with socat and need root.
set -e
cd "$(dirname "$0")/.."
dotnet build tests/SerialCom.Tests/SerialCom.Tests.csproj
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
exec unshare -n bash -c 'ip link set lo up && ip route add default dev lo &&
  LD_PRELOAD="$PWD/bin/libptyserial.so" xvfb-run -a -s "-screen 0 1280x1024x24" mono "$0" bin/SerialCom.Tests.dll -noshadow' "$runner"
