#!/usr/bin/env bash
# Runs the example against the Hi5 controller stand-in over a linked pair of pseudo-terminals.
set -euo pipefail
cd "$(dirname "$0")/../.."

gcc -shared -fPIC -o stubs/ptyshim/libptyshim.so stubs/ptyshim/ptyshim.c -ldl
dotnet build -v q -nologo stubs/Hi5Controller
dotnet build -v q -nologo examples/RoboticExample
export LD_PRELOAD=$PWD/stubs/ptyshim/libptyshim.so

dir=$(mktemp -d)
socat pty,raw,echo=0,link="$dir/robot" pty,raw,echo=0,link="$dir/controller" &
socat_pid=$!
trap 'kill $socat_pid 2>/dev/null; rm -rf "$dir"' EXIT
while [ ! -e "$dir/robot" ] || [ ! -e "$dir/controller" ]; do sleep 0.1; done

mono stubs/Hi5Controller/bin/Debug/net48/Hi5Controller.exe "$dir/controller" &
mono examples/RoboticExample/bin/Debug/net48/RoboticExample.exe "$dir/robot"
wait %2
