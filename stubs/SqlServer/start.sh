# Starts PostgreSQL (its data in a new folder under /tmp) and the SQL Server stand-in on free
# local ports, for the shell that sources this file; stops both when that shell exits.
# Exports SQLSERVER_SERVER (a SqlClient "Data Source"), SQLSERVER_USER and SQLSERVER_PASSWORD;
# SQLSERVER_PORT and SQLSERVER_PASSWORD, when set before, are kept.
# Needs Debian's postgresql and a build of stubs/SqlServer/SqlServer.csproj.
sqlserver_dir="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
free_port() {
  local port
  while :; do
    port=$((20000 + RANDOM % 40000))
    (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null || { echo "$port"; return; }
  done
}
pg_bin="$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -1)"
pg_data="$(mktemp -d /tmp/pgdata.XXXXXX)"
pg_port="$(free_port)"
export SQLSERVER_USER=sa SQLSERVER_PASSWORD="${SQLSERVER_PASSWORD:-Pw$RANDOM$RANDOM}"
chown postgres "$pg_data"
runuser -u postgres -- "$pg_bin/initdb" -D "$pg_data/db" -U postgres -E UTF8 --auth-local=trust --auth-host=scram-sha-256 >/dev/null
runuser -u postgres -- "$pg_bin/pg_ctl" -D "$pg_data/db" -l "$pg_data/log" -w -o "-p $pg_port -k $pg_data -c listen_addresses=127.0.0.1" start >/dev/null
runuser -u postgres -- "$pg_bin/psql" -h "$pg_data" -p "$pg_port" -q -c "CREATE ROLE $SQLSERVER_USER LOGIN SUPERUSER PASSWORD '$SQLSERVER_PASSWORD'"
sqlserver_port="${SQLSERVER_PORT:-$(free_port)}"
export SQLSERVER_SERVER="127.0.0.1,$sqlserver_port"
dotnet "$sqlserver_dir/bin/Debug/SqlServer.dll" "$sqlserver_port" "Host=127.0.0.1;Port=$pg_port" >"$pg_data/sqlserver.log" 2>&1 &
sqlserver_pid=$!
until (exec 3<>"/dev/tcp/127.0.0.1/$sqlserver_port") 2>/dev/null; do
  kill -0 $sqlserver_pid 2>/dev/null || { cat "$pg_data/sqlserver.log" >&2; break; }
  sleep 0.2
done
echo "SQL Server stand-in at $SQLSERVER_SERVER, user $SQLSERVER_USER, password $SQLSERVER_PASSWORD" >&2
trap 'kill $sqlserver_pid; runuser -u postgres -- "$pg_bin/pg_ctl" -D "$pg_data/db" -m fast stop >/dev/null; rm -rf "$pg_data"' EXIT
