#!/usr/bin/env bash
# Builds and runs the tests on a clean checkout: installs Mono, MariaDB and Xvfb when missing,
# starts MariaDB with the test database, then runs the xunit tests under Mono on Xvfb.
set -e
cd "$(dirname "$0")/.."
bash db/setup.sh dummyreader_test
xvfb-run -a dotnet test tests/dummyReader.Tests.csproj
