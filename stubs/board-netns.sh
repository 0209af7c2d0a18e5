#!/usr/bin/env bash
# Runs the relay board stand-in (HostStubs board) as a host of its own: a network namespace
# "tghat-board" joined to this machine by a veth pair, this side 10.231.0.1/24, the board 10.231.0.2/24.
# (clsCore leaves out every board whose IP starts with 127.) Needs root.
#   board-netns.sh up [LOGFILE] [PORTSEND PORTLISTEN USR PWD]   start (default 75 77 admin anel)
#   board-netns.sh down                                          stop the board and remove the namespace
set -e
ns=tghat-board
here=$(cd "$(dirname "$0")" && pwd)
case "$1" in
up)
    if ! ip netns list | grep -qw $ns; then
        ip netns add $ns
        ip link add tghat0 type veth peer name tghat1
        ip link set tghat1 netns $ns
        ip addr add 10.231.0.1/24 dev tghat0
        ip link set tghat0 up
        ip netns exec $ns ip addr add 10.231.0.2/24 dev tghat1
        ip netns exec $ns ip link set tghat1 up
        ip netns exec $ns ip link set lo up
    fi
    pkill -f "HostStubs.exe board 10.231.0.2" || true
    nohup ip netns exec $ns mono "$here/../bin/HostStubs.exe" board 10.231.0.2 ${3:-75} ${4:-77} ${5:-admin} ${6:-anel} > "${2:-/dev/null}" 2>&1 &
    sleep 1
    ;;
down)
    pkill -f "HostStubs.exe board 10.231.0.2" || true
    ip link del tghat0 2>/dev/null || true
    ip netns del $ns 2>/dev/null || true
    ;;
*)
    sed -n '2,7p' "$0"; exit 2
    ;;
esac
