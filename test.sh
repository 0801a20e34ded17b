#!/usr/bin/env bash
# Builds everything and runs the tests under Mono.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build OutlookSyncDb.slnx -c Release -v q -nologo
PKG="${NUGET_PACKAGES:-$HOME/.nuget/packages}"
export MONO_EVENTLOG_TYPE="local:${MONO_EVENTLOG_DIR:-$PWD/tests/eventlog}" MONO_IOMAP=all
mono "$PKG/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
  tests/OutlookSyncDb.Tests/bin/Release/net48/OutlookSyncDb.Tests.dll -parallel none "$@"
