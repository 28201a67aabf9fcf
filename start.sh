#!/usr/bin/env bash
# Starts the SQL Server stand-in on 127.0.0.1 (port $PORT, default 14330; its database is
# data/lanrero.db, made from sql/schema.sql on first use) and then the program. The first start
# also sets the device up with the stand-in's connection string. Each line typed on standard
# input is one barcode scan.
set -euo pipefail
cd "$(dirname "$0")"
PORT=${PORT:-14330}
dotnet build src/LANRERO_TORDELIN.csproj -v q -nologo
dotnet build stubs/SqlServer/SqlServer.csproj -v q -nologo
mkdir -p data
sleep infinity | mono stubs/SqlServer/bin/Debug/net48/SqlServer.exe "$PORT" data/lanrero.db sql/schema.sql &
trap 'kill $! 2>/dev/null' EXIT
sleep 1
kurulum=()
[ -f src/bin/Debug/net48/data/LANRERO.sdf ] || kurulum=("Data Source=127.0.0.1,$PORT;Initial Catalog=LANRERO;User ID=sa;Password=x;")
MONO_IOMAP=all mono src/bin/Debug/net48/LANRERO_TORDELIN.exe "${kurulum[@]}"
