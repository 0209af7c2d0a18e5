#!/usr/bin/env bash
# Lays out the example data in the folder $1 (used as ProgramData): TG-Hat's example TG-Hat.ini and
# the monitoring main program's host data (stand-in: TGuard.ini, rvr and tgc folders, TGuard.scx).
set -e
here=$(cd "$(dirname "$0")" && pwd)
export ProgramData=$(mkdir -p "$1" && cd "$1" && pwd)
cp -r "$here/../example/ProgramData/." "$here/ProgramData/." "$ProgramData/"
sed -i "s#@ProgramData@#$ProgramData#" "$ProgramData/Thermoguard Data/TGuard.ini"
mkdir -p "$ProgramData/Thermoguard Data/rvr" "$ProgramData/Thermoguard Data/tgc"
mono "$here/../bin/HostStubs.exe" scx "$here/sensors.txt"
