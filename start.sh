#!/bin/bash
# Builds when needed, prepares the working folder with the databases, starts the stand-ins and opens
# the letter window with mono on $DISPLAY.
set -e
cd "$(dirname "$0")"
root=$PWD
mkdir -p run
export ERP_DATA=$root/run/erp FTP_ROOT=$root/run/ftp
source stubs/standins.sh
dotnet build Word2010AddIn -c Release -v q -nologo
out=$root/Word2010AddIn/bin/Release/net48
cd run
mkdir -p 'C:\__erpTools'
for db in contacts projects; do
    [ -f "C:\\__erpTools/$db.sqlite" ] || sqlite3 "C:\\__erpTools/$db.sqlite" < "$out/schema.sql"
done
mono "$out/Word2010AddIn.exe"
