#!/bin/bash
# Active Directory stand-in: stops the slapd that start.sh started (by the PID it kept in run/slapd.pid).
cd "$(dirname "$0")"
[ -f run/slapd.pid ] || exit 0
pid=$(cat run/slapd.pid)
rm -f run/slapd.pid
kill "$pid" 2>/dev/null || exit 0
for _ in $(seq 50); do
    kill -0 "$pid" 2>/dev/null || exit 0
    sleep 0.1
done
kill -9 "$pid" 2>/dev/null || true
