#!/usr/bin/env bash
# Starts the worker role (RENVOTRO.Worker.dll, built by `dotnet test Backend.sln` or
# `dotnet build Backend.sln`) in the stand-in role host.
cd "$(dirname "$0")" || exit 1
exec mono stubs/RoleHost/bin/Debug/net48/RoleHost.exe RENVOTRO.Worker/bin/Debug/net48/RENVOTRO.Worker.dll
