#!/usr/bin/env bash
# Builds dbCompare and its tests, then runs them under Mono with a virtual display and a new
# settings folder. Needs the databases that .ci/run starts.
set -eu
cd "$(dirname "$0")/.."
dotnet build tests/dbCompare.Tests/dbCompare.Tests.csproj -nologo -v q
export XDG_CONFIG_HOME=$(mktemp -d)
runner=$(find ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48 -name xunit.console.exe | head -n 1)
set +e
xvfb-run -a -s "-screen 0 1400x900x24" mono --debug "$runner" tests/dbCompare.Tests/bin/Debug/net48/dbCompare.Tests.dll -noshadow -parallel none "$@" | tee /tmp/dbcompare-tests.log
status=${PIPESTATUS[0]}
summary=$(grep -oE 'Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+' /tmp/dbcompare-tests.log | tail -n 1)
if [ -n "$summary" ]; then
  set -- $(echo "$summary" | tr -dc '0-9 ')
  echo "$(( $1 - $2 - $3 - $4 )) passed, $(( $2 + $3 )) failed, $4 skipped"
fi
exit $status
