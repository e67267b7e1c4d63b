#!/usr/bin/env bash
# The install step: makes the Database/Constructions and Database/Materials folders under the
# user data folder that Module1.GetUserDataFolder() names ($HOME and the folder named there), and
# the materials database from src/Database/materialROM.sql when it is missing.
set -e
cd "$(dirname "$0")"
folder=$(sed -n 's/.*SpecialFolder.Personal) + "\\\\\([^"]*\)".*/\1/p' src/Module1.cs | head -n 1)
data="$HOME/$folder/Database"
mkdir -p "$data/Constructions" "$data/Materials"
if [ ! -f "$data/Materials/materialROM.mdb" ]; then
  sqlite3 "$data/Materials/materialROM.mdb" < src/Database/materialROM.sql
fi
