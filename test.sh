#!/usr/bin/env bash
# Builds everything and runs the tests under Mono.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build OutlookSyncDb.slnx -c Release -v q -nologo
PKG="${NUGET_PACKAGES:-$HOME/.nuget/packages}"
export MONO_EVENTLOG_TYPE="local:${MONO_EVENTLOG_DIR:-$PWD/tests/eventlog}" MONO_IOMAP=all
OUT=$(mktemp)
rc=0
mono "$PKG/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
  tests/OutlookSyncDb.Tests/bin/Release/net48/OutlookSyncDb.Tests.dll -parallel none "$@" | tee "$OUT" || rc=$?
# The closing line in the plain form: "N passed, N failed, N skipped".
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$OUT" |
  awk '{ printf "tests: %d passed, %d failed, %d skipped\n", $1-$2-$3-$4, $2+$3, $4 }'
rm -f "$OUT"
exit $rc
