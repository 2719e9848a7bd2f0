#!/bin/bash
# Starts a Firebird server of this project's own, for the jobs that reach a database as
# "server:path" through the Firebird client (ReplicateForm, DB_Login's registration with a
# central database). It listens on 127.0.0.2 (port 3050), beside any Firebird server of the
# machine, and knows the users the code logs in with: SYSDBA/masterkey and REPL/CHANGE_ME.
# Its settings and users live in DIR. Usage: db/fb-server.sh DIR (prints the server's process
# id; stop it with kill).
set -euo pipefail
mkdir -p "$1"
dir=$(cd "$1" && pwd)
printf 'RemoteBindAddress = 127.0.0.2\nSecurityDatabase = %s/security3.fdb\n' "$dir" > "$dir/firebird.conf"
ln -sf /usr/lib/*/firebird/3.0/firebird.msg "$dir/"
if [ ! -f "$dir/security3.fdb" ]; then
    echo "CREATE DATABASE '$dir/security3.fdb';" | FIREBIRD=$dir isql-fb -q -b -user SYSDBA
    echo "CREATE USER SYSDBA PASSWORD 'masterkey'; CREATE USER REPL PASSWORD 'CHANGE_ME'; COMMIT;" |
        FIREBIRD=$dir isql-fb -q -b -user SYSDBA "$dir/security3.fdb"
fi
FIREBIRD=$dir setsid /usr/sbin/firebird > "$dir/server.log" 2>&1 < /dev/null &
pid=$!
for i in $(seq 100); do
    kill -0 $pid 2> /dev/null || break
    if (exec 3<> /dev/tcp/127.0.0.2/3050) 2> /dev/null; then echo $pid; exit 0; fi
    sleep 0.1
done
echo "Firebird server did not start (see $dir/server.log)" >&2
kill $pid 2> /dev/null
exit 1
