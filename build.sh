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
for attempt in 1 2; do
  (cd bin && xvfb-run -a mono "$runner" Tests.dll -parallel none -noshadow) | tee /tmp/xunit.out
  rc=${PIPESTATUS[0]}
  # Mono's X11 driver now and then dies in native code (SIGSEGV, seen in HideCaret's XDrawLine while the
  # printer's port thread painted its hidden form); a run that ends by a signal is run once more.
  [ "$rc" -ge 128 ] && [ "$attempt" = 1 ] || break
  echo "the test run ended by signal $((rc - 128)); running it again"
done
line=$(grep -E 'Total: [0-9]+' /tmp/xunit.out | tail -1)
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$line"); failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$line")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$line"); skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$line")
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
exit $rc
