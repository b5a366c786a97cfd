#!/usr/bin/env bash
# The test command: installs what a fresh machine lacks, builds the solution, runs the tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
packages="mono-complete xvfb xauth unixodbc unixodbc-dev gcc"
missing=""
for p in $packages; do dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"; done
if [ -n "$missing" ]; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get update -qq
  apt-get install -y -qq $missing >/dev/null
fi
dotnet build Backend.sln -c Release -nologo -v q -clp:ErrorsOnly
export MONO_IOMAP=all
# The run's own ODBC configuration, never the machine's, and the stand-in driver's setup library.
export ODBCSYSINI="$PWD/tests/bin/odbc" ODBCINI="$PWD/tests/bin/odbc/odbc.ini"
mkdir -p "$ODBCSYSINI"
gcc -shared -fPIC stubs/odbc_driver_setup.c -o "$ODBCSYSINI/libodbcdriversetup.so" -lodbcinst
nuget=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
set +e
timeout 1800 xvfb-run -a mono "$nuget/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/Release/net48/Backend.Tests.dll -noshadow | tee /tmp/backend-tests.log
rc=${PIPESTATUS[0]}
set -e
grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' /tmp/backend-tests.log | tail -1 |
  awk -F'[:,] *' '{ printf "Tests: %d passed, %d failed, %d skipped\n", $2 - $6 - $8, $6 + $4, $8 }'
exit $rc
