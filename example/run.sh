#!/usr/bin/env bash
# Builds and runs the example under Mono: bash example/run.sh [arguments]
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build example/Example.csproj -c Release -nologo -v q -clp:ErrorsOnly >/dev/null
MONO_IOMAP=all mono example/bin/Release/net48/Example.exe "$@"
