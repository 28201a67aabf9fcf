#!/usr/bin/env bash
# Builds the program, the stand-ins and the tests, and runs the tests under Mono and Xvfb.
# Mono and Xvfb come from Debian's packages when they are missing.
set -euo pipefail
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete xvfb xauth
fi
MONO_IOMAP=all xvfb-run -a dotnet test tests/LANRERO_TORDELIN.Tests
