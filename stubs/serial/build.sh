#!/bin/bash
# Builds the pty ioctl shim (stand-in helper for the serial line) next to its source.
cd "$(dirname "$0")" && gcc -shared -fPIC -o ptyioctl.so ptyioctl.c -ldl
