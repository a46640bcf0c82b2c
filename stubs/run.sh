#!/bin/bash
# Starts the program against the stand-ins: the fiscal device stand-in on 127.0.0.1:$PORT (default
# 8000) playing stubs/FiscalDevice/device.txt, socat linking the pseudo-terminal /dev/ttyUSB7 to it,
# and FMReaderRO.exe with the pty ioctl shim preloaded. Arguments go to FMReaderRO.exe.
cd "$(dirname "$0")/.."
PORT=${PORT:-8000}
dotnet build src/FMReaderRO.csproj -nologo -v q >/dev/null || exit 1
dotnet build stubs/FiscalDevice/FiscalDevice.csproj -nologo -v q >/dev/null || exit 1
bash stubs/serial/build.sh || exit 1
mono stubs/FiscalDevice/bin/Debug/net48/FiscalDevice.exe "$PORT" stubs/FiscalDevice/device.txt &
DEVICE=$!
sleep 1
socat pty,raw,echo=0,link=/dev/ttyUSB7 tcp:127.0.0.1:$PORT &
SOCAT=$!
sleep 1
LD_PRELOAD=$PWD/stubs/serial/ptyioctl.so mono src/bin/Debug/net48/FMReaderRO.exe "$@"
CODE=$?
kill $SOCAT $DEVICE
exit $CODE
