#!/usr/bin/env bash
# Starts what FE_Client_Efficiency needs on this machine when it is not running yet, then runs the
# command given with that environment, e.g.
#   bash stubs/start.sh mono src/bin/Debug/net48/FE_Client_Efficiency.exe
# - installs the Debian packages that a fresh machine lacks;
# - Windows authentication: a local Kerberos realm in a folder of its own (nothing under /etc is
#   changed) with the service principals that SqlClient asks for, and a ticket for this user;
# - the SQL Server stand-in (stubs/SqlServer) on loopback port 1433.
set -euo pipefail
cd "$(dirname "$0")/.."

if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v krb5kdc >/dev/null; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-devel xvfb krb5-kdc krb5-admin-server krb5-user >/dev/null
fi

realm=FE.TEST
dir=/tmp/fe_client_efficiency_krb5
export KRB5_CONFIG=$dir/krb5.conf KRB5_KDC_PROFILE=$dir/kdc.conf KRB5CCNAME=FILE:$dir/ccache
if [ ! -f "$dir/principal" ]; then
  mkdir -p "$dir"
  cat > "$KRB5_CONFIG" <<CONF
[libdefaults]
  default_realm = $realm
  dns_lookup_kdc = false
  dns_lookup_realm = false
  dns_canonicalize_hostname = false
  rdns = false
[realms]
  $realm = {
    kdc = localhost:17088
  }
[domain_realm]
  localhost = $realm
CONF
  cat > "$KRB5_KDC_PROFILE" <<CONF
[kdcdefaults]
  kdc_listen = 127.0.0.1:17088
  kdc_tcp_listen = 127.0.0.1:17088
[realms]
  $realm = {
    database_name = $dir/principal
    key_stash_file = $dir/stash
    acl_file = $dir/kadm5.acl
  }
[logging]
  kdc = FILE:$dir/kdc.log
CONF
  kdb5_util create -s -r $realm -P stand-in-master >/dev/null
  for principal in MSSQLSvc/localhost MSSQLSvc/localhost:1433; do
    kadmin.local -q "addprinc -randkey $principal" >/dev/null
  done
  kadmin.local -q "addprinc -pw stand-in-user $(id -un)" >/dev/null
fi
if ! { [ -f "$dir/kdc.pid" ] && kill -0 "$(cat "$dir/kdc.pid")" 2>/dev/null; }; then
  krb5kdc -P "$dir/kdc.pid"
fi
klist -s 2>/dev/null || echo stand-in-user | kinit "$(id -un)" >/dev/null

dotnet build -v q -nologo stubs/SqlServer/SqlServer.csproj >/dev/null
if ! (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null; then
  setsid nohup dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll > "$dir/sqlserver.log" 2>&1 &
  for _ in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null && break; sleep 0.2; done
fi

dotnet build -v q -nologo src/FE_Client_Efficiency.csproj >/dev/null
exec "$@"
