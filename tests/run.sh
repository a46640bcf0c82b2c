#!/bin/bash
# Installs what is missing, builds the program, the stand-ins and the tests, and runs the tests
# under Xvfb with the serial-line shim preloaded (see README).
set -e
cd "$(dirname "$0")/.."
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v socat >/dev/null || ! command -v gcc >/dev/null; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete xvfb xauth socat gcc >/dev/null
fi
dotnet build tests/FMReaderRO.Tests/FMReaderRO.Tests.csproj -nologo -v q
bash stubs/serial/build.sh
NUGET=$(dotnet nuget locals global-packages --list | sed 's/^[^:]*: *//')
cd tests/FMReaderRO.Tests/bin/Debug/net48
# Mono's libgdiplus now and then aborts the process when windows paint on several threads (the
# progress window does); a run that dies by a signal is run once more.
for try in 1 2; do
    set +e
    LD_PRELOAD=$OLDPWD/stubs/serial/ptyioctl.so xvfb-run -a mono "$NUGET/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" FMReaderRO.Tests.dll -noappdomain
    rc=$?
    set -e
    [ $rc -lt 128 ] && break
done
exit $rc
