#!/usr/bin/env bash
# Builds the suite into bin/ (the managed projects and the native stand-ins in stubs/);
# "bash build.sh test" then runs every test under Xvfb and Mono.
set -eo pipefail
cd "$(dirname "$0")"
dotnet build Enterprise.sln -nologo -v q
for c in stubs/*/*.c; do
  [ -e "$c" ] || continue
  gcc -shared -fPIC -O2 -o "bin/lib$(basename "$c" .c).so" "$c"
done
[ "$1" = test ] || exit 0
export MONO_IOMAP=all
# Mono's file dialogs fall back to the Desktop folder when the last one they showed is gone
mkdir -p "$HOME/Desktop"
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
set +e
(cd bin && xvfb-run -a mono "$runner" Tests.dll -parallel none -noshadow) | tee /tmp/xunit.out
rc=${PIPESTATUS[0]}
line=$(grep -E 'Total: [0-9]+' /tmp/xunit.out | tail -1)
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$line"); failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$line")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$line"); skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$line")
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
exit $rc
