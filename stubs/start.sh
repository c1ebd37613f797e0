#!/usr/bin/env bash
# Starts what FE_Client_Efficiency needs on this machine, then runs the command given, e.g.
#   bash stubs/start.sh mono src/bin/Debug/net48/FE_Client_Efficiency.exe
# Installs the Debian packages that a fresh machine lacks.
set -euo pipefail
cd "$(dirname "$0")/.."

if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-devel xvfb >/dev/null
fi

dotnet build -v q -nologo src/FE_Client_Efficiency.csproj >/dev/null
exec "$@"
