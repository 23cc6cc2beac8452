#!/usr/bin/env bash
# Starts the add-in as a user would: builds if needed, starts the platform stand-in on 127.0.0.1
# with the demo user, then the stand-in ArcMap with the add-in, both settings pointing at it.
set -euo pipefail
cd "$(dirname "$0")/.."
port=${IXTALOR_PORT:-8731}

dotnet build FenbeVo.sln -nologo -v quiet
dotnet stubs/Platform/bin/Debug/net10.0/Platform.dll "$port" demo demo-password &
platform=$!
trap 'kill $platform' EXIT

export IXTALOR_BASE_URL=http://127.0.0.1:$port IXTALOR_ACCOUNT_URL=http://127.0.0.1:$port
mono stubs/ArcMap/bin/Debug/net48/ArcMap.exe
