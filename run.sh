#!/usr/bin/env bash
# Starts SyriTia: builds it, starts the SQL Server stand-in (stubs/SqlServer) on the port of App.config when it is
# not running (a new data folder ./data is loaded from db/*.sql), then runs SyriTia.exe with Mono.
set -euo pipefail
cd "$(dirname "$0")"
port=$(sed -n 's/.*key="SqlServer" value="[^,]*,\([0-9]*\)".*/\1/p' App.config)
dotnet build -c Release -v q -nologo stubs/SqlServer/SqlServer.csproj >/dev/null
dotnet build -c Release -v q -nologo SyriTia.csproj >/dev/null
if ! (echo >/dev/tcp/127.0.0.1/"$port") 2>/dev/null; then
	nohup dotnet stubs/SqlServer/bin/Release/net10.0/SqlServer.dll "$port" data db/*.sql >sqlserver.log 2>&1 &
	until grep -q '^ready' sqlserver.log 2>/dev/null; do sleep 0.2; done
fi
exec mono bin/Release/net48/SyriTia.exe "$@"
