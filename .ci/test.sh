#!/usr/bin/env bash
# Installs what is missing on a fresh machine, builds all four programs and the stand-ins, runs all tests.
set -e
cd "$(dirname "$0")/.."
need=""
for p in mono-devel mono-4.0-service libgdiplus xvfb xauth xdotool gcc libx11-dev iproute2 procps; do
    dpkg -s $p >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
fi
dotnet build TG-Hat.slnx
export MONO_IOMAP=all
# -m:1: one test project at a time, since several use the board namespace and UDP port 77
xvfb-run -a dotnet test TG-Hat.slnx --no-build -m:1
