#!/bin/bash
# Active Directory stand-in: starts OpenLDAP's slapd on 127.0.0.1:389 with the schema and seed users of this
# folder (data in run/, made afresh), and makes the host names Mono's LDAP paths use (rootDSE, DC=example,DC=com,
# example.com) point to 127.0.0.1 through /etc/hosts. Does nothing when a directory already answers there.
set -euo pipefail
cd "$(dirname "$0")"
url=ldap://127.0.0.1:389/
hosts_line="127.0.0.1 rootDSE DC=example,DC=com example.com"
if ! grep -qxF "$hosts_line" /etc/hosts; then
    echo "$hosts_line" >> /etc/hosts || echo "directory: add the line '$hosts_line' to /etc/hosts (needs root)" >&2
fi
if ldapsearch -x -H "$url" -s base -b "" dn >/dev/null 2>&1; then
    echo "directory: already answering on $url"
    exit 0
fi
rm -rf run
mkdir -p run/data
slapadd -q -f slapd.conf -l seed.ldif
slapd -d 0 -f slapd.conf -h "$url" >run/slapd.log 2>&1 &
echo $! >run/slapd.pid
for _ in $(seq 50); do
    ldapsearch -x -H "$url" -s base -b "" dn >/dev/null 2>&1 && exit 0
    sleep 0.1
done
echo "directory: slapd did not start, see $PWD/run/slapd.log" >&2
exit 1
