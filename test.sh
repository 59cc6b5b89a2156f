#!/bin/bash
# Installs what is missing, builds, starts the stand-ins and runs the tests under Xvfb with mono.
set -e
cd "$(dirname "$0")"
rm -rf run/test
export ERP_DATA=$PWD/run/test/erp FTP_ROOT=$PWD/run/test/ftp
source stubs/standins.sh
dotnet build tests -c Release -v q -nologo
runner=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe
xvfb-run -a mono "$runner" tests/bin/Release/net48/Tests.dll "$@"
